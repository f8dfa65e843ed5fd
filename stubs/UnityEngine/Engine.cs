// Stand-in for the Unity engine: the frame loop that a host drives, with time, screen, input, scenes and saved preferences.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public static List<Action> scenes = new List<Action>();
		public static bool quit;
		internal static List<MonoBehaviour> pending = new List<MonoBehaviour>();
		internal static List<Object> doomed = new List<Object>();
		internal static List<Routine> routines = new List<Routine>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static int frame;

		public static void Reset() {
			foreach (GameObject g in GameObject.all.ToArray()) Kill(g);
			scenes.Clear();
			doomed.Clear();
			Application.next = -1;
			quit = false;
			frame = 0;
			Time.time = 0;
		}

		public static void Frame() {
			Time.time = ++frame * Time.deltaTime;
			StartAll();
			Physics2D.Step();
			foreach (MonoBehaviour m in GameObject.Active().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray()) {
				if (m.started && !m.doomed) Safe(() => Call(m, "Update"));
			}
			Resume(false);
			Resume(true);
			foreach (Object o in doomed.ToArray()) Kill(o);
			doomed.Clear();
			if (Application.next >= 0) Load();
		}

		static void StartAll() {
			for (int i = 0; i < pending.Count; ) {
				MonoBehaviour m = pending[i];
				if (m && !m.doomed && !m.gameObject.activeInHierarchy) {
					i++;
					continue;
				}
				pending.RemoveAt(i);
				if (!m || m.doomed) continue;
				m.started = true;
				Safe(() => Call(m, "Start"));
			}
		}

		static void Load() {
			foreach (GameObject g in GameObject.all.ToArray()) if (!g.keep && !g.prefab && g.transform.parent is null) Kill(g);
			Application.loadedLevel = Application.next;
			Application.next = -1;
			scenes[Application.loadedLevel]();
		}

		static void Kill(Object o) {
			o.dead = true;
			if (o is GameObject g) {
				foreach (Transform t in g.transform.children.ToArray()) Kill(t.gameObject);
				g.transform.Unlink();
				GameObject.all.Remove(g);
			}
			else ((Component)o).gameObject.components.Remove((Component)o);
		}

		internal static object Call(MonoBehaviour m, string name, object arg = null) {
			(Type, string) key = (m.GetType(), name);
			if (!methods.TryGetValue(key, out MethodInfo method)) {
				methods[key] = method = key.Item1.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			}
			if (method == null) return null;
			return method.Invoke(m, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { arg }, null);
		}

		internal static void Message(GameObject g, string name, object arg) {
			foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>().ToArray()) Safe(() => Call(m, name, arg));
		}

		static void Safe(Action action) {
			try {
				action();
			}
			catch (Exception e) {
				Console.Error.WriteLine(e);
			}
		}

		internal static void Run(MonoBehaviour owner, IEnumerator e, string name) {
			Routine r = new Routine { owner = owner, e = e, name = name };
			routines.Add(r);
			Advance(r);
		}

		static void Advance(Routine r) {
			Safe(() => r.done = !r.e.MoveNext());
			WaitForSeconds wait = r.e.Current as WaitForSeconds;
			r.frame = frame;
			r.until = wait == null ? 0 : Time.time + wait.seconds;
			r.end = r.e.Current is WaitForEndOfFrame;
		}

		static void Resume(bool end) {
			foreach (Routine r in routines.ToArray()) {
				if (!r.owner) r.done = true;
				bool due = r.end ? end : !end && r.frame < frame && Time.time >= r.until - 1e-4f;
				if (!r.done && due) Advance(r);
			}
			routines.RemoveAll(r => r.done);
		}
	}

	class Routine {
		public MonoBehaviour owner;
		public IEnumerator e;
		public string name;
		public int frame;
		public float until;
		public bool end, done;
	}

	public static class Time {
		/// <summary>
		/// Fixed at a sixtieth of a second here, so Time.time is just the frame count over 60; in
		/// Unity both follow real frame timing.
		/// </summary>
		public static float deltaTime = 1f / 60;
		public static float time;
	}

	public static class Screen {
		/// <summary>
		/// Set by the host here; in Unity these are read-only and come from the display.
		/// </summary>
		public static int width, height;
	}

	public enum KeyCode { Escape }

	public struct Touch {
		public Vector2 position;
	}

	public static class Input {
		public static Vector3 mousePosition;
		public static int touchCount;
		static bool press, escape;

		public static void Set(Vector2? touch, bool newPress, bool escapeKey) {
			touchCount = touch.HasValue ? 1 : 0;
			if (touch.HasValue) mousePosition = touch.Value;
			press = newPress;
			escape = escapeKey;
		}

		/// <summary>
		/// Ignores the key and returns the host's escape flag, unlike Unity, which checks the key
		/// asked for.
		/// </summary>
		public static bool GetKeyDown(KeyCode key) {
			return escape;
		}

		public static bool GetMouseButton(int button) {
			return touchCount > 0;
		}

		public static bool GetMouseButtonDown(int button) {
			return press;
		}

		/// <summary>
		/// Ignores the index and gives the current press position, unlike Unity, which returns the
		/// touch at that index.
		/// </summary>
		public static Touch GetTouch(int index) {
			return new Touch { position = mousePosition };
		}
	}

	public static class Application {
		public static int loadedLevel;
		internal static int next = -1;

		public static int levelCount { get { return Engine.scenes.Count; } }

		public static void LoadLevel(int index) {
			next = index;
		}

		public static void Quit() {
			Engine.quit = true;
		}
	}

	public static class PlayerPrefs {
		static string path = "playerprefs.txt";
		static Dictionary<string, int> values;

		public static string file { get { return path; } set { path = value; values = null; } }

		static Dictionary<string, int> Values() {
			if (values == null) {
				values = new Dictionary<string, int>();
				if (File.Exists(path)) foreach (string[] kv in File.ReadAllLines(path).Select(l => l.Split(' '))) values[kv[0]] = int.Parse(kv[1]);
			}
			return values;
		}

		public static int GetInt(string key, int defaultValue) {
			return Values().TryGetValue(key, out int value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value) {
			Values()[key] = value;
		}

		/// <summary>
		/// Only this call writes the file here; Unity also writes preferences on quit.
		/// </summary>
		public static void Save() {
			File.WriteAllLines(path, Values().Select(kv => kv.Key + " " + kv.Value));
		}
	}
}
