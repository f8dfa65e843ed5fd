using UnityEngine;

public class MoveWithParent : MonoBehaviour {
	
	public Transform paddle;
	
	// Update is called once per frame
	void Update () {
		Vector3 pos = paddle.position;
		pos.y = 0;
		transform.position = pos;
	}
}
