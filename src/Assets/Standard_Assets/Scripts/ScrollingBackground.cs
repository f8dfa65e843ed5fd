/*
 * Animates a scrolling shader background. Start sets _Aspect from the screen shape, and Update
 * advances _Pos by speed each second. InitBG picks a new random speed and pattern values;
 * StartFade then blends both colours and the three _Fmod values from their current material values
 * toward these targets.
 */
using UnityEngine;
using System.Collections;

public class ScrollingBackground : MonoBehaviour {

	float a;
	float speed = 0.15f;
	
    private Color now1;
    private Color now2;
    Color c1;
    Color c2;
    private float f1;
    private float f2;
    private float f3;
    private float newf1;
    private float newf2;
    private float newf3;
	
	// Use this for initialization
	void Start () {
		renderer.material.SetFloat("_Aspect", (float)Screen.height / Screen.width);
	}
	
	// Update is called once per frame
	void Update () {
		a += Time.deltaTime * speed;
		renderer.material.SetFloat("_Pos", a);
	}
	
	public void InitBG(Color color1) {
        speed = Random.Range(0.25f, 0.5f);
        now1 = renderer.material.GetVector("_Color1");
        now2 = renderer.material.GetVector("_Color2");
        f1 = renderer.material.GetFloat("_Fmod1");
        f2 = renderer.material.GetFloat("_Fmod2");
        f3 = renderer.material.GetFloat("_Fmod3");
        newf1 = Random.Range(10f, 30f);
        newf2 = Random.Range(0.5f, 4);
        // newf3 falls between a quarter of newf2 and newf2 / 1.1; for example, newf2 = 2 gives a
        // value from 0.5 to about 1.82.
        newf3 = Random.Range(newf2 / 4, newf2 / 1.1f);
        c1 = color1;
        // The second colour is the first one darkened 2.5 percent toward black.
        c2 = Color.Lerp(color1, Color.black, 0.025f);
        StartCoroutine(StartFade());
	}
    
    IEnumerator StartFade() {
		float time = 0;
		while (time<1) {
			// time rises by 0.033 each frame, so the blend lasts 31 frames whatever the frame
			// rate.
			time += 0.033f;
			Color set1 = Color.Lerp(now1, c1, time);
			Color set2 = Color.Lerp(now2, c2, time);
			
			renderer.material.SetVector("_Color1", set1);
			renderer.material.SetVector("_Color2", set2);
            renderer.material.SetFloat("_Fmod1", Mathf.Lerp(f1, newf1, time));
            renderer.material.SetFloat("_Fmod2", Mathf.Lerp(f2, newf2, time));
            renderer.material.SetFloat("_Fmod3", Mathf.Lerp(f3, newf3, time));
			yield return null;
		}
		renderer.material.SetVector("_Color1", c1);
		renderer.material.SetVector("_Color2", c2);
	}
}
