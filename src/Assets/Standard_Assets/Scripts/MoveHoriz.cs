/*
 * Swings the object left and right between world x of -range and +range, and can tilt it while it
 * moves.
 */
using UnityEngine;

public class MoveHoriz : MonoBehaviour {

	private Vector3 v;
	private bool right = false;
	public float speed = 0.5f;
	public float range = 1;
    public float velo = 0.2f;
    public bool rotate = true;
	
	// Use this for initialization
	void Start () {
		// Only v.x changes after this, so the start y and z are kept as the target.
		v = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		if (right){
			v.x += speed*Time.deltaTime;
			if (rotate) transform.Rotate(0,0,-Time.deltaTime);
			// The direction flips once the target passes the bound, so it can overshoot by one
			// frame's step.
			if (v.x >= range) right = !right;
		}
		else {
			v.x -= speed*Time.deltaTime;
			if (rotate) transform.Rotate(0,0,Time.deltaTime);
			if (v.x <= -range) right = !right;
		}
		// A fresh zero velocity each frame means SmoothDamp keeps no momentum between frames.
		Vector3 vel = Vector3.zero;
		transform.position = Vector3.SmoothDamp(transform.position, v, ref vel, velo);
	}
}
