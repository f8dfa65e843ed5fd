// Stand-in for the Unity engine: objects, game objects, components and scripts, as far as the game calls them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		internal static int count;
		internal int id = ++count;
		internal bool dead, doomed;
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		internal virtual bool Dead { get { return dead; } }

		public static Object Instantiate(Object original) {
			// Only game objects can be cloned here, and a component throws InvalidCastException;
			// Unity instead clones the component's game object and returns the copied component.
			GameObject clone = ((GameObject)original).Clone();
			clone.name = original.name + "(Clone)";
			return clone;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject clone = (GameObject)Instantiate(original);
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}

		public static void Destroy(Object obj) {
			if (obj == null || obj.doomed) return;
			obj.doomed = true;
			Engine.doomed.Add(obj);
		}

		public static void DontDestroyOnLoad(Object target) {
			GameObject g = target as GameObject;
			// A component passed here is ignored, whereas Unity keeps that component's game
			// object.
			if (g != null) g.keep = true;
		}

		public static T FindObjectOfType<T>() where T : Object {
			return FindObjectsOfType<T>().FirstOrDefault();
		}

		public static T[] FindObjectsOfType<T>() where T : Object {
			return GameObject.Active().SelectMany(g => g.components.Prepend<Object>(g).OfType<T>()).ToArray();
		}

		public static bool operator ==(Object a, Object b) {
			return a ? ReferenceEquals(a, b) : !b;
		}

		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}

		public static implicit operator bool(Object o) {
			return !ReferenceEquals(o, null) && !o.Dead;
		}

		public override bool Equals(object o) {
			return ReferenceEquals(this, o);
		}

		public override int GetHashCode() {
			return id;
		}
	}

	public class GameObject : Object {
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool keep;
		public bool prefab;
		public string tag = "Untagged";
		public int layer;
		public bool activeSelf = true;

		public GameObject(string name) {
			this.name = name;
			Attach(new Transform());
			all.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }

		public bool activeInHierarchy {
			get { return activeSelf && !prefab && !dead && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Only sets the flag here; Unity also calls OnEnable or OnDisable on the object's scripts.
		/// </summary>
		public void SetActive(bool value) {
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component {
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type) {
			return Attach((Component)Activator.CreateInstance(type));
		}

		Component Attach(Component c) {
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour) Engine.pending.Add((MonoBehaviour)c);
			return c;
		}

		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>
		/// Includes inactive children, unlike Unity's default, which skips them.
		/// </summary>
		public T[] GetComponentsInChildren<T>() where T : Component {
			return components.OfType<T>().Concat(transform.children.SelectMany(t => t.gameObject.GetComponentsInChildren<T>())).ToArray();
		}

		/// <summary>
		/// A method name that no script has is silently ignored here, while Unity by default logs
		/// an error when no script receives the message.
		/// </summary>
		public void SendMessage(string methodName, object value = null) {
			Engine.Message(this, methodName, value);
		}

		public static GameObject Find(string name) {
			return Active().FirstOrDefault(g => g.name == name);
		}

		internal static GameObject[] Active() {
			return all.Where(g => g.activeInHierarchy).ToArray();
		}

		internal GameObject Clone() {
			GameObject g = new GameObject(name) { tag = tag, layer = layer, activeSelf = activeSelf };
			g.transform.Copy(transform);
			foreach (Component c in components.Skip(1)) g.Attach(c.Copy());
			foreach (Transform t in transform.children) t.gameObject.Clone().transform.Link(g.transform);
			return g;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		internal override bool Dead { get { return dead || gameObject.dead; } }

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}

		internal Component Copy() {
			Component c = (Component)MemberwiseClone();
			c.id = ++count;
			return c;
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;

		public void StartCoroutine(IEnumerator routine) {
			Engine.Run(this, routine, null);
		}

		public void StartCoroutine(string methodName, object value) {
			Engine.Run(this, (IEnumerator)Engine.Call(this, methodName, value), methodName);
		}

		public void StopCoroutine(string methodName) {
			foreach (Routine r in Engine.routines) if (ReferenceEquals(r.owner, this) && r.name == methodName) r.done = true;
		}
	}

	public class HideInInspector : Attribute {
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public class WaitForEndOfFrame {
	}
}
