/*
 * Makes a falling powerup pulse between its sprite colour and the colour to, and applies its
 * effect when it hits the Paddle. The object name picks the effect, and the powerup field supplies
 * the prefab that the effect spawns or installs. The slow, fast and tiny effects flash the paddle
 * with Pixel.negativeColor, and the others with positiveColor. Any paddle hit then removes the
 * collider and adds FadeScale, so a powerup acts only once.
 */
using UnityEngine;

public class Powerup : MonoBehaviour {

	public GameObject powerup;
	public Color to;
	private float t;
	private SpriteRenderer s;
	private Color c;
	private bool fadein = true;

	// Use this for initialization
	void Start () {
		s = GetComponent<SpriteRenderer>();
		c = s.color;
	}
	
	// Update is called once per frame
	void Update () {
		if (fadein) {
			// t changes by 0.025 per frame, so one full pulse takes 80 frames whatever the frame
			// time.
			t+=0.025f;
			if (t >= 1) fadein = false;
		}
		else {
			t-=0.025f;
			if (t <= 0) fadein = true;
		}
		s.color = Color.Lerp(c, to, t);
	
		// Powerups that fall below y = -5.5 are destroyed.
		if (transform.position.y < -5.5f) Destroy(gameObject);
	}
	
	void OnCollisionEnter2D(Collision2D c)
    {
        if (c.gameObject.name == "Paddle")
        {
            if (GlobalVars.sound) audio.Play();
            // Names include the (Clone) suffix that Instantiate adds, so only spawned copies
            // match.
            if (name == "PowerupBall(Clone)")
            {
                c.gameObject.GetComponent<InitColor>().OneBlink(Pixel.positiveColor);
                GameObject go = Instantiate(powerup, transform.position, Quaternion.identity) as GameObject;
                // Spawns an extra Ball where the powerup was caught and launches it.
                go.GetComponent<Ball>().Go();
            }
            else if (name == "PowerupScore(Clone)")
            {
                c.gameObject.GetComponent<InitColor>().OneBlink(Pixel.positiveColor);
                Instantiate(powerup);
                // 2 << 7 adds 256 points.
                Camera.main.GetComponent<Game>().AddScore(2 << 7);
            }
            else if (name == "PowerupShotgun(Clone)")
            {
                c.gameObject.GetComponent<InitColor>().OneBlink(Pixel.positiveColor);
                for (int i = 0; i < 10; ++i)
                {
                    GameObject go = Instantiate(powerup, transform.position, Quaternion.identity) as GameObject;
                    // The ten copies fan out from -50 to +40 degrees in steps of 10 degrees.
                    go.transform.Rotate(0, 0, i * 10 - 50);
                }
            }
            else if (name == "PowerupMachinegun(Clone)")
            {
                c.gameObject.GetComponent<InitColor>().OneBlink(Pixel.positiveColor);
                // Each hit adds another MachineGun component to the paddle.
                MachineGun mg = c.gameObject.AddComponent<MachineGun>();
                mg.bullet = powerup;
            }
            else if (name == "PowerupPaddle(Clone)")
            {
                c.gameObject.GetComponent<InitColor>().OneBlink(Pixel.positiveColor);
                // The first paddle powerup adds two clones, 1.5 units to either side. While clones
                // exist, the powerup instead doubles every ball's castRange, as the quad powerup
                // does.
                if (GameObject.Find("PaddleClone(Clone)") == null)
                {
                    GameObject go = Instantiate(powerup, c.gameObject.transform.position, Quaternion.identity) as GameObject;
                    go.GetComponent<PaddleClone>().paddle = c.gameObject.transform;
                    go.GetComponent<PaddleClone>().range = 1.5f;
                    go = Instantiate(powerup, c.gameObject.transform.position, Quaternion.identity) as GameObject;
                    go.GetComponent<PaddleClone>().paddle = c.gameObject.transform;
                    go.GetComponent<PaddleClone>().range = -1.5f;
                }
                else
                {
                    Ball[] bs = GameObject.FindObjectsOfType<Ball>();
                    foreach (Ball b in bs)
                    {
                        b.castRange *= 2;
                        b.gameObject.GetComponent<InitColor>().SetColors(Color.yellow);
                    }
                }
            }
            else if (name == "PowerupQuad(Clone)")
            {
                c.gameObject.GetComponent<InitColor>().OneBlink(Pixel.positiveColor);
                Ball[] bs = GameObject.FindObjectsOfType<Ball>();
                foreach (Ball b in bs)
                {
                    b.castRange *= 2;
                    b.gameObject.GetComponent<InitColor>().SetColors(Color.yellow);
                }
            }
            else if (name == "PowerupSlow(Clone)")
            {
                c.gameObject.GetComponent<InitColor>().OneBlink(Pixel.negativeColor);
                c.gameObject.AddComponent<PowerupSlow>();
            }
            else if (name == "PowerupFast(Clone)")
            {
                c.gameObject.GetComponent<InitColor>().OneBlink(Pixel.negativeColor);
                Ball[] bs = GameObject.FindObjectsOfType<Ball>();
                // Each hit raises every ball's speed by one.
                foreach (Ball b in bs) b.speed++;
            }
            else if (name == "PowerupTiny(Clone)")
            {
                c.gameObject.GetComponent<InitColor>().OneBlink(Pixel.negativeColor);
                c.gameObject.AddComponent<PowerupTiny>();
            }
            // Removing the collider stops further contacts while the powerup fades.
            Destroy(GetComponent<BoxCollider2D>());
            gameObject.AddComponent<FadeScale>();
        }
    }
}
