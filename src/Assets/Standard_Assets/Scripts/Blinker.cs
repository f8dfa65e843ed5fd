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
		Color t1 = Color.Lerp (c, to, t);
		Color t2 = Color.Lerp (s, toS, t);
		this.guiText.color = t1;
		shadow.color = t2;
	}
}
