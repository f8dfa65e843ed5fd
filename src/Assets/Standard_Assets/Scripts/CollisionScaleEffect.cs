/*
 * Plays a sound and paints the mesh white. Each frame it stretches the mesh along the chosen axes
 * and lowers vertex alpha by 8 (255, 247, ...); on the 31st frame alpha reaches 7 and the object
 * is destroyed.
 */
using UnityEngine;

public class CollisionScaleEffect : MonoBehaviour {
	
	public bool scaleX;
	public bool scaleY;
	
	private Color32[] vertColors;
	private Mesh mesh;
	private byte a = 255;
	
	void Start () {
		if(GlobalVars.sound)
			audio.Play();
		Color32 color = Color.white;
		mesh = GetComponent<MeshFilter>().mesh;
		vertColors = new Color32[mesh.vertices.Length];
		
		for(int i = 0; i < vertColors.Length; i++)
		{
			vertColors[i] = color;
		}
		mesh.colors32 = vertColors;
	}
	
	void Update () {
		Vector3 scale = transform.localScale;
		
		if(scaleY) scale.y += Time.deltaTime*5;
		if(scaleX) scale.x += Time.deltaTime*5;
		
		transform.localScale = scale;
		
		a-=8;
		if(a <= 8)
		{
			Destroy(gameObject);
			return;
		}
		
		for(int i = 0; i < vertColors.Length; i++)
		{
			vertColors[i].a = a;
		}
		mesh.colors32 = vertColors;
	}
}
