/*
 * Turns the object 90 degrees about z every every seconds and, after each down turns, moves it 0.2
 * down its own y axis.
 */
using UnityEngine;
using System.Collections;

public class DescrRotation : MonoBehaviour {
	
	public int down;
	public int every = 1;
	
	void Start () {
		StartCoroutine (Rot(every));
	}
	
	IEnumerator Rot (int every) {
		int times = 0;
		while(true)
		{
			yield return new WaitForSeconds(every);
		 	transform.Rotate(0,0,-90);
			times++;
			if(times == down)
			{
				times = 0;
				transform.Translate (0, -0.2f, 0);
			}
		}
	}
}
