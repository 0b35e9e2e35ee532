/*
 * Runs a timed reward chest. Clicking the chest saves the current time in ticks, and Update shows
 * a countdown of mswait milliseconds from that moment. When the wait has passed, the coin and life
 * choices and the claim button are enabled. Claiming adds 5 coins or 1 life by the chosen option
 * and shows the chest again. The saved HourlyRewards flag is set to 1 on claim and 0 while
 * counting down. It decides whether the chest starts hidden and whether readyReward runs.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class HourlyRewards : MonoBehaviour {

	/// <summary>
	/// Static, so the choice is shared by all instances. If no choice was made, claiming adds
	/// nothing.
	/// </summary>
	public static string selectedReward;
	Button unlock;
	ulong lastopenchest;
	public float mswait;
	public GameObject  coins,life, claimBtn, chestButton;
	public Text timetext;

	public Texture [] UnSelectedImages;
	public Texture [] SelectedImages;
	void Start() {
		if (PlayerPrefs.GetInt ("HourlyRewards") == 0) {
			chestButton.SetActive (false);
		}
		// A missing or unparsable saved time leaves lastopenchest at 0, so the wait counts as long
		// past.
		ulong.TryParse (PlayerPrefs.GetString("lastopenchest"), out lastopenchest);
		if (!isChestReady() ) {
			timetext.text = "Unlock Your Reward";
		}
	}

	public void readyReward(){

		life.GetComponent<Button> ().interactable = true;
		coins.GetComponent<Button> ().interactable = true;
		claimBtn.GetComponent<Button> ().interactable = true;
		chestButton.SetActive (false);
		timetext.text = "Claim Your Reward";
	}

	void Update() {
		
		if (!chestButton.activeInHierarchy) {
			if (isChestReady ())
				return;
			
			// Seconds left are split into h:mm:ss. For 3725 seconds, the hour part is 1, leaving
			// 125, which gives 02 minutes and 05 seconds: "1:02:05".
			ulong diff = ((ulong)DateTime.Now.Ticks - lastopenchest);
			ulong mspassed = diff / TimeSpan.TicksPerMillisecond;
			float msleft = (mswait - mspassed) / 1000;	

			string tx = "";

			tx += "Time Left : " + ((int)msleft / 3600).ToString () + ":";
			msleft -= ((int)msleft / 3600) * 3600;
	
			tx += ((int)msleft / 60).ToString ("00") + ":";
			tx += ((int)msleft % 60).ToString ("00");

			timetext.text = tx;
			PlayerPrefs.SetInt ("HourlyRewards", 0);
		}
	}

	public void chestClick() {
		lastopenchest = (ulong)DateTime.Now.Ticks;
		PlayerPrefs.SetString ("lastopenchest", lastopenchest.ToString());
		chestButton.SetActive (false);
		claimBtn.GetComponent<Button> ().interactable = false;
	}
	public void OnClickClaimBtn(){
		AdmobAds.instance.interstitial.Show ();
		if (selectedReward == "coins") {
			PlayerPrefs.SetInt ("coins", PlayerPrefs.GetInt("coins")+5);
			print ("setlifes");
		} 
		else if (selectedReward == "life") {
			PlayerPrefs.SetInt ("Life", PlayerPrefs.GetInt("Life")+1);
		}
		timetext.text =   "Unlock Your Reward";
		life.GetComponent<Button> ().interactable = false;
		coins.GetComponent<Button> ().interactable = false;
		claimBtn.GetComponent<Button> ().interactable = false;
		chestButton.SetActive (true);
		PlayerPrefs.SetInt ("HourlyRewards",1);
	}

	bool isChestReady() {
		ulong diff = ((ulong)DateTime.Now.Ticks - lastopenchest);
		ulong mspassed = diff / TimeSpan.TicksPerMillisecond;
		float msleft = (mswait - mspassed) / 1000;	

		if (msleft < 0) {
			timetext.text =  "Unlock Your Reward";
			if (PlayerPrefs.GetInt ("HourlyRewards") != 1) {
				readyReward ();
			}
			return true;
			
		}
		return false;

	}
	public void OnSelectLife(){
		selectedReward = "life";

		life.GetComponent<RawImage> ().texture=SelectedImages[0];
		coins.GetComponent<RawImage> ().texture=UnSelectedImages[1];
	}

	public void OnSelectCoins(){
		selectedReward = "coins";

		life.GetComponent<RawImage> ().texture=UnSelectedImages[0];
		coins.GetComponent<RawImage> ().texture=SelectedImages[1];
	}




}
