// Stand-in for the Unity engine: meshes, materials, textures, sprites, screen texts and sounds, kept as data; nothing is drawn or heard.
using System.Linq;

namespace UnityEngine {
	public class Mesh {
		public Vector3[] vertices;
		public Color32[] colors32;
	}

	public class MeshFilter : Component {
		public Mesh sharedMesh;
		Mesh own;

		public Mesh mesh {
			get {
				// Only the vertices are copied here, so the returned mesh has no colors32, unlike
				// Unity, whose copy keeps all the shared mesh's data.
				if (own == null) own = new Mesh { vertices = (Vector3[])sharedMesh.vertices.Clone() };
				return own;
			}
		}
	}

	public class Texture2D {
		public int width, height;
		Color32[] pixels;

		public Texture2D(int width, int height) {
			this.width = width;
			this.height = height;
			pixels = new Color32[width * height];
		}

		public Color32[] GetPixels32() {
			return (Color32[])pixels.Clone();
		}

		public void SetPixels32(Color32[] colors) {
			pixels = (Color32[])colors.Clone();
		}
	}

	public class Material {
		public Texture2D mainTexture;
		System.Collections.Generic.Dictionary<string, Vector4> values = new System.Collections.Generic.Dictionary<string, Vector4>();

		public float GetFloat(string name) {
			return GetVector(name).x;
		}

		public void SetFloat(string name, float value) {
			values[name] = new Vector4(value, 0, 0, 0);
		}

		public Vector4 GetVector(string name) {
			return values.TryGetValue(name, out Vector4 v) ? v : new Vector4();
		}

		public void SetVector(string name, Vector4 vector) {
			values[name] = vector;
		}

		internal Material Copy() {
			return new Material { mainTexture = mainTexture, values = new System.Collections.Generic.Dictionary<string, Vector4>(values) };
		}
	}

	public class Renderer : Component {
		public Material[] sharedMaterials;
		Material[] own;

		public Material[] materials {
			get {
				if (own == null) own = sharedMaterials.Select(m => m.Copy()).ToArray();
				return own;
			}
		}

		public Material material { get { return materials[0]; } }
	}

	public class Sprite {
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class GUIText : Component {
		public string text = "";
		public Color color = Color.white;

		public bool HitTest(Vector3 screenPosition) {
			Vector3 p = transform.position;
			float x = p.x * Screen.width, y = p.y * Screen.height;
			// The hit box assumes 16 pixels per character and 32 pixels of height, unlike Unity,
			// which tests the text's rendered bounds.
			return x <= screenPosition.x && screenPosition.x <= x + text.Length * 16 && y - 32 <= screenPosition.y && screenPosition.y <= y;
		}
	}

	public class AudioClip {
	}

	public class AudioSource : Component {
		public AudioClip clip;
		public float volume = 1;
		public bool isPlaying { get; private set; }

		public void Play() {
			isPlaying = true;
		}

		public void Stop() {
			isPlaying = false;
		}

		/// <summary>
		/// Nothing plays here, unlike Unity, which plays the clip once.
		/// </summary>
		public void PlayOneShot(AudioClip clip) {
		}
	}
}
