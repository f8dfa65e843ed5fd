/*
 * After Responce, bobs up, then down, then back to rest. With the defaults that is two steps up,
 * four down and two up, ending where it started.
 */
using UnityEngine;

public class HolderResponseMoveV : MonoBehaviour {
	bool resp = false;
	bool last = false;
	bool up = true;
	
	public float speed = 0.05f;
	public float limit = 0.1f;
	
	int offset = 0;
	
	void Update () {
		if(!resp)
			return;
		
		if(up)
		{
			transform.Translate(0, speed, 0);
			if(offset++ > limit)
			{
				up = !up;
			}
		}
		else
		{
			transform.Translate(0, -speed, 0);
			if(offset-- < -limit)
			{
				up = !up;
				last = true;
			}			
		}

		if(last && (offset == 0))
		{
			resp = false;
		}
	}
	
	public void Responce()
	{
		resp = up = true;
		last = false;
	}
}
