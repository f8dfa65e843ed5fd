/*
 * Shrinks x and y scale by a tenth of the starting x each frame, so for about ten frames, then
 * destroys the object unless destroy is false.
 */
using UnityEngine;
using System.Collections;

public class FadeScale : MonoBehaviour {
	
	public bool destroy = true;
	
	void Start () {
		StartCoroutine(Out());
	}
	
	IEnumerator Out()
	{
		float f = transform.localScale.x / 10;
		while(true)
		{
			Vector3 scale = transform.localScale;
			scale.x -= f;
			scale.y -= f;
			if(scale.x <= 0)
			{
				if(destroy && (gameObject != null))
					Destroy(gameObject);
				break;
			}
			transform.localScale = scale;
			yield return null;
		}
	}
}
