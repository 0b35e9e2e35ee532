using System;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// One test a job of the game, each run as the engine runs the scripts.
public class JobTests {

	/// <summary>
	/// The store page that both the car's Rate and a submitted rating of four or more are expected
	/// to open.
	/// </summary>
	const string Store = "https://play.google.com/store/apps/details?id=com.example.racing.game";

	// An empty scene loaded, then the game scene built: nothing stored, no key held, no ad ready.
	static GameScene Begin () {
		PlayerPrefs.DeleteAll ();
		Input.heldKeys.Clear ();
		Advertisement.ready = false;
		Advertisement.shown = 0;
		// Destroys the previous test's objects, so Engine.objects holds only the scene built next.
		// The statics are reset first because loading does not touch them.
		SceneManager.LoadScene (2);
		return new GameScene ();
	}

	// The ad chain's cases: 0, AdMob loaded and Unity Ads ready; 1, Unity Ads ready; 2, neither.
	static void ReadyAds (int ad) {
		// Case 0 sets loaded and ready both true, case 1 sets false and true, and case 2 sets both
		// false. This must run after a frame, so that instance is this scene's AdmobAds.
		AdmobAds.instance.interstitial.loaded = ad == 0;
		Advertisement.ready = ad <= 1;
	}

	static void AssertOneAd (int ad, GameScene scene) {
		// Expects exactly the chosen ad: 1 gives {false, true, false}, and -1 expects no ad at
		// all.
		Assert.Equal (new [] { ad == 0, ad == 1, ad == 2 }, new [] { AdmobAds.instance.interstitial.shown == 1, Advertisement.shown == 1, scene.adPanel.activeSelf });
	}

	[Fact]
	public void StartPutsTheCarOnTheArcAt20DegreesFacingAlongIt () {
		foreach (bool flipped in new [] { false, true }) {
			GameScene scene = Begin ();
			scene.track.flipped = flipped;
			Engine.Frame (0);
			// With radius 50 the car is expected at x = ±50 cos 20° ≈ ±46.985 and z ≈ 17.101,
			// facing x ≈ ∓0.342, to three decimals.
			float side = flipped ? -1 : 1, a = 20 * Mathf.Deg2Rad;
			Assert.Equal (side * 50 * MathF.Cos (a), scene.car.transform.position.x, 3);
			Assert.Equal (50 * MathF.Sin (a), scene.car.transform.position.z, 3);
			Assert.Equal (-side * MathF.Sin (a), scene.car.transform.forward.x, 3);
			Assert.Same (scene.car.GetComponent<AudioSource> (), Player.audioSource);
			Assert.False (scene.game.paused);
		}
	}

	[Fact]
	public void DrivingScoresTheDistanceAndRewritesOnlyABeatenBest () {
		GameScene scene = Begin ();
		PlayerPrefs.SetInt ("best", 25);
		Engine.Frame (0);
		// Speed 10 over 20 frames of 0.1 s gives 20, short of the best of 25, which stays; one
		// more second gives 30 and rewrites it.
		GameScene.Play (2);
		Assert.Equal ("DISTANCE : 20", scene.game.distanceText.text);
		Assert.Equal (25, PlayerPrefs.GetInt ("best"));
		GameScene.Play (1);
		Assert.Equal ("30", scene.game.bestdistext.text);
		Assert.Equal (30, PlayerPrefs.GetInt ("best"));
	}

	[Fact]
	public void UseLifeButtonIsEnabledOnlyWithALifeStored () {
		Button button = Begin ().game.uselifec.GetComponent<Button> ();
		Engine.Frame (0);
		// A missing Life key reads as 0, so the button starts disabled; the next frame sees the
		// stored life.
		Assert.False (button.interactable);
		PlayerPrefs.SetInt ("Life", 1);
		Engine.Frame (0);
		Assert.True (button.interactable);
	}

	[Fact]
	public void FallingForMoreThanTwoSecondsEndsTheGameWithOneAd () {
		for (int ad = 0; ad < 3; ad++) {
			GameScene scene = Begin ();
			MenuFunctions.hiScore = 0;
			Engine.Frame (0);
			ReadyAds (ad);
			// Placed below the road: 19 frames must not end the game, and ten more must.
			scene.car.transform.position = new Vector3 (0, -1, 0);
			GameScene.Play (1.9f);
			Assert.False (scene.game.paused);
			AssertOneAd (-1, scene);
			GameScene.Play (1);
			Assert.True (scene.game.paused && AudioListener.pause);
			AssertOneAd (ad, scene);
			Assert.Equal (new Vector3 (0, 0, 0), scene.game.Gameoverwindow.transform.localPosition);
			// Both the high score and the score text are expected to be the rounded furthest
			// distance.
			int score = Mathf.RoundToInt (scene.game.maxDistance);
			Assert.Equal (score, MenuFunctions.hiScore);
			Assert.Equal (score.ToString (), scene.game.scoreText.text);
		}
	}

