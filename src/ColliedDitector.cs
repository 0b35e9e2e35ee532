/*
 * Collects coins that enter this object's trigger and handles the back key and the end-of-run
 * buttons. Each coin adds to a per-run count and to the GameManager total, which is saved under
 * "coins". The back key tries three interstitial sources in turn and then loads scene 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class ColliedDitector : MonoBehaviour {

	public Text cointext;
	public Text coin1text;
	public GameObject particleEffect;
	public AudioClip coinSound;
	public int coins;

	// Use this for initialization
	void Start () {
		// Shows the saved total at start. coin1text later shows only this run's count, which
		// begins from the serialized coins value.
		cointext.text = PlayerPrefs.GetInt ("coins").ToString ();
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetKey (KeyCode.Escape)) {
			if( AdmobAds.instance.interstitial.IsLoaded () ){
				AdmobAds.instance.interstitial.Show ();
			}else if( Advertisement.IsReady() ){
				ShowOptions options = new ShowOptions { resultCallback = unityads.instance.HandleShowResult  };
				Advertisement.Show(options);
			}else{
				InterstitialAdScene.instance.ShowInterstitial ();
			}
			Debug.Log ("back ad");
			SceneManager.LoadScene (1);

		}
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.tag=="Coin"){
			// The parent object is destroyed, so the coin's tagged trigger collider sits on a
			// child of the coin object.
			Destroy(other.transform.parent.gameObject);
			coins++;
			GameManager.instance.coin++;
			PlayerPrefs.SetInt ("coins", GameManager.instance.coin);
			PlayerPrefs.Save ();
			Instantiate (particleEffect,transform.position,transform.rotation);
			coin1text.text=coins.ToString ();
			if(PlayerPrefs.GetInt("coinSound")==1){
				Player.audioSource.PlayOneShot(coinSound);
			}

		}
	}
	 public void Retry()
	{
		Application.LoadLevel(Application.loadedLevel);
	}

	public void Home()
	{
		
        PlayerPrefs.SetInt ("CountContinuePage", 0);
        SceneManager.LoadScene (1);


	}
	public void Rate()
    {
		
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.racing.game");
    }
	
}
