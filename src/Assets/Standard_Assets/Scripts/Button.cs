/*
 * Handles clicks on menu and game buttons, and each instance's type decides what a press does. A
 * pass button is tested against its GUIText; the others cast a 2D ray from the mouse that must hit
 * this object's own collider. Actions call Game or Menu on the main camera, toggle sound, or
 * switch language, and the scene-loading actions also fade the scene.
 */
using UnityEngine;

public class Button : MonoBehaviour {
	
	public Sprite stateOn;
	public Sprite stateOff;
	
	public enum Type { play, next, replay, home, exit, left, right, level, pass, lang, sound };
	public Type type;
	/// <summary>
	/// Its meaning depends on type: the score cost for pass, the level number for level, and the
	/// language index for lang.
	/// </summary>
	public int variable;
	
	// Use this for initialization
	void Start () {
		if(type == Type.sound)
		{
			if(GlobalVars.sound)
				GetComponent<SpriteRenderer>().sprite = stateOff;
			else
				GetComponent<SpriteRenderer>().sprite = stateOn;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0))
		{
			if((type == Type.pass) && (guiText.HitTest(Input.mousePosition)))
			{
				// Pays the cost from the score and wins the level outright; returning skips the
				// ray test.
				Camera.main.GetComponent<Game>().AddScore(-variable);
				Camera.main.GetComponent<Game>().Win();
				if(GlobalVars.sound)
					audio.PlayOneShot(audio.clip);
				return;
			}
			
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit2D hits = Physics2D.GetRayIntersection (ray);
			
			if(hits.collider != null && hits.collider.gameObject.Equals(this.gameObject))
			{
				bool fading = false;
				switch(type)
				{
				case Type.replay:
					Camera.main.GetComponent<Game>().LoadStage(Application.loadedLevel);
					fading = true;
					break;
				case Type.exit: 
					Application.Quit(); 
					break;
				case Type.left: 
					Camera.main.GetComponent<Menu>().Left(); 
					break;
				case Type.right: 
					Camera.main.GetComponent<Menu>().Right();
					break;
				case Type.home: 
					Camera.main.GetComponent<Game>().LoadStage(0);
					fading = true;
					break;
				case Type.level:
					Camera.main.GetComponent<Menu>().GoToLevel(variable); 
					break;
				case Type.next: 
					// LoadStage wraps a stage equal to the level count back to scene 0.
					Camera.main.GetComponent<Game>().LoadStage(Application.loadedLevel+1);
					fading = true;
					break;
				case Type.sound: 
					if(GlobalVars.sound)
					{
						GlobalVars.sound = false;
						GetComponent<SpriteRenderer>().sprite = stateOn;
						GameObject.Find("Background").SendMessage("Stop");
					}
					else
					{
						GlobalVars.sound = true;
						GetComponent<SpriteRenderer>().sprite = stateOff;
						GameObject.Find("Background").SendMessage("Next", true);
					}
						
					break;
				case Type.lang: 
					GlobalVars.localization = (Language)variable;
					PlayerPrefs.SetInt("localization", variable);
					PlayerPrefs.Save();
					Application.LoadLevel(Application.loadedLevel);
					break;
				}
				if(GlobalVars.sound) audio.PlayOneShot(audio.clip);
				
				if(fading)
				{
					// Fades everything except the background and the camera. Button components on
					// objects tagged Button are removed so they cannot be pressed during the fade.
					GameObject[] objs = FindObjectsOfType<GameObject> ();
					foreach(GameObject t in objs)
					{
						if(t.name != "Background" && (t != Camera.main.gameObject))
						{
							if(t.tag == "Button")
							{
								Destroy(t.GetComponent<Button>());
							}
							t.AddComponent<FadeScale>();
						}
					}
				}
			}
		}
	}
}
