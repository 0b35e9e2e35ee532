// A point on an arc: its angle in degrees and its distance from the arc's centre.
public class ArcPoint {

	public float angle;
	public float radius;

	public ArcPoint (float angle, float radius) {
		this.angle = angle;
		this.radius = radius;
	}
}