	[Fact]
	public void ACoinCountsOnceAndSoundsOnlyWhenCoinSoundIsOne () {
		GameScene scene = Begin ();
		PlayerPrefs.SetInt ("coins", 7);
		Engine.Frame (0);
		Assert.Equal ("7", scene.car.cointext.text);
		foreach (int sound in new [] { 1, 0 }) {
			PlayerPrefs.SetInt ("coinSound", sound);
			Player.audioSource.playedClip = null;
			Collider coin = GameScene.Coin ();
			scene.car.gameObject.SendMessage ("OnTriggerEnter", coin);
			// The Coin parent is destroyed, so it compares equal to null through Object's
			// operator.
			Assert.True (coin.transform.parent.gameObject == null);
			Assert.Equal (sound == 1 ? scene.car.coinSound : null, Player.audioSource.playedClip);
		}
		// Two pickups give two this run and 7 + 2 = 9 saved.
		Assert.Equal ("2", scene.car.coin1text.text);
		Assert.Equal (9, PlayerPrefs.GetInt ("coins"));
		Assert.Equal (2, Engine.objects.Count (o => o.name == "CoinParticle(Clone)"));
	}

	[Fact]
	public void BackKeyShowsOneAdAndLoadsTheMenu () {
		for (int ad = 0; ad < 3; ad++) {
			GameScene scene = Begin ();
			Engine.Frame (0);
			ReadyAds (ad);
			// Held from here on; one frame must show exactly one ad and load level 1.
			Input.heldKeys.Add (KeyCode.Escape);
			Engine.Frame (0);
			AssertOneAd (ad, scene);
			Assert.Equal (1, Application.loadedLevel);
		}
	}

