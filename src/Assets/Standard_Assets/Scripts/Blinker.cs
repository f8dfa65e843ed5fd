/*
 * Pulses a GUIText and its shadow between their start colors and the to and toS targets, stepping
 * t by 0.025 per frame so each half-cycle takes 40 frames.
 */
using UnityEngine;

public class Blinker : MonoBehaviour {	
	float t = 0f;
	public GUIText shadow;
	public Color to;
	public Color toS;
	Color c;
	Color s;
	bool fadein = true;
	
	// Use this for initialization
	void Start () {
		c = this.guiText.color;
		s = shadow.color;
	}
	
	// Update is called once per frame
	void Update () {
		if(this.guiText == null)
			return;
		
		if(fadein)
		{
			t += 0.025f;
			if(t >= 1f)
				fadein = false;
		}
		else
		{
			t -= 0.025f;
			if(t <= 0f)
				fadein = true;
		}
		this.guiText.color = Color.Lerp (c, to, t);
		shadow.color = Color.Lerp (s, toS, t);
	}
}
