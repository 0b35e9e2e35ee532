/*
 * Exposes icon textures and links through a static instance set on Awake.
 */
using UnityEngine;

public class OfflineAds : MonoBehaviour {

	public static OfflineAds instance;
	public Texture[] topAppsIcons;
	public string[] newAppLink;

	void Awake () {
		instance = this;
	}
}
