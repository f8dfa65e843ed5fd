/*
 * Rocks the object about z between -max and +max degrees at speed degrees per second.
 */
using UnityEngine;

public class SimpleRotate : MonoBehaviour {
	
	public float speed = 1;
	public float max = 1;
	/// <summary>
	/// Total angle turned so far, used to decide when to reverse.
	/// </summary>
	float a = 0;
	bool right = false;
	
	// Update is called once per frame
	void Update () {
		if (right){
			transform.Rotate(0, 0, Time.deltaTime*speed);
			a += Time.deltaTime*speed;
			if (a > max) right = !right;
		}
		else {
			transform.Rotate(0, 0, -Time.deltaTime*speed);
			a -= Time.deltaTime*speed;
			if (a < -max) right = !right;
		}
	}
}
