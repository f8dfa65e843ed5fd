// Example host, the engine's part: loads the menu and the levels, runs frames, takes typed touches and shows the screen as text.
using System;
using System.Globalization;
using System.Text;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Host {
	/// <summary>
	/// Scene 0 is the menu that Scenes.Register adds first. LoadLevel only records it, so the Frame
	/// call is what builds the menu at the end of that frame, and its scripts start on the next
	/// frame.
	/// </summary>
	public static void Start(string[] levelFiles) {
		Engine.Reset();
		Screen.width = 480;
		Screen.height = 800;
		Scenes.Register(levelFiles);
		Application.LoadLevel(0);
		Engine.Frame();
	}

	public static string Do(string line) {
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (w[0]) {
		case "touch":
			Vector2 at = new Vector2(float.Parse(w[1], CultureInfo.InvariantCulture), float.Parse(w[2], CultureInfo.InvariantCulture));
			// A count after the coordinates holds the touch for that many frames; only the first
			// of them counts as a new press, since Frames passes i == 0.
			Frames(w.Length > 3 ? int.Parse(w[3]) : 1, at, false);
			return "";
		case "wait":
			Frames(int.Parse(w[1]), null, false);
			return "";
		case "escape":
			Frames(1, null, true);
			return "";
		case "show":
			return Show();
		default:
			throw new FormatException();
		}
	}

	static void Frames(int count, Vector2? touch, bool escape) {
		for (int i = 0; i < count && !Engine.quit; i++) {
			Input.Set(touch, touch.HasValue && i == 0, escape);
			Engine.Frame();
		}
	}

	static string Show() {
		StringBuilder s = new StringBuilder("scene " + Application.loadedLevel + "\n");
		Camera camera = Camera.main;
		// Pixels per world unit: the screen height spans 2 * orthographicSize world units, so with
		// the default size 5 this is 800 / 10 = 80.
		float unit = Screen.height / (2 * camera.orthographicSize);
		foreach (GameObject g in Object.FindObjectsOfType<GameObject>()) {
			Vector3 p = g.transform.position, c = camera.transform.position;
			// GUIText positions are fractions of the screen, so (0.05, 0.97) prints as 24 776.
			// Other objects are mapped from world to pixels around the camera, so (1, 4.5) with
			// the camera at x 0, y 0 prints as 320 760.
			Vector2 at = g.GetComponent<GUIText>() ? new Vector2(p.x * Screen.width, p.y * Screen.height) : new Vector2((p.x - c.x) * unit + Screen.width / 2, (p.y - c.y) * unit + Screen.height / 2);
			s.AppendFormat("{0} {1:0} {2:0}\n", g.name, at.x, at.y);
		}
		foreach (GUIText t in Object.FindObjectsOfType<GUIText>()) s.AppendFormat("{0}: {1}\n", t.name, t.text);
		return s.ToString();
	}

	static void Main(string[] args) {
		Start(args);
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) {
			if (line.Trim() == "") continue;
			try {
				Console.Write(Do(line));
			}
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) {
				Console.WriteLine("unknown command: " + line);
			}
		}
		if (Engine.quit) Console.WriteLine("quit");
	}
}
