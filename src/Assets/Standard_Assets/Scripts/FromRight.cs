using UnityEngine;

public class FromRight : MonoBehaviour {
	
	private float sx;
	
	// Use this for initialization
	void Start () {
		sx = transform.position.x;
		// Starts 8 units right and slides back 0.2 per frame, about 40 frames. It then snaps to
		// the start and removes itself.
		transform.Translate(8f, 0, 0);
	}
	
	// Update is called once per frame
	void Update () {
		if(transform.position.x > sx+0.2f)
			transform.Translate(-0.2f, 0, 0);
		else
		{
			Vector3 t = transform.position;
			t.x = sx;
			transform.position = t;
			Destroy(this);
		}
	}
}
