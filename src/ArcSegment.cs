using UnityEngine;

public class ArcSegment {

	public Vector3 centre;
	public float radius;
	public bool flipped;

	public ArcSegment (Vector3 centre, float radius, bool flipped) {
		this.centre = centre;
		this.radius = radius;
		this.flipped = flipped;
	}

	// The point at angle a lies at (r cos a, r sin a) in (x, z) about the centre, mirrored in x
	// when flipped.
	public Vector2 ArcToWorld (ArcPoint point) {
		float a = point.angle * Mathf.Deg2Rad;
		float x = point.radius * Mathf.Cos (a);
		return new Vector2 (centre.x + (flipped ? -x : x), centre.z + point.radius * Mathf.Sin (a));
	}
}

public static class GroundPlane {

	// A point (x, z) of the ground plane as a Vector3 at y = 0.
	public static Vector3 getFlat (this Vector2 point) {
		return new Vector3 (point.x, 0, point.y);
	}
}
