/*
 * Sets the Paddle's dumpVelocity to newVelocity for 20 seconds, then restores the value it saved
 * at Start and removes itself.
 */
using UnityEngine;
using System.Collections;

public class PowerupSlow : MonoBehaviour {

	private float oldVelocity;
	public float newVelocity = 0.15f;
	
	// Use this for initialization
	void Start () {
		oldVelocity = GetComponent<Paddle>().dumpVelocity;
		GetComponent<Paddle>().dumpVelocity = newVelocity;
		
		StartCoroutine(End());
	}
	
	IEnumerator End() {
		yield return new WaitForSeconds(20);
		GetComponent<Paddle>().dumpVelocity = oldVelocity;
		Destroy(this);
	}
}
