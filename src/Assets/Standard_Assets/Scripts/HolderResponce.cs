/*
 * After Responce, swings right, then left past zero, then back to rest. With the defaults the
 * counter goes from 0 up to 3, down to -3 and back to 0, so the net turn is zero.
 */
using UnityEngine;

public class HolderResponce : MonoBehaviour {
	bool resp = false;
	bool last = false;
	bool right = true;
	
	public float speed = 0.5f;
	public float limit = 1f;
	
	int rotation = 0;
	
	void Update () {
		if(!resp)
			return;
		
		if(right)
		{
			transform.Rotate(0,0,speed);
			if(rotation++ > limit)
			{
				right = !right;
			}
		}
		else
		{
			transform.Rotate(0,0,-speed);
			if(rotation-- < -limit)
			{
				right = !right;
				last = true;
			}			
		}

		if(last && (rotation == 0))
		{
			resp = false;
		}
	}
	
	public void Responce()
	{
		resp = right = true;
		last = false;
	}
}
