using UnityEngine;

public class TrackManager : MonoBehaviour {

	public static TrackManager instance;
	public ArcSegment currentArc;
	public float radius = 50f;
	public bool flipped;

	void Awake () {
		instance = this;
	}

	// The track starts with one arc about the track manager's position.
	public void InitializeTrack () {
		currentArc = new ArcSegment (transform.position, radius, flipped);
	}
}
