using UnityEngine;

public class SlowDown : MonoBehaviour {

	public float speed = 0.01f;
	
	// Update is called once per frame
	void Update () {
		// Moves down in local space at speed units per second.
		transform.Translate(0,-Time.deltaTime*speed,0);
	}
}
