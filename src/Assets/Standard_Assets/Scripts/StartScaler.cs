/*
 * Grows the object from zero to its authored x and y scale over about 30 frames, then removes
 * itself.
 */
using UnityEngine;

public class StartScaler : MonoBehaviour {
	
	private float scaleX;
	private float scaleY;
	private float currentScaleX;
	private float currentScaleY;
	private float amountX;
	private float amountY;
	
	// Use this for initialization
	void Start () {
		scaleX = transform.localScale.x;
		scaleY = transform.localScale.y;
		// Each frame adds a thirtieth: a width of 3 grows by 0.1 per frame.
		amountX = scaleX / 30;
		amountY = scaleY / 30;
		Vector3 l = transform.localScale;
		l.Set (0,0,l.z);
		transform.localScale = l;
	}
	
	// Update is called once per frame
	void Update () {
		// Only x is checked, and y grows in step with it.
		if (currentScaleX < scaleX) {
			currentScaleX += amountX;
			currentScaleY += amountY;
			Vector3 l = transform.localScale;
			l.Set (currentScaleX,currentScaleY,l.z);
			transform.localScale = l;
		}
		else {
			// Snaps to the exact scale, since the last step can overshoot.
			Vector3 l = transform.localScale;
			l.Set (scaleX,scaleY,l.z);
			transform.localScale = l;
			Destroy(this);
		}
	}
}
