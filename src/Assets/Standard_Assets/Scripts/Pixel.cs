/*
 * Handles a falling pixel: a paddle hit scores and fades it, and a miss removes it once it falls
 * low enough. Both paths report to the camera's Game through PixelOut.
 */
using UnityEngine;

public class Pixel : MonoBehaviour {
	
	/// <summary>
	/// Static, so every pixel shares the same blink colours.
	/// </summary>
	public static Color32 positiveColor = new Color32(180, 238, 181, 255);
	public static Color32 negativeColor = new Color32(240, 141, 141, 255);
	private BoxCollider2D b;
	
	// Use this for initialization
	void Start () {
		b = gameObject.GetComponent<BoxCollider2D>();
	}
	
	// Update is called once per frame
	void Update () {
		if(b!=null){
			// Past -4.5 the collider goes, so a pixel below the paddle can no longer be caught.
			if (transform.position.y < -4.5f) Destroy(b);
		}
		if (transform.position.y < -5.5f)
        {
            Destroy(gameObject);
            Camera.main.GetComponent<Game>().PixelOut();
		}
	}
		
	void OnCollisionEnter2D(Collision2D c)
    {
        if (c.gameObject.name == "Paddle")
        {
            // The sound plays only when the GlobalVars.sound flag is on.
            if (GlobalVars.sound) audio.Play();
            c.gameObject.GetComponent<InitColor>().OneBlink(positiveColor);
            Game g = Camera.main.GetComponent<Game>();
            g.AddScore();
            g.PixelOut();
            // The collider is removed so the fading pixel cannot hit the paddle again and score
            // twice.
            if (b != null) Destroy(b);
            gameObject.AddComponent<FadeScale>();
        }
    }
}
