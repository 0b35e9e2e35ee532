/*
 * Shows one icon from OfflineAds.instance.topAppsIcons and cycles it in a loop. ScaleDown waits 3
 * seconds and shrinks the icon to zero, and its completion calls OnLineJsonIconAds. That method
 * moves to the next icon and springs it back to full size, and its completion calls ScaleDown
 * again. A click opens the newAppLink entry with the same index.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class IC : MonoBehaviour {

	public int OfflineAdno;
	// Use this for initialization
	void Start () {
		transform.GetComponent<RawImage>().texture= OfflineAds.instance.topAppsIcons[OfflineAdno];
		ScaleDown ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	IEnumerator AccessURL(string url) 
	{
		using (WWW www = new WWW(url))
		{
			yield return www;

			transform.GetComponent<RawImage>().texture = www.texture;

		}
	}
	public void OnClickManamAds()
	{

		if (Application.internetReachability == NetworkReachability.NotReachable) {

			Application.OpenURL (""+OfflineAds.instance.newAppLink [OfflineAdno]);
		} else {
			Application.OpenURL (""+OfflineAds.instance.newAppLink [OfflineAdno]);
		}
	}
	public void OnLineJsonIconAds(){
		// Wraps after index 2, so only the first three icons and links are ever shown.
		OfflineAdno++;
		if (OfflineAdno > 2)
			OfflineAdno = 0;
		
		transform.GetComponent<RawImage>().texture= OfflineAds.instance.topAppsIcons[OfflineAdno];
		iTween.ScaleTo (transform.gameObject, iTween.Hash("scale", new Vector3(1,1,1), "time", 1f ,"easetype", iTween.EaseType.spring, "oncomplete", "ScaleDown", "oncompletetarget", this.gameObject));

	}
	public void ScaleDown(){
		
		iTween.ScaleTo (transform.gameObject, iTween.Hash("delay",3, "scale", new Vector3(0,0,0), "time", 1f ,"easetype", iTween.EaseType.easeInBack, "oncomplete", "OnLineJsonIconAds", "oncompletetarget", this.gameObject));
	}
}
