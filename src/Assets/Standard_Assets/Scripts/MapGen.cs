/*
 * Builds a level from a sprite at start: every pixel with nonzero alpha becomes a scaled clone of
 * the pixel prefab, with the image's bottom row at addY and its middle column at addX. If an
 * object named Holder exists, the clones are parented under it, and the holder gets an entrance
 * effect chosen by the pixel count. The count goes to the Game component. Border and ramp prefabs
 * are then placed at the screen edges, and the scene's ScrollingBackground is recolored.
 */
using UnityEngine;

public class MapGen : MonoBehaviour {
	
	public Texture2D sprite;
	public Color bgColor1;
	
	public GameObject pixel;
	public GameObject border;
	public GameObject ramp;
	private Transform holder;
	
	public float addX;
	public float addY;
	
	public float scale = 0.05f;
	
	// Use this for initialization
	void Start () {
		Color32[] pixels = sprite.GetPixels32();
		int width = sprite.width;
		// Integer division happens before scaling, so a width of 33 gives 16 * 0.05 = 0.8 and not
		// 0.825.
		float halfWidth = sprite.width / 2 * scale;
		
		Vector3 localScale = new Vector3(scale, scale, 1);
		
		GameObject tmp = GameObject.Find("Holder");
		if (tmp != null) holder = tmp.transform;
		// Only a holder that carries HolderResonceRotate is shifted by addX and halfWidth + addY,
		// and this happens before any pixel is spawned.
		if (holder != null && holder.GetComponent<HolderResonceRotate>()!=null)
			holder.transform.Translate(addX, halfWidth + addY, 0);
		
		int pixelsLeft = 0;
		for (int i = 0; i < pixels.Length; i++)
		{
            if (pixels[i].a > 0)
            {
                // Index i maps to column i % width and row i / width. For example, width 32 and i
                // = 70 give column 6, row 2, so with scale 0.05 and halfWidth 0.8 the pixel sits
                // at x = 0.3 - 0.8 + addX, y = 0.1 + addY.
                GameObject pix = Instantiate(pixel, new Vector3(i % width * scale - halfWidth + addX, i / width * scale + addY, 0), Quaternion.identity) as GameObject;
                pix.transform.localScale = localScale;
                pix.GetComponent<InitColor>().color = pixels[i];
                if (holder != null)
                {
                    pix.transform.parent = holder;
                    // Parented pixels lose their own StartScaler, and the holder gets one effect
                    // for the whole group below.
                    Destroy(pix.GetComponent<StartScaler>());
                }
                pixelsLeft++;
            }
		}
		
		if (holder != null) {
			// Under 128 pixels the holder scales in, from 128 to 383 it gets FromRight, and at 384
			// or more it gets no entrance component.
			if (pixelsLeft < 128) holder.gameObject.AddComponent<StartScaler>();
			else if (pixelsLeft < 128*3) holder.gameObject.AddComponent<FromRight>();
		}
		
		// The Game component on this same object receives the total, so the loop must finish
		// counting first.
		GetComponent<Game>().pixelsLeft = pixelsLeft;

		// Instantiate borders
		float borderWidth = Screen.height/10f;
		// Borders are one tenth of the screen height thick, and each is centered half that
		// thickness outside its edge, at depth 10 from the camera.
		GameObject obj = Instantiate(border,
                                         camera.ScreenToWorldPoint(new Vector3(-borderWidth/2, Screen.height / 2, 10)),
		               	                 Quaternion.identity) as GameObject;
		obj.name = "BorderLeft";
		Vector3 tmpScale = obj.transform.localScale;
		// Stretches the side border over the full height in border-width units: 800 px tall gives
		// a width of 80 px and a y scale of 10. The right border reuses this scale.
		tmpScale.y = Screen.height/borderWidth;
		obj.transform.localScale = tmpScale;
		
		obj = Instantiate(border,
                          camera.ScreenToWorldPoint(new Vector3(Screen.width + borderWidth/2, Screen.height/2, 10)),
		                  Quaternion.identity) as GameObject;
		obj.name = "BorderRight";
		obj.transform.localScale = tmpScale;
		
		obj = Instantiate(border,
                          camera.ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height + borderWidth/2, 10)),
		                  Quaternion.identity) as GameObject;
		obj.name = "BorderUp";
		// The top border reads its own prefab scale again, so only x is stretched, by screen width
		// over border width.
		tmpScale = obj.transform.localScale;
		tmpScale.x = Screen.width / borderWidth;
		
		obj.transform.localScale = tmpScale;

        // One ramp goes at each top corner of the screen.
        Instantiate(ramp,
                    camera.ScreenToWorldPoint(new Vector3(0,
	                                                      Screen.height,
	                                                      0)), 
	                                                      Quaternion.identity);
        Instantiate(ramp,
                    camera.ScreenToWorldPoint(new Vector3(Screen.width,
                                                          Screen.height,
                                                          0)), 
                                                          Quaternion.identity);
        // A ScrollingBackground must already exist, such as the Background that Menu keeps across
        // level loads.
        GameObject.FindObjectOfType<ScrollingBackground>().InitBG(bgColor1);
	}
}
