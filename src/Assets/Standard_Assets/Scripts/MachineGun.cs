/*
 * Fires 40 bullets 0.2 s apart, each one unit ahead along the gun's up and with the gun's
 * rotation.
 */
using UnityEngine;
using System.Collections;

public class MachineGun : MonoBehaviour {
	
	public GameObject bullet;
	
	// Use this for initialization
	void Start () {
		StartCoroutine(Shoot());
	}
	
	IEnumerator Shoot()
	{
		int i = 40;
		while(i > 0)
		{
			Instantiate(bullet, transform.position + transform.up, transform.rotation);
			yield return new WaitForSeconds(0.2f);
			i--;
		}
	}
}
