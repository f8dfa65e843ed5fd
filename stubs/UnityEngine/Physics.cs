// Stand-in for the Unity engine: a plain 2D physics of world-aligned boxes, and the camera that maps the screen onto the world.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public enum ForceMode2D { Force, Impulse }

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public bool isKinematic;
		public float gravityScale = 1;

		public void AddRelativeForce(Vector2 force, ForceMode2D mode) {
			Vector2 f = transform.rotation * force;
			velocity += mode == ForceMode2D.Impulse ? f : f * Time.deltaTime;
		}
	}

	public abstract class Collider2D : Component {
		internal Vector2 min, max;

		internal abstract Vector2[] Shape();

		/// <summary>
		/// Ignores rotation, so every collider becomes an axis-aligned box around its shape, unlike
		/// Unity, which rotates colliders with their objects.
		/// </summary>
		internal void Box() {
			Vector2 pos = transform.position, scale = transform.lossyScale;
			Vector2[] s = Shape().Select(v => pos + new Vector2(v.x * scale.x, v.y * scale.y)).ToArray();
			min = new Vector2(s.Min(v => v.x), s.Min(v => v.y));
			max = new Vector2(s.Max(v => v.x), s.Max(v => v.y));
		}

		internal bool Touches(Collider2D c) {
			return min.x < c.max.x && c.min.x < max.x && min.y < c.max.y && c.min.y < max.y;
		}
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2(1, 1);

		internal override Vector2[] Shape() {
			return new[] { size * -0.5f, size * 0.5f };
		}
	}

	public class PolygonCollider2D : Collider2D {
		public Vector2[] points;

		internal override Vector2[] Shape() {
			return points;
		}
	}

	public class Collision2D {
		public GameObject gameObject;
	}

	public struct Ray {
		public Vector3 origin;
	}

	public struct RaycastHit2D {
		public Collider2D collider;
	}

	public static class Physics2D {
		static HashSet<(int, int)> ignored = new HashSet<(int, int)>();
		static HashSet<(int, int)> touching = new HashSet<(int, int)>();

		public static void IgnoreLayerCollision(int layer1, int layer2) {
			ignored.Add((Math.Min(layer1, layer2), Math.Max(layer1, layer2)));
		}

		public static RaycastHit2D GetRayIntersection(Ray ray) {
			Collider2D[] cols = Object.FindObjectsOfType<Collider2D>();
			foreach (Collider2D c in cols) c.Box();
			// Returns the first collider in object order that contains the point, not the nearest
			// one along the ray as Unity does.
			return new RaycastHit2D { collider = cols.FirstOrDefault(c => c.min.x <= ray.origin.x && ray.origin.x <= c.max.x && c.min.y <= ray.origin.y && ray.origin.y <= c.max.y) };
		}

		internal static void Step() {
			Collider2D[] cols = Object.FindObjectsOfType<Collider2D>();
			Rigidbody2D[] bodies = Object.FindObjectsOfType<Rigidbody2D>().Where(Moving).ToArray();
			float fastest = bodies.Select(b => b.velocity.magnitude + 10 * Time.deltaTime).DefaultIfEmpty().Max();
			int steps = Math.Min(100, 1 + (int)(fastest * Time.deltaTime / 0.02f));
			float h = Time.deltaTime / steps;
			for (int s = 0; s < steps; s++) {
				foreach (Rigidbody2D b in bodies) {
					b.velocity += new Vector2(0, -9.81f * b.gravityScale * h);
					b.transform.position += (Vector3)(b.velocity * h);
				}
				foreach (Collider2D c in cols) c.Box();
				HashSet<(int, int)> now = new HashSet<(int, int)>();
				foreach (Rigidbody2D b in bodies) {
					Collider2D a = b.GetComponent<Collider2D>();
					if (a) foreach (Collider2D c in cols) Contact(b, a, c, now);
				}
				touching = now;
			}
		}

		static bool Moving(Rigidbody2D b) {
			return b && !b.isKinematic;
		}

		static void Contact(Rigidbody2D b, Collider2D a, Collider2D c, HashSet<(int, int)> now) {
			GameObject ga = a.gameObject, gc = c.gameObject;
			if (ga == gc || !c || ignored.Contains((Math.Min(ga.layer, gc.layer), Math.Max(ga.layer, gc.layer))) || !a.Touches(c)) return;
			// Only static or kinematic colliders push a body out; two moving bodies pass through
			// each other here, while Unity separates them.
			if (!Moving(c.rigidbody2D)) PushOut(b, a, c);
			(int, int) pair = (Math.Min(a.id, c.id), Math.Max(a.id, c.id));
			if (now.Add(pair) && !touching.Contains(pair)) {
				Engine.Message(ga, "OnCollisionEnter2D", new Collision2D { gameObject = gc });
				Engine.Message(gc, "OnCollisionEnter2D", new Collision2D { gameObject = ga });
			}
		}

		static void PushOut(Rigidbody2D b, Collider2D a, Collider2D c) {
			float dx = Math.Min(a.max.x, c.max.x) - Math.Max(a.min.x, c.min.x);
			float dy = Math.Min(a.max.y, c.max.y) - Math.Max(a.min.y, c.min.y);
			Vector3 pos = b.transform.position;
			Vector2 v = b.velocity;
			if (dx < dy) {
				float dir = a.min.x + a.max.x < c.min.x + c.max.x ? -1 : 1;
				pos.x += dir * dx;
				// The body bounces back at full speed on that axis, unlike Unity, whose default
				// material has no bounce.
				v.x = dir * Math.Abs(v.x);
			}
			else {
				float dir = a.min.y + a.max.y < c.min.y + c.max.y ? -1 : 1;
				pos.y += dir * dy;
				v.y = dir * Math.Abs(v.y);
			}
			b.transform.position = pos;
			b.velocity = v;
			a.Box();
		}
	}

	public class Camera : Component {
		public float orthographicSize = 5;

		public static Camera main { get { return Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.gameObject.tag == "MainCamera"); } }

		public Vector3 ScreenToWorldPoint(Vector3 position) {
			float unit = orthographicSize * 2 / Screen.height;
			Vector3 c = transform.position;
			return new Vector3(c.x + (position.x - Screen.width / 2f) * unit, c.y + (position.y - Screen.height / 2f) * unit, c.z + position.z);
		}

		public Ray ScreenPointToRay(Vector3 position) {
			return new Ray { origin = ScreenToWorldPoint(position) };
		}
	}
}
