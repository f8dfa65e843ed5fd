/*
 * Plays background music. Song 0 is used for the menu, and other songs are drawn at random and
 * marked as played until no pick is found, which resets the flags. ChangeSong lowers the volume by
 * 0.02 per frame, swaps the clip, then raises it back to 1.
 */
using UnityEngine;
using System.Collections;

public class Player : MonoBehaviour {

	public AudioClip[] songs; 
	public bool[] played;
	
	// Use this for initialization
	void Start () {
		played = new bool[songs.Length];
		audio.clip = songs[0];
		StartCoroutine(ChangeSong(0));
	}
	
	void Stop()
	{
		audio.Stop();
	}
	
	void Next (bool menu) 
	{
		if (!GlobalVars.sound) return;

		bool picked = false;
		if (menu) {
			StartCoroutine(ChangeSong(0));
		}
		else {
			int num = Random.Range(1, songs.Length-1);
			if (!played[num]) {
				played[num] = true;
				picked = true;
				StartCoroutine(ChangeSong(num));
			}
			else {
				// When the random pick has already played, the first unplayed index is taken
				// instead; if there is none, the flags reset below.
				for (int i=1; i<songs.Length-1; i++) {
					if (!played[i]) {
						played[i] = true;
						picked = true;
						StartCoroutine(ChangeSong(i));
						break;
					}
				}
			}
			if (!picked) {
				played = new bool[songs.Length];
				num = Random.Range(1, songs.Length-1);
				played[num] = true;
				StartCoroutine(ChangeSong(num));
			}
		}
	}
	
	IEnumerator ChangeSong(int song)
	{
		while (audio.volume>0) {
			audio.volume -= 0.02f;
			yield return null;
		}
		audio.volume = 0;
		audio.clip = songs[song];
		audio.Play();
		while (audio.volume<1) {
			audio.volume += 0.02f;
			yield return null;
		}
		audio.volume = 1;
	}
}
