/*
 * Drives one ball: Go launches it from the paddle with the game's forceBall impulse along its own
 * up and adds one to Game.balls, and Update holds its speed and reports it lost below y -5.5.
 * Hitting a Pixel frees every still-fixed pixel within castRange and sends Responce to any object
 * named Holder. Hitting anything named Border... spawns the effect prefab, set to scale on x for
 * BorderUp and on y otherwise.
 */
using UnityEngine;

public class Ball : MonoBehaviour {
	
	public float speed = 4;
	public float castRange = 0.3f;
	public GameObject effect;
	
	public void Go () {
		Game game = Camera.main.GetComponent<Game>();
		if (game.unparentBall) transform.parent = null;
		rigidbody2D.isKinematic = false;
		rigidbody2D.AddRelativeForce(Vector2.up * game.forceBall, ForceMode2D.Impulse);
		game.balls++;
	}
	
	void Update () {
		// Renormalizing every frame cancels the speed changes from gravity and bounces, so only
		// direction survives; a zero velocity stays zero, so a ball waiting on the paddle stays
		// still.
		rigidbody2D.velocity = rigidbody2D.velocity.normalized * speed;
		if (transform.position.y < -5.5f) {
			Camera.main.GetComponent<Game>().BallOut();
			Destroy(gameObject);
		}
	}
	
	void OnCollisionEnter2D (Collision2D c) {
		if (GlobalVars.sound) audio.Play();
		if (c.gameObject.tag == "Pixel") {
			foreach (Pixel p in FindObjectsOfType<Pixel>()) {
				// A pixel that already has a Rigidbody2D was freed earlier and is skipped, so no
				// pixel gets a second body.
				if (p.rigidbody2D == null && Vector2.Distance(p.transform.position, transform.position) <= castRange) {
					p.transform.parent = null;
					p.gameObject.AddComponent<Rigidbody2D>();
				}
			}
			GameObject holder = GameObject.Find("Holder");
			if (holder != null) holder.SendMessage("Responce");
		}
		else if (c.gameObject.name.StartsWith("Border")) {
			GameObject hit = Instantiate(effect, transform.position, Quaternion.identity) as GameObject;
			hit.GetComponent<CollisionScaleEffect>().scaleX = c.gameObject.name == "BorderUp";
			hit.GetComponent<CollisionScaleEffect>().scaleY = c.gameObject.name != "BorderUp";
		}
	}
}
