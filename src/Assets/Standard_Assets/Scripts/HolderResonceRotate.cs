/*
 * After Responce, turns speed degrees per frame until the total exceeds limit; the defaults give
 * three frames and 1.5 degrees.
 */
using UnityEngine;

public class HolderResonceRotate : MonoBehaviour {
	bool resp = false;
	
	public float speed = 0.5f;
	public float limit = 1f;
	
	float r = 0f;
	
	void Update () {
		if(resp)
		{
			r+=speed;
			if(r > limit)
			{
				resp = false;
			}
			transform.Rotate(0,0,speed);
		}
	}
	
	public void Responce()
	{
		resp = true;
		r = 0;
	}
}
