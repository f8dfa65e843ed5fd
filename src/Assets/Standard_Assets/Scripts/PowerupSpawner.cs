/*
 * Spawns a random powerup prefab at this object's position every everySecs seconds, sized to
 * scale.
 */
using UnityEngine;
using System.Collections;

public class PowerupSpawner : MonoBehaviour {
	
	public int everySecs;
	public float scale;
	public GameObject[] powerups;
	
	// Use this for initialization
	void Start () {
		StartCoroutine (Spawner(everySecs));
	}
	
	IEnumerator Spawner (int spawnPeriod) {	
		while (true) 
		{
			yield return new WaitForSeconds(spawnPeriod);
			GameObject g;
			// With an empty array, Random.Range(0, 0) gives 0 and indexing throws, so that tick is
			// skipped and the loop waits again.
			try { g = powerups[Random.Range(0, powerups.Length)]; }
			catch (System.IndexOutOfRangeException) {
				continue;
			}
			GameObject pow = Instantiate(g, transform.position, Quaternion.identity) as GameObject;
			Vector3 ls = pow.transform.localScale;
			// Set replaces all three axes, so x and y become scale and z becomes 1.
			ls.Set (scale, scale, 1);
			pow.transform.localScale = ls;
		}
	}
}
