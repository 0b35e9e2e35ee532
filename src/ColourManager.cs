/*
 * Steps the fog colour through endColor entries 0 to 4 on a repeating timer of timee seconds.
 * While reatable is set, it also fades the road material from startColor toward the current entry.
 */
using UnityEngine;

public class ColourManager : MonoBehaviour {

	public float timee ;
	public Color startColor ;
	public Color[] endColor ;
	public bool reatable ;
	private float startTime ;
	public Material roadMaterial;
	public Material roadMaterial_1;
	public int mColor;

	// Use this for initialization
	void Start () {
		startTime = Time.time ;
		InvokeRepeating ("changeColor", 1f, timee);
	}
	
	// Update is called once per frame
	void Update () {
		if(reatable){
			roadMaterial.color=Color.Lerp(startColor,endColor[mColor],(Time.time-startTime)/timee);

		}
	}
	void changeColor(){
		mColor++;
		if(mColor>4){
			mColor=0;
		}
		RenderSettings.fogColor=endColor [mColor];
        RenderSettings.fog = true;
	}
}
