/*
 * Tints every mesh vertex with color. It can flash a color that returns to the base (OneBlink), or
 * fade to a color and hold it (FadeWithColor, undone by RestoreColor). Both animations share the
 * blinking flag, which blocks a new fade while either one runs.
 */
using UnityEngine;
using System.Collections;

public class InitColor : MonoBehaviour {
	
	public Color32 color;
	
	private Color32[] vertColors;
	private Mesh mesh;
	[HideInInspector]
	public bool blinking = false;
	
	
	// Use this for initialization
	void Start () {
		mesh = GetComponent<MeshFilter>().mesh;
		Vector3[] vertices = mesh.vertices;
		vertColors = new Color32[vertices.Length];
		
		for(int i = 0; i < vertices.Length; i++)
		{
			vertColors[i] = color;
		}
		mesh.colors32 = vertColors;
	}
	
	/// <summary>
	/// Needs Start to have run first, since it reuses vertColors and mesh.
	/// </summary>
	public void SetColors (Color32 color) {
		this.color = color;
		for(int i = 0; i < vertColors.Length; i++)
		{
			vertColors[i] = color;
		}
		mesh.colors32 = vertColors;
	}
	
	public void OneBlink (Color32 c)
	{
		// A new blink restarts from the flash color instead of running a second blink coroutine
		// alongside.
		if(blinking)
			StopCoroutine("Blink");
		blinking = true;
		StartCoroutine ("Blink", c);
	}
	
	public void FadeWithColor (Color32 c)
	{
		if(blinking)
			return;
		blinking = true;
		StartCoroutine ("Fade", c);
	}
	
	public void RestoreColor ()
	{
		if(blinking)
			StopCoroutine("Fade");
		blinking = false;
		for(int i = 0; i < vertColors.Length; i++)
		{
			vertColors[i] = color;
		}
		mesh.colors32 = vertColors;
	}
	
	/// <summary>
	/// Steps t by 0.01 per frame, about 100 frames, and ends holding c rather than the base color.
	/// </summary>
	IEnumerator Fade (Color32 c)
	{
		float t = 0;
		while (t < 1f)
		{
			t += 0.01f;
			
			Color32 set = Color32.Lerp (color, c, t);
			
			for(int i = 0; i < vertColors.Length; i++)
			{
				vertColors[i] = set;
			}
			mesh.colors32 = vertColors;
			yield return null;
		}
		
		for(int i = 0; i < vertColors.Length; i++)
		{
			vertColors[i] = c;
		}
		mesh.colors32 = vertColors;
		blinking = false;
	}
	
	/// <summary>
	/// Steps t by 0.02 per frame, about 50 frames, and ends on the base color.
	/// </summary>
	IEnumerator Blink(Color32 c)
	{
		float t = 0;
		while(t < 1f)
		{
			t += 0.02f;
			
			Color32 set = Color32.Lerp (c, color, t);
			
			for(int i = 0; i < vertColors.Length; i++)
			{
				vertColors[i] = set;
			}
			
			mesh.colors32 = vertColors;
			
			yield return null;
		}
		
		for(int i = 0; i < vertColors.Length; i++)
		{
			vertColors[i] = color;
		}
		
		mesh.colors32 = vertColors;
		blinking = false;
	}
}
