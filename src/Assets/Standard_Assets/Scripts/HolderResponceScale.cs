using UnityEngine;

public class HolderResponceScale : MonoBehaviour {

	public void Responce()
	{
		Vector3 scale1 = transform.localScale;
		scale1.x = scale1.y -= 0.01f;
		transform.localScale = scale1;
		
		if(scale1.x <= 0)
		{
			Camera.main.GetComponent<Game>().GameOver();
		}
	}
}
