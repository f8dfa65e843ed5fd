/*
 * After the first frame ends, sets the GUIText to en or ru by the current language; any other
 * value leaves it unchanged.
 */
using UnityEngine;
using System.Collections;

public class Localization : MonoBehaviour {
	
	public string ru, en;
	public Language lang;
	
	void Start () {
		StartCoroutine(LateInit());
	}
	
	IEnumerator LateInit ()
	{
		yield return new WaitForEndOfFrame ();
		lang = GlobalVars.localization;
		switch(lang)
		{
		case Language.english : guiText.text = en; break;
		case Language.russian : guiText.text = ru; break;
		}
	}
}
