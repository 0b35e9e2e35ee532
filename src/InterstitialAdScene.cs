using UnityEngine;

public class InterstitialAdScene : MonoBehaviour {

	public static InterstitialAdScene instance;
	public GameObject adPanel;

	void Awake () {
		instance = this;
	}

	// The in-house interstitial: shows its ad panel.
	public void ShowInterstitial () {
		adPanel.SetActive (true);
	}
}
