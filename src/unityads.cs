/*
 * Registers a static instance on Awake and logs each Unity Ads show result.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class unityads : MonoBehaviour {

	public static unityads instance;

	void Awake () {
		instance = this;
	}

	public void HandleShowResult (ShowResult result) {
		Debug.Log ("Unity ad " + result);
	}
}
