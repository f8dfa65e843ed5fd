using UnityEngine;

public class Pixelize : MonoBehaviour {

	float aspect;
	
	float pix = 0.001f;
	float speed = 0.001f;
	
	// Use this for initialization
	void Start () {
		aspect = (float)Screen.height / Screen.width;
	}
	
	// Update is called once per frame
	void Update () {
		// The speed gain is per frame, not per second, so the pixelation accelerates.
		speed += 0.002f;
		pix += Time.deltaTime * speed;
		if (pix > 1) pix = 1;
		Vector4 size = renderer.material.GetVector("_CellSize");
		size.x = pix;
		// Dividing by aspect keeps the cells square on screen.
		size.y = pix/aspect;
		renderer.material.SetVector("_CellSize", size);
	}
}
