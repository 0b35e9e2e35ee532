using UnityEngine;
using GoogleMobileAds.Api;

public class AdmobAds : MonoBehaviour {

	public static AdmobAds instance;
	public InterstitialAd interstitial;
	public RewardBasedVideoAd rewardBasedVideo;

	void Awake () {
		instance = this;
		ReloadAd ();
	}

	// Asks the SDK for a fresh interstitial and rewarded video.
	public void ReloadAd () {
		interstitial = new InterstitialAd ();
		interstitial.LoadAd ();
		rewardBasedVideo = new RewardBasedVideoAd ();
		rewardBasedVideo.LoadAd ();
	}
}
