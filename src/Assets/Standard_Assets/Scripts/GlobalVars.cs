/*
 * Holds static settings shared by all scenes; Start loads the passed level and the language from
 * PlayerPrefs.
 */
using UnityEngine;

public class GlobalVars : MonoBehaviour {
	
	public static bool sound = true;
	public static Language localization;
	
	public static int passed;
	
	void Start () {
		passed = PlayerPrefs.GetInt("passed",0);
		localization = (Language)PlayerPrefs.GetInt("localization", 0);
	}
}
