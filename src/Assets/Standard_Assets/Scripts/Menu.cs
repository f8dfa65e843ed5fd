/*
 * Drives the level-select screen. It reuses or creates the Background and keeps it across loads,
 * shows the saved pixel total, and slides the MenuLevelGen button row so the chosen level is
 * centered. Each level step moves the holder's target x by 2 units, and Update eases the holder
 * toward that target. Moving the selection turns on the buttons near it and turns off buttons
 * further away. GoToLevel ignores locked levels; otherwise it fades every other object and loads
 * the scene after half a second.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class Menu : MonoBehaviour {
	
	public GameObject background;
	
	
	public Transform levelsHolder;
	private MenuLevelGen gen;
	
	public GUIText selectLevel;
	public GUIText selectLevelShadow;
	public GUIText pixelsCollected;
	public GUIText pixelsCollectedShadow;
	
	public Color bgColor1;
	
	/// <summary>
	/// A one-based level number; levelCount - 1 is used as the number of selectable levels.
	/// </summary>
	private int selectedLevel = 1;
	private Vector3 levelsHolderTo;
	private bool dontUpd = false;
	
	private GameObject[] buttons;
	
	// Use this for initialization
	void Start () {
		var bg = GameObject.Find("Background");
		if (bg == null)
		{
			bg = Instantiate(background) as GameObject;
			bg.name = "Background";
		}
		DontDestroyOnLoad(bg);
		bg.GetComponent<ScrollingBackground>().InitBG(bgColor1);
		
		levelsHolderTo = levelsHolder.position;
		gen = levelsHolder.GetComponent<MenuLevelGen>();
		
		// The saved total is appended to the label after 0.1 seconds, and the shadow label copies
		// the result.
		StartCoroutine(LateText(pixelsCollected, pixelsCollectedShadow, PlayerPrefs.GetInt("pixels", 0).ToString()));

		// Starts on the level after the last one passed, capped at the highest scene index.
		SelectLevel (Mathf.Min(PlayerPrefs.GetInt("passed", 0) + 1, Application.levelCount - 1));
	}
	
	IEnumerator LateText(GUIText t, GUIText s, string add)
	{
		yield return new WaitForSeconds (0.1f);
		t.text += add;
		s.text = t.text;
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)) {Application.Quit();}
		
		if (dontUpd) return;
		
		Vector3 vel = Vector3.zero;
		// vel is reset every frame, so SmoothDamp keeps no momentum and eases toward the target
		// with a 0.05 s smooth time.
		levelsHolder.position = Vector3.SmoothDamp(levelsHolder.position, levelsHolderTo, ref vel, 0.05f);
	}
	
	public void SelectLevel(int level)
	{
		int oldLev = selectedLevel;
		selectedLevel = level;
		// The holder moves 2 units per level; going from 1 to 4 shifts the target x by -6.
		levelsHolderTo.x -= (selectedLevel-oldLev)*2;
		selectLevel.text = selectLevelShadow.text = selectedLevel + "/" + (Application.levelCount-1);
		
		// Activates the buttons at indices level-2, level-1 and level, which are the selected
		// level and its two neighbours.
		if (selectedLevel-1>0) gen.buttons[selectedLevel-2].SetActive(true);
		gen.buttons[selectedLevel-1].SetActive(true);
		if (selectedLevel < gen.buttons.Length) gen.buttons[selectedLevel].SetActive(true);
	}
	
	public void Left()
	{
		if (selectedLevel > 1) {
			selectedLevel--;
			levelsHolderTo.x += 2;
			selectLevel.text = selectLevelShadow.text = selectedLevel + "/" + (Application.levelCount-1);
			
			if (selectedLevel-1>0) gen.buttons[selectedLevel-2].SetActive(true);
			if (selectedLevel+1 < Application.levelCount-1) gen.buttons[selectedLevel+1].SetActive(false);
		}
	}
	
	public void Right()
	{
		if (selectedLevel < Application.levelCount-1) {
			selectedLevel++;
			levelsHolderTo.x -= 2;
			selectLevel.text = selectLevelShadow.text = selectedLevel + "/" + (Application.levelCount-1);
			
			if (selectedLevel > 2) gen.buttons[selectedLevel-3].SetActive(false);
			if (selectedLevel < Application.levelCount-1) gen.buttons[selectedLevel].SetActive(true);
		}
	}
	
	public void GoToLevel(int level)
	{
		// A level opens only if it is at most one past the passed count: with passed 3, levels 1
		// to 4 open.
		if (GlobalVars.passed < level-1) return;
		// Stops Update from moving the holder during the fade.
		dontUpd = true;
		StartCoroutine(FadeAll(level));
	}
	
	IEnumerator FadeAll(int level)
	{
		GameObject[] gs = GameObject.FindObjectsOfType<GameObject>();
		foreach (GameObject g in gs) {
			// Every object except this menu object and the Background scales out.
			if (g != gameObject && g.name!="Background") g.AddComponent<FadeScale>();
		}
		yield return new WaitForSeconds (0.5f);
		GameObject.Find ("Background").SendMessage ("Next", false);
		Application.LoadLevel(level);
	}
}
