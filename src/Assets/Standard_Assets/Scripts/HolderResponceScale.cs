/*
 * Each Responce shrinks y by 0.01, copies it to x, and calls GameOver once x reaches zero.
 */
using UnityEngine;

public class HolderResponceScale : MonoBehaviour {

	public void Responce()
	{
		Vector3 scale = transform.localScale;
		scale.x = scale.y -= 0.01f;
		transform.localScale = scale;
		
		if(scale.x <= 0)
		{
			Camera.main.GetComponent<Game>().GameOver();
		}
	}
}
