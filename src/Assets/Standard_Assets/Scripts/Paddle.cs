/*
 * Moves the paddle toward the pointer along a fixed height, bending it while pressed. The first
 * press starts every Ball in the scene. Start sets editor to false, so input then comes from the
 * first touch and not from the mouse.
 */
using UnityEngine;

public class Paddle : MonoBehaviour {
	
	/// <summary>
	/// Smoothing target; Update eases the position toward it every frame, even with no input.
	/// </summary>
	private Vector3 to;
	private Bend bend;
	public float dumpVelocity = 0.05f;
	
	private bool editor = false;
	
	private float initY;
	
	/// <summary>
	/// Set on the first press so Go is called on the balls only once.
	/// </summary>
	private bool startGame = false;
	
	// Use this for initialization
	void Start () {
		to = transform.position;
		initY = transform.position.y;
		bend = GetComponent<Bend>();
		editor = false;
	}

	// Update is called once per frame
	void Update () {
		Vector3 vel = Vector3.zero;
		transform.position = Vector3.SmoothDamp(transform.position, to, ref vel, dumpVelocity);
		
		if (editor) {
			if (Input.GetMouseButton(0)){
				if (!startGame) {
					startGame = true;
					var balls = GameObject.FindObjectsOfType<Ball>();
					foreach (var ball in balls) {
						ball.Go();
					}
				}
				bend.bend = true;
				Vector3 vec = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				vec.z = 0;
				// The y is pinned to the start height and z to 0, so the paddle only slides
				// sideways.
				vec.y = initY;
				to = vec;
				// Tilts the paddle by the rotation between its position vector and the target
				// vector, both taken from the origin.
				transform.rotation = Quaternion.FromToRotation(transform.position, to);
			}
			else bend.bend = false;
		}
		else {
			if (Input.touchCount > 0) {
				Touch t = Input.GetTouch(0);
				if (!startGame) {
					startGame = true;
					var balls = GameObject.FindObjectsOfType<Ball>();
					foreach (var ball in balls) {
						ball.Go();
					}
				}
				bend.bend = true;
				Vector3 vec = Camera.main.ScreenToWorldPoint(t.position);
				vec.z = 0;
				vec.y = initY;
				to = vec;
				transform.rotation = Quaternion.FromToRotation(transform.position, to);
			}
			else bend.bend = false;
		}
	}
}
