/*
 * Rocks the object about x, moving its per-frame turn between -0.2 and 0.2 degrees at 0.075 per
 * second.
 */
using UnityEngine;

public class LogoFlow : MonoBehaviour {

	bool up = true;
	float speed = -0.2f;
	
	void Update () {
		if(up)
		{
			speed += Time.deltaTime*0.075f;
			if(speed > 0.2f)
				up = !up;
		}
		else
		{
			speed -= Time.deltaTime*0.075f;
			if(speed < -0.2f)
				up = !up;
		}
		
		transform.Rotate(speed, 0, 0);
	}
}
