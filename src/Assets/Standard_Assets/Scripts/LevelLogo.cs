/*
 * After the frame ends, shows selfTex on the first two materials if this level is at most one past
 * the last passed level (passed 3 opens levels up to 4); otherwise it shows lockedTex.
 */
using UnityEngine;
using System.Collections;

public class LevelLogo : MonoBehaviour {
	
	public Texture2D selfTex, lockedTex;
	bool locked = true;
	
	void Start () {
		StartCoroutine(LateInit());
	}
	
	IEnumerator LateInit ()
	{
		yield return new WaitForEndOfFrame();
		if(GlobalVars.passed + 1 >= GetComponent<Button>().variable)
				locked = false;
		
		if(locked)
		{
			renderer.materials[0].mainTexture = lockedTex;
			renderer.materials[1].mainTexture = lockedTex;
		}
		else
		{
			renderer.materials[0].mainTexture = selfTex;
			renderer.materials[1].mainTexture = selfTex;
		}
	}
}
