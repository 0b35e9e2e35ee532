// The game scene wired as the editor would: what the engine loads from the scene file.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the whole scene in its constructor. The new components are registered at once but get
/// Awake and Start only at the next Engine.Frame, so callers run a frame before they read instances
/// or texts.
/// </summary>
public class GameScene {

	public GameManager game;
	public ColliedDitector car;
	public TrackManager track;
	public ColourManager colours;
	public IC icon;
	public GameObject adPanel;

	public GameScene () {
		game = Add<GameManager> ("GameManager");
		game.uselifec = Add<Button> ("UseLife").gameObject;
		game.screenFader = Add<Animator> ("Fader");
		game.distanceText = Add<Text> ("Distance");
		game.scoreText = Add<Text> ("Score");
		game.score1Text = Add<Text> ("Score1");
		game.bestdistext = Add<Text> ("Best");
		game.Gameoverwindow = new GameObject ("GameOverWindow");
		// Starts off to the side at x 1175; the falling test expects it at x 0 once the game is
		// over.
		game.Gameoverwindow.transform.localPosition = new Vector3 (1175, 0, 0);
		game.ratepop = new GameObject ("RatePopup");
		game.ratepop.transform.localPosition = new Vector3 (-1250, 0, 0);
		// Six stars are made; the rating test skips Star0 and checks Star1 to Star5 against a
		// rating from one to five.
		game.starts = Enumerable.Range (0, 6).Select (i => new GameObject ("Star" + i)).ToArray ();

		car = Add<ColliedDitector> ("Car");
		// Player shares the car's object and transform with ColliedDitector. The AudioSource is
		// added to that same object, where Player.Initialize looks it up.
		game.player = car.gameObject.AddComponent<Player> ();
		car.gameObject.AddComponent<AudioSource> ();
		car.cointext = Add<Text> ("Coins");
		car.coin1text = Add<Text> ("RunCoins");
		car.particleEffect = new GameObject ("CoinParticle");
		car.coinSound = new AudioClip ();

		track = Add<TrackManager> ("Track");
		colours = Add<ColourManager> ("Colours");
		colours.timee = 2;
		colours.reatable = true;
		colours.roadMaterial = new Material ();
		colours.endColor = new [] { new Color (1, 0, 0), new Color (0, 1, 0), new Color (0, 0, 1), new Color (1, 1, 0), new Color (0, 1, 1) };

		Add<AdmobAds> ("AdMob");
		Add<unityads> ("UnityAds");
		adPanel = new GameObject ("AdPanel");
		// Kept inactive so that its activeSelf shows whether the in-house interstitial was shown.
		adPanel.SetActive (false);
		Add<InterstitialAdScene> ("InterstitialAd").adPanel = adPanel;
		OfflineAds offline = Add<OfflineAds> ("OfflineAds");
		offline.topAppsIcons = new [] { new Texture (), new Texture (), new Texture () };
		offline.newAppLink = new [] { "https://example.com/app0", "https://example.com/app1", "https://example.com/app2" };
		icon = Add<IC> ("AppIcon");
		icon.gameObject.AddComponent<RawImage> ();
	}

	public static T Add<T> (string name) where T : Component, new () {
		return new GameObject (name).AddComponent<T> ();
	}

	// A coin object with its "Coin"-tagged trigger child, which the car runs into.
	public static Collider Coin () {
		// The trigger is parented under a separate Coin object, which the tests expect to be
		// destroyed on pickup.
		GameObject trigger = new GameObject ("CoinTrigger") { tag = "Coin" };
		trigger.transform.parent = new GameObject ("Coin").transform;
		return trigger.AddComponent<Collider> ();
	}

	// Plays frames of a tenth of a second.
	public static void Play (float seconds) {
		// The frame count is seconds × 10, rounded, so 1.9 gives 19 frames and 0.04 gives none.
		for (int i = 0; i < Mathf.RoundToInt (seconds * 10); i++)
			Engine.Frame (0.1f);
	}
}
