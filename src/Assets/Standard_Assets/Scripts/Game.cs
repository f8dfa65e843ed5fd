/*
 * Runs a level. It keeps the pixel score, counts balls and remaining pixels, and ends the level
 * through Win or GameOver, which fade the scene, spawn end buttons and show result text. Other
 * scripts report events through BallOut, PixelOut and AddScore. Scene changes go through
 * LoadStage, which saves the score and loads after a short delay.
 */
using UnityEngine;
using System.Collections;

public class Game : MonoBehaviour {
	
	public bool spawnPowerups = false;
	public int spawnPeriod = 25;
	public GameObject ball;
	public float forceBall = 1.5f;
	public bool unparentBall = true;
	
	[HideInInspector]
	public int pixels;
	public int balls;
	
	[HideInInspector]
	public int pixelsLeft;
	
	public GUIText pixelsText;
	public GUIText pixelsTextShadow;
	public GameObject levelText;
	public GameObject statusFailedText;
	public GameObject statusPassedText;
	public GameObject buttonPass;
	
	public GameObject[] powerups;
	public GameObject[] buttons;
	
	bool win = false;
	
	[HideInInspector]
	public float lastPixelTimer;
	
	// Use this for initialization
	void Start () {
		levelText.SetActive(false);
		statusFailedText.SetActive(false);
		statusPassedText.SetActive(false);
		buttonPass.SetActive(false);
		pixels = PlayerPrefs.GetInt("pixels",0);
		pixelsTextShadow.text = pixelsText.text = pixels.ToString();
		DontDestroyOnLoad(GameObject.Find("Background"));
		if(spawnPowerups)
			StartCoroutine("PowerupSpawner", spawnPeriod);
		if(spawnPeriod == 40)
			spawnPeriod = 30;
	}
	
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			FadeAll();
			LoadStage(0);
		}
		lastPixelTimer += Time.deltaTime;
		// After each 10 s with no pixel cleared, spawnPeriod drops by 5 and stops at 5 (25, 20,
		// 15, 10, 5).
		if(lastPixelTimer > 10f)
		{
			lastPixelTimer = 0f;
			if(spawnPeriod > 5)
				spawnPeriod -= 5;
		}
	}
	
	public void AddScore()
	{
		pixels += 1;
		pixelsTextShadow.text = pixelsText.text = pixels.ToString();
	}
	
	public void AddScore(int amount)
	{
		pixels += amount;
		pixelsTextShadow.text = pixelsText.text = pixels.ToString();
	}
	
	public void BallOut()
	{
		if(win) return;
		
		if(GlobalVars.sound)
			audio.Play();
		
		balls--;
		if(balls == 0)
		{
			// If an object named BallAdd exists, it is faded and a new ball is launched 0.5 units
			// along the paddle's up; otherwise the level is lost.
			GameObject ballAdd = GameObject.Find("BallAdd");
			if(ballAdd == null)
				GameOver();
			else
			{
				ballAdd.AddComponent<FadeScale>();
				
				GameObject paddle = GameObject.Find("Paddle");
		    	ballAdd = Instantiate(ball, paddle.transform.position + paddle.transform.up*0.5f, paddle.transform.rotation) as GameObject;
				ballAdd.GetComponent<Ball>().Go();
			}
		}
	}
	
	public void PixelOut()
	{
		pixelsLeft--;
		
		if(pixelsLeft <= 0)
			Win ();
		
		lastPixelTimer = 0f;
	}
	
	public void FadeAll()
	{
		GameObject[] objs = FindObjectsOfType<GameObject> ();
		foreach(GameObject t in objs)
		{
			// Only root objects other than this one that are not tagged NoDestroy get faded,
			// because children shrink with their parent; colliders are removed from every object.
			if((t != gameObject) && (t.tag != "NoDestroy") && t.transform.parent == null)
				t.AddComponent<FadeScale>();
			if(t.collider2D != null)
				Destroy (t.collider2D);
		}
	}
	
	public void Win()
	{
		win = true;
		FadeAll();
		if(spawnPowerups)
			StopCoroutine("PowerupSpawner");
		// buttons needs at least four entries; entries 1 and 3 appear at x 2 and -2.
		Instantiate(buttons[1], new Vector3 (2, 0, 0), Quaternion.identity);
		Instantiate(buttons[3], new Vector3 (-2, 0, 0), Quaternion.identity);
		
		Color patch = new Color(218f/255f, 165f/255f, 32f/255f);
		FindObjectOfType<ScrollingBackground>().InitBG(patch);
		
		levelText.SetActive(true);
		levelText.AddComponent<StartScaler>();
		
		statusPassedText.SetActive(true);
		statusPassedText.AddComponent<StartScaler>();
		
		// levelText needs at least two GUIText children; the first gets the level number appended,
		// and the second copies it.
		GUIText[] texts = levelText.GetComponentsInChildren<GUIText>();
		
		StartCoroutine(LateText(texts[0], texts[1], Application.loadedLevel.ToString()));
		
		if(Application.loadedLevel > PlayerPrefs.GetInt("passed",0))
		{
			PlayerPrefs.SetInt("passed", Application.loadedLevel);
			PlayerPrefs.Save();
			GlobalVars.passed = Application.loadedLevel;
		}
	}
	
	IEnumerator LateText(GUIText t, GUIText s, string add)
	{
		yield return new WaitForSeconds(0.1f);
		t.text += add;
		s.text = t.text;
	}
	
	public void GameOver()
	{
		FadeAll();
		if(spawnPowerups)
			StopCoroutine("PowerupSpawner");
		Instantiate(buttons[2], new Vector3 (2, 0, 0), Quaternion.identity);
		Instantiate(buttons[3], new Vector3 (-2, 0, 0), Quaternion.identity);
		
		Color patch = new Color(96f/255f, 96f/255f, 96f/255f);
		FindObjectOfType<ScrollingBackground>().InitBG(patch);
		
		levelText.SetActive(true);
		levelText.AddComponent<StartScaler>();
		
		statusFailedText.SetActive(true);
		statusFailedText.AddComponent<StartScaler>();
		
		GUIText[] texts = levelText.GetComponentsInChildren<GUIText>();
		
		StartCoroutine(LateText(texts[0], texts[1], Application.loadedLevel.ToString()));
		// Offers the pass button only if the score covers its cost, this level is beyond the last
		// passed one, and the index is below 180.
		if(pixels >= buttonPass.GetComponent<Button>().variable && Application.loadedLevel > GlobalVars.passed && Application.loadedLevel < 180)
			buttonPass.SetActive(true);
	}
	
	public void LoadStage(int stage)
	{
		PlayerPrefs.SetInt("pixels", pixels);
		PlayerPrefs.Save();
		
		if(stage == Application.levelCount)
		{
			stage = 0;
		}
		StartCoroutine (RestartIE(stage));
	}
	
	IEnumerator RestartIE(int stage)
	{
		yield return new WaitForSeconds(0.5f);
		// Waits 0.5 s first. Background is sent Next only when the scene actually changes, with
		// true when heading to scene 0.
		bool normal = stage == 0;
		if(Application.loadedLevel != stage)
			GameObject.Find("Background").SendMessage("Next", normal);
		Application.LoadLevel(stage);
	}
	
	IEnumerator PowerupSpawner (int spawnPeriod)
	{
		while(true)
		{
			yield return new WaitForSeconds (spawnPeriod);
			// Picks a point on the top edge between 64 px and width minus 64. If powerups is
			// empty, indexing throws and the loop just waits again.
			Vector3 pos = Camera.main.ScreenToWorldPoint (new Vector3 (Random.Range (64,Screen.width-64),  Screen.height, 0));
			pos.z=0;
			GameObject go;
			
			try
			{
				go = powerups[Random.Range(0,powerups.Length)];
			}
			catch(System.IndexOutOfRangeException) {continue;}
			Instantiate (go, pos, Quaternion.identity);
		}
	}
}
