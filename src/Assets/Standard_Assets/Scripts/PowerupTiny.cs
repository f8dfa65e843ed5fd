/*
 * Narrows the object's x scale, holds it for 30 seconds, widens it back, then removes itself.
 */
using UnityEngine;
using System.Collections;

public class PowerupTiny : MonoBehaviour {

	private float oldScale;
	private float newScale;
	public float div = 2;
	
	// Use this for initialization
	void Start () {
		oldScale = transform.localScale.x;
		// With a width of 1 and div 2, the target is 0.5, reached in about 50 frames at 0.01 per
		// frame.
		newScale = oldScale/div;
		StartCoroutine(Tiny(true));
	}
	
	IEnumerator Tiny (bool b) {	
		while ((b && transform.localScale.x > newScale) || (!b && transform.localScale.x < oldScale)) 
		{
			Vector3 ls = transform.localScale;
			if (b) ls.x -= 0.01f;
			else ls.x += 0.01f;
			transform.localScale = ls;
			yield return null;
		}
		if (b) {
			StartCoroutine(End());
		}
		else {
			// Snaps x to the exact old width, because the 0.01 steps can overshoot it.
			Vector3 s = transform.localScale;
			s.x = oldScale;
			transform.localScale = s;
			Destroy(this);
		}
	}
	
	IEnumerator End () {
		yield return new WaitForSeconds(30);
		StartCoroutine(Tiny(false));
	}	
}
