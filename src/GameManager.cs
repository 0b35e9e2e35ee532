/*
 * Runs one track session from a single shared instance. At start it builds the track and places
 * the player on the current arc. Each frame it checks whether the player has fallen below y -0.5,
 * and after two seconds of falling it pauses, saves the high score, shows the game-over window and
 * an ad once, and fills in the score texts. Its public methods back the continue, extra-life and
 * rating buttons, which reload the level or slide panels with iTween.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using UnityEngine.Advertisements;

public class GameManager : MonoBehaviour {
	
	public GameObject uselifec;
	public int count;
	public bool paused = true;
	public GameObject ratepop;
	public Text timetext;
	private float deathTimer;

	public static GameManager instance;
	private ArcSegment currentArc;
	public Player player;
	public Animator screenFader;
	public Text distanceText;
	public Text distance1Text;
	public GameObject Gameoverwindow;
	public GameObject Gameoverwindow2;
	public float maxDistance;
	public int m_distance;
	private float playerHeight;

	public int coin;
	public int notes;
	public Text coins_T;
	public Text notes_T;
	public Text scoreText;
	public Text score1Text;
	public int best;
	public Text bestdistext;
	public Text m_Distance_Text;
	public int fg;

	//count start
	public int timeleft = 10;
	public int levelFail;
	public int gameover;
	public GameObject continuePage;
    public static int adsCounter;
	public static int countLevelFail_1;
	public static int countLevelFail_2;
	public GameObject[] starts;
	public int ratedStar;

	/// <summary>
	/// Keeps the first GameManager as instance and destroys any later copy, so coin pickups that go
	/// through GameManager.instance update one object.
	/// </summary>
	void Awake(){
		if (GameManager.instance == null) {
			GameManager.instance=this;
		} else if (GameManager.instance != this) {
			Destroy(gameObject);
		}
		coin = PlayerPrefs.GetInt ("coins");
    }

	// Use this for initialization
	void Start () {
		count = 1;
		AudioListener.pause = false;

		// The track must be initialized before currentArc is read. The player is turned 20 degrees
		// about the up axis, positive when the arc is flipped and negative otherwise.
		TrackManager.instance.InitializeTrack ();
		currentArc = TrackManager.instance.currentArc;
		player.transform.position = currentArc.ArcToWorld (new ArcPoint (20f, currentArc.radius)).getFlat ();
		player.transform.rotation = Quaternion.AngleAxis (currentArc.flipped ? 20 : -20, Vector3.up);

		player.Initialize ();
		paused = false;

	}
	void Update() {



		// The extra-life button is clickable only while the saved Life count is not zero.
		if (PlayerPrefs.GetInt ("Life") == 0)
			uselifec.GetComponent<Button> ().interactable = false;
		else
			uselifec.GetComponent<Button> ().interactable = true;

		// Counts frames, not distance travelled.
		m_distance++;

		// Check if player is dead
		if (player.transform.position.y < -0.5f)
		{
			// Time spent below -0.5 adds up. Past 2 seconds this whole block runs on every later
			// frame.
			deathTimer += Time.deltaTime;
			screenFader.SetTrigger("Fade");

			if (deathTimer > 2f)
			{
				// Stop the game
				instance.paused = true;
				

				if (maxDistance > MenuFunctions.hiScore)
				{

					MenuFunctions.hiScore = Mathf.RoundToInt(maxDistance);
					print ("hi");
				}
				// gameover limits the window tween and the ad to one run, while the score texts
				// and the audio pause below repeat every frame.
				if (gameover == 0) {
					gameover = 1;



					iTween.MoveTo (Gameoverwindow.gameObject, iTween.Hash ("position", new Vector3 (0, 0, 0), "islocal", true, "easetype", iTween.EaseType.easeInSine, "time", 0.2f));

					// Ad order: a loaded AdmobAds interstitial, then a ready Advertisement whose
					// result goes to unityads, then InterstitialAdScene.
					if( AdmobAds.instance.interstitial.IsLoaded () ){
						AdmobAds.instance.interstitial.Show ();
					}else if( Advertisement.IsReady() ){
						ShowOptions options = new ShowOptions { resultCallback = unityads.instance.HandleShowResult  };
						Advertisement.Show(options);
					}else{
						InterstitialAdScene.instance.ShowInterstitial ();
					}
				}
					
				scoreText.text=Mathf.RoundToInt (maxDistance).ToString ();
				score1Text.text=Mathf.RoundToInt (maxDistance).ToString ();
				AudioListener.pause = true;
			}
		}
	}

	IEnumerator MyCoroutine(int target){

		for (int i = 5; i >= 1; i--) {
			yield return new WaitForSeconds (1);
			timetext.text= string.Empty+i;
			if (i == 1) {
				iTween.MoveTo (Gameoverwindow2.gameObject, iTween.Hash ("position", new Vector3 (1175, 0, 0), "islocal", true, "easetype", iTween.EaseType.easeInSine, "time", 0.2f));
				AdmobAds.instance.interstitial.Show ();
				AdmobAds.instance.ReloadAd ();

				iTween.MoveTo (Gameoverwindow.gameObject, iTween.Hash ("position", new Vector3 (0, 0, 0), "islocal", true, "easetype", iTween.EaseType.easeInSine, "time", 0.2f));

			}

		}

	}
	public void TweenOwnAd(){

	}

	/// <summary>
	/// Keeps the largest distance reported, so the label never goes down. When the rounded value
	/// beats the saved "best" it replaces it; for example, 120.6 rounds to 121 and overwrites a
	/// best of 120.
	/// </summary>
	public void UpdateScore(float distance)
	{
		if (distance > maxDistance)
		{
			maxDistance = distance;
			distanceText.text = "DISTANCE : " +  Mathf.RoundToInt (maxDistance);
		}
		bestdistext.text = string.Empty+PlayerPrefs.GetInt ("best");
		if (Mathf.RoundToInt (maxDistance) > PlayerPrefs.GetInt ("best")) {
			PlayerPrefs.SetInt ("best", Mathf.RoundToInt (maxDistance));
			bestdistext.text = string.Empty+PlayerPrefs.GetInt ("best");
		}
	}
	public void Continue()
	{
		if (AdmobAds.instance.rewardBasedVideo.IsLoaded ()) {
			AdmobAds.instance.rewardBasedVideo.Show ();
			AdmobAds.instance.ReloadAd ();
		} else {
			AdmobAds.instance.interstitial.Show ();
		}


		Application.LoadLevel (Application.loadedLevel);
	}
	/// <summary>
	/// Shows starts[1] through starts[ratestar] and hides the rest up to starts[5], leaving
	/// starts[0] untouched. With ratestar 3, indices 1 to 3 show and 4 to 5 hide.
	/// </summary>
	public void RateGame(int ratestar)
	{
		for (int i = 1; i <= 5; i++) {
			if (i <= ratestar) {
				starts [i].gameObject.SetActive (true);
			} else {
				starts [i].gameObject.SetActive (false);
			}
		}
		ratedStar = ratestar;
	}
	public void RateUs()
	{
		iTween.MoveTo (ratepop.gameObject, iTween.Hash ("position", new Vector3 (0, 0, 0), "islocal", true, "easetype", iTween.EaseType.easeInSine, "time", 0.2f));
	}
	public void Rateclose(){

		iTween.MoveTo (ratepop.gameObject, iTween.Hash ("position", new Vector3 (-1250, 0, 0), "islocal", true, "easetype", iTween.EaseType.easeInSine, "time", 0.2f));
	}
	/// <summary>
	/// Only a rating above 3 saves "rate" as "false" and opens the app page. A lower rating just
	/// slides the popup off to x -1250.
	/// </summary>
	public void Submit()
	{
		if (ratedStar > 3) {
			
			PlayerPrefs.SetString ("rate", "false");
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.racing.game");
		} else {
			print ("Move rate page");

			iTween.MoveTo (ratepop.gameObject, iTween.Hash ("position", new Vector3 (-1250, 0, 0), "islocal", true, "easetype", iTween.EaseType.easeInSine, "time", 0.2f));
		}
	}
	/// <summary>
	/// Spends one saved life and restarts the level.
	/// </summary>
	public void UselifetoContinue(){
		PlayerPrefs.SetInt ("Life",PlayerPrefs.GetInt("Life")-1);
		Application.LoadLevel (Application.loadedLevel);
	}
}