	[Fact]
	public void RateRetryAndHomeButtons () {
		ColliedDitector car = Begin ().car;
		car.Rate ();
		Assert.Equal (Store, Application.openedURL);
		car.Retry ();
		// Retry reloads level 2, whose load destroys the car, so it compares equal to null.
		Assert.True (car == null && Application.loadedLevel == 2);
		PlayerPrefs.SetInt ("CountContinuePage", 3);
		new GameScene ().car.Home ();
		Assert.Equal (0, PlayerPrefs.GetInt ("CountContinuePage"));
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void ContinueShowsTheRewardedVideoIfLoadedElseTheInterstitial () {
		foreach (bool video in new [] { true, false }) {
			GameScene scene = Begin ();
			Engine.Frame (0);
			InterstitialAd interstitial = AdmobAds.instance.interstitial;
			RewardBasedVideoAd rewarded = AdmobAds.instance.rewardBasedVideo;
			interstitial.loaded = true;
			rewarded.loaded = video;
			scene.game.Continue ();
			// With the video loaded, only it is shown and AdmobAds gets a new one; otherwise only
			// the interstitial is shown.
			Assert.Equal (new [] { video, !video, video }, new [] { rewarded.shown == 1, interstitial.shown == 1, AdmobAds.instance.rewardBasedVideo != rewarded });
			Assert.True (scene.game == null);
		}
	}

	[Fact]
	public void UsingALifeTakesOneAndReloadsTheLevel () {
		GameScene scene = Begin ();
		PlayerPrefs.SetInt ("Life", 2);
		scene.game.UselifetoContinue ();
		Assert.Equal (1, PlayerPrefs.GetInt ("Life"));
		Assert.True (scene.game == null);
	}

	[Fact]
	public void RatingShowsTheStarsAndOnlyFourOrFiveOpenTheStore () {
		GameManager game = Begin ().game;
		// Clicks, runs three frames of 0.1 s, then reads the popup's x.
		Func<Action, float> popupAfter = click => {
			click ();
			GameScene.Play (0.3f);
			return game.ratepop.transform.localPosition.x;
		};
		Assert.Equal (0, popupAfter (game.RateUs));
		Assert.Equal (-1250, popupAfter (game.Rateclose));
		popupAfter (game.RateUs);
		game.RateGame (3);
		// Three stars are active and the last two inactive after a rating of three.
		Assert.Equal (new [] { true, true, true, false, false }, game.starts.Skip (1).Select (star => star.activeSelf));
		Application.openedURL = null;
		Assert.Equal (-1250, popupAfter (game.Submit));
		Assert.Null (Application.openedURL);
		game.RateGame (4);
		game.Submit ();
		Assert.Equal (Store, Application.openedURL);
		Assert.Equal ("false", PlayerPrefs.GetString ("rate"));
	}

	[Fact]
	public void FogTakesTheNextColourEachTimeeSecondsFromOneSecondOn () {
		ColourManager colours = Begin ().colours;
		// With one second between changes, colour 0 holds until 1 s, then 1 follows; by 5.5 s,
		// five steps through the five colours wrap back to 0.
		colours.timee = 1;
		Engine.Frame (0);
		GameScene.Play (0.5f);
		Assert.Equal (0, colours.mColor);
		GameScene.Play (1);
		Assert.Equal (1, colours.mColor);
		Assert.True (RenderSettings.fog);
		Assert.Equal (colours.endColor [1], RenderSettings.fogColor);
		Assert.Equal (colours.endColor [1], colours.roadMaterial.color);
		GameScene.Play (4);
		Assert.Equal (0, colours.mColor);
		Assert.Equal (colours.endColor [0], RenderSettings.fogColor);
	}

	[Fact]
	public void PlayerDataIsStoredWithPlayerZeroUnlocked () {
		// Begin is not called, so PlayerPrefs is emptied here.
		PlayerPrefs.DeleteAll ();
		Gamedata.SetCurrentPlayer (2);
		Gamedata.SetPlayerLock (2);
		Gamedata.SetDimonds (40);
		Gamedata.SetNotes (3);
		// Player 0 is expected unlocked (1) though never set, player 1 locked (0), and player 2
		// unlocked.
		Assert.Equal (new [] { 2, 1, 0, 1, 40, 3 }, new [] { Gamedata.GetCurrentPlayer (), Gamedata.GetPlayerLock (0), Gamedata.GetPlayerLock (1), Gamedata.GetPlayerLock (2), Gamedata.GetDimonds (), Gamedata.GetNotes () });
	}

	// The hourly reward's window as the menu scene wires it, after its first frame.
	static HourlyRewards Rewards () {
		HourlyRewards rewards = GameScene.Add<HourlyRewards> ("HourlyRewards");
		rewards.mswait = 3600000;
		rewards.timetext = GameScene.Add<Text> ("RewardTime");
		rewards.life = GameScene.Add<RawImage> ("Life").gameObject;
		rewards.coins = GameScene.Add<RawImage> ("Coins").gameObject;
		rewards.claimBtn = GameScene.Add<Button> ("Claim").gameObject;
		rewards.life.AddComponent<Button> ();
		rewards.coins.AddComponent<Button> ();
		rewards.chestButton = new GameObject ("Chest");
		rewards.SelectedImages = rewards.UnSelectedImages = new Texture [2];
		// This frame also wakes the objects Begin built, which sets AdmobAds.instance for the
		// test.
		Engine.Frame (0);
		return rewards;
	}

	[Fact]
	public void HourlyRewardGivesWhatWasChosenThenWaits () {
		Begin ();
		HourlyRewards rewards = Rewards ();
		AdmobAds.instance.interstitial.loaded = true;
		Assert.Equal ("Claim Your Reward", rewards.timetext.text);
		rewards.OnSelectLife ();
		rewards.OnClickClaimBtn ();
		// Claiming the life gives Life 1, no coins and one interstitial shown.
		Assert.Equal (new [] { 1, 0, 1 }, new [] { PlayerPrefs.GetInt ("Life"), PlayerPrefs.GetInt ("coins"), AdmobAds.instance.interstitial.shown });
		Assert.False (rewards.claimBtn.GetComponent<Button> ().interactable);
		Assert.True (rewards.chestButton.activeSelf);
		rewards.chestClick ();
		Engine.Frame (0);
		Assert.StartsWith ("Time Left : ", rewards.timetext.text);
		// 600000 ms gone, less half a second for the frames to run in.
		PlayerPrefs.SetString ("lastopenchest", DateTime.Now.AddMilliseconds (-599500).Ticks.ToString ());
		// A second window reads the stored time: 3600000 − 599500 = 3000500 ms left, shown as
		// 0:50:00.
		rewards = Rewards ();
		Assert.Equal ("Time Left : 0:50:00", rewards.timetext.text);
		// Now less than the roughly 600000 ms gone, so the next frame ends the wait.
		rewards.mswait = 500000;
		Engine.Frame (0);
		Assert.Equal ("Claim Your Reward", rewards.timetext.text);
		Assert.True (rewards.claimBtn.GetComponent<Button> ().interactable);
		Assert.True (rewards.coins.GetComponent<Button> ().interactable);
		rewards.OnSelectCoins ();
		rewards.OnClickClaimBtn ();
		Assert.Equal (new [] { 1, 5 }, new [] { PlayerPrefs.GetInt ("Life"), PlayerPrefs.GetInt ("coins") });
	}

	[Fact]
	public void AppIconTakesTheNextIconAfterEachShrinkAndOpensItsLink () {
		IC icon = Begin ().icon;
		RawImage image = icon.GetComponent<RawImage> ();
		Engine.Frame (0);
		Texture[] icons = OfflineAds.instance.topAppsIcons;
		Assert.Same (icons [0], image.texture);
		// After 45 frames the image is expected to hold the second texture.
		GameScene.Play (4.5f);
		Assert.Same (icons [1], image.texture);
		icon.OnClickManamAds ();
		Assert.Equal ("https://example.com/app1", Application.openedURL);
		GameScene.Play (1);
		Assert.Equal (new Vector3 (1, 1, 1), icon.transform.localScale);
		GameScene.Play (10);
		Assert.Same (icons [0], image.texture);
	}
}
