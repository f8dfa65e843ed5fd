/*
 * Spawns one level button per texture at start, laying the buttons out in a row and leaving them
 * inactive.
 */
using UnityEngine;

public class MenuLevelGen : MonoBehaviour {

	public Texture2D[] levels;
	public GameObject levelButton;
	
	[HideInInspector]
	public GameObject[] buttons;
	
	// Use this for initialization
	void Start () {
		buttons = new GameObject[levels.Length];
		// Level numbers start at 1, so each button sits at x offset (i-1)*2: level 3 is moved 4
		// units.
		int i=1;
		foreach (Texture2D tex in levels)
		{
			GameObject obj = Instantiate(levelButton) as GameObject;
			obj.name = "Level"+i;
			obj.transform.Translate((i-1)*2,0,0);
			obj.transform.parent = transform;
			obj.GetComponent<Button>().variable = i;
			obj.GetComponent<LevelLogo>().selfTex = tex;
			buttons[i-1] = obj;
			// Buttons are created hidden and are reachable through the buttons array.
			obj.SetActive(false);
			i++;
		}
	}
}
