/*
 * Bobs the object up and down: a target y moves at speed between world y -range and range,
 * reversing at each bound, and the position eases toward it with smooth time velo.
 */
using UnityEngine;

public class MoveVert : MonoBehaviour {

	private Vector3 v;
	private bool up = false;
	public float speed = 1;
	public float range = 1;
	public float velo = 0.5f;
	
	// Use this for initialization
	void Start () {
		v = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		if (up){
			v.y += speed*Time.deltaTime;
			if (v.y >= range) up = !up;
		}
		else {
			v.y -= speed*Time.deltaTime;
			if (v.y <= -range) up = !up;
		}
		Vector3 vel = Vector3.zero;
		transform.position = Vector3.SmoothDamp(transform.position, v, ref vel, velo);
	}
}
