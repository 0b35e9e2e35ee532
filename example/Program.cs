// The game's start here: plays the engine's part for one run of the game scene and prints what
// the screens would show.
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

SceneManager.LoadScene (2);
GameScene scene = new GameScene ();
GameScene.Play (3);
Console.WriteLine (scene.game.distanceText.text);

scene.car.gameObject.SendMessage ("OnTriggerEnter", GameScene.Coin ());
Console.WriteLine ("Coins: " + scene.car.coin1text.text + " this run, " + PlayerPrefs.GetInt ("coins") + " saved");

// The car leaves the road: the engine's physics lets it fall until the game is over.
while (!scene.game.paused) {
	scene.car.transform.position += new Vector3 (0, -0.5f, 0);
	GameScene.Play (0.1f);
}
GameScene.Play (0.5f);

string ad = AdmobAds.instance.interstitial.shown > 0 ? "AdMob" : Advertisement.shown > 0 ? "Unity Ads" : scene.adPanel.activeSelf ? "in-house interstitial" : "none";
Color fog = RenderSettings.fogColor;
Console.WriteLine ("Score: " + scene.game.scoreText.text + ", best: " + scene.game.bestdistext.text);
Console.WriteLine ("Game-over window at x = " + scene.game.Gameoverwindow.transform.localPosition.x + ", ad shown: " + ad);
Console.WriteLine ("Fog colour " + scene.colours.mColor + ": (" + fog.r + ", " + fog.g + ", " + fog.b + ")");
Console.WriteLine ("App icon " + scene.icon.OfflineAdno + " at scale " + scene.icon.transform.localScale.x);
