using UnityEngine;

public class Player : MonoBehaviour {

	public static AudioSource audioSource;
	public float speed = 10f;
	private float distance;

	public void Initialize () {
		audioSource = GetComponent<AudioSource> ();
	}

	// While the game runs the car drives forward; falling is the engine's physics, so y is left alone.
	void Update () {
		if (GameManager.instance.paused)
			return;
		float step = speed * Time.deltaTime;
		transform.position += transform.forward * step;
		distance += step;
		GameManager.instance.UpdateScore (distance);
	}
}
