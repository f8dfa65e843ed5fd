/*
 * Launches a bullet along its local up and fades it out after three seconds. On hitting an object
 * tagged Pixel, it flashes, fades and decollides that pixel, reports it to Game, and removes
 * itself.
 */
using UnityEngine;
using System.Collections;

public class Bullet : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		if(GlobalVars.sound)
			audio.Play();
		rigidbody2D.AddRelativeForce(Vector2.up*12f, ForceMode2D.Impulse);
		StartCoroutine(Over());
	}
	
	void OnCollisionEnter2D(Collision2D collision)
	{
		GameObject col = collision.gameObject;
		if(col.tag == "Pixel")
		{
			col.GetComponent<InitColor>().OneBlink(Color.white);
			if(col.GetComponent<FadeScale>() == null)
				col.AddComponent<FadeScale>();
			// Without the collider, later bullets cannot hit the same pixel again.
			if(col.collider2D)
				Destroy(col.collider2D);
			Camera.main.GetComponent<Game>().PixelOut();
			Destroy(gameObject);
		}
	}
	
	IEnumerator Over()
	{
		yield return new WaitForSeconds(3);
		gameObject.AddComponent<FadeScale>();
	}
}
