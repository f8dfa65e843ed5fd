// Example host, the engine's part: builds in code the prefabs and scenes that the scripts ask for; art is blank.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Scenes {
	/// <summary>
	/// Register stops pixels from colliding with pixels, and powerups from colliding with pixels or
	/// with each other.
	/// </summary>
	const int pixelLayer = 8, powerupLayer = 9;
	/// <summary>
	/// Index-matched with the gives array in Prefabs: entry i of each belongs to the same powerup.
	/// </summary>
	static readonly string[] powerupNames = { "PowerupBall", "PowerupScore", "PowerupShotgun", "PowerupMachinegun", "PowerupPaddle", "PowerupQuad", "PowerupSlow", "PowerupFast", "PowerupTiny" };
	static GameObject background, pixel, border, ramp, ball, levelButton;
	static GameObject[] powerups, buttons;
	static Texture2D[] pictures;
	/// <summary>
	/// For each level file, the script types from its Holder: line, or null when it has none.
	/// </summary>
	static Type[][] holders;

	/// <summary>
	/// Scene 0 is the menu and level file i becomes scene i + 1. The scene actions run only later,
	/// from Engine.Load, so every prefab and picture is built here first.
	/// </summary>
	public static void Register(string[] levelFiles) {
		string[][] files = levelFiles.Select(File.ReadAllLines).ToArray();
		// Only a first line that starts with Holder: counts. The words after the seven-character
		// prefix are type names resolved by Script, which throws ArgumentException on an unknown
		// one.
		holders = files.Select(f => f.Length > 0 && f[0].StartsWith("Holder:") ? f[0].Substring(7).Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(Script).ToArray() : null).ToArray();
		// Every Holder: line is dropped, and the remaining lines become the picture.
		pictures = files.Select(f => Picture(f.Where(l => !l.StartsWith("Holder:")).ToArray())).ToArray();
		Physics2D.IgnoreLayerCollision(pixelLayer, pixelLayer);
		Physics2D.IgnoreLayerCollision(powerupLayer, pixelLayer);
		Physics2D.IgnoreLayerCollision(powerupLayer, powerupLayer);
		Prefabs();
		Engine.scenes.Add(Menu);
		for (int i = 0; i < files.Length; i++) {
			// A fresh variable on each pass, so each lambda keeps its own index instead of sharing
			// i, which would end at files.Length.
			int level = i;
			Engine.scenes.Add(() => Level(level));
		}
	}

	static Type Script(string name) {
		Type type = typeof(Game).Assembly.GetType(name);
		if (type == null) throw new ArgumentException("no script " + name);
		return type;
	}

	static Texture2D Picture(string[] rows) {
		// At least one picture line is needed, because Max throws on an empty sequence. Rows
		// shorter than the widest one leave their right end at the default Color32.
		int width = rows.Max(r => r.Length), height = rows.Length;
		Color32[] pixels = new Color32[width * height];
		for (int y = 0; y < height; y++) {
			// The first text line lands in the last pixel row: with three rows, text row 0 fills
			// pixel row 2 and text row 2 fills pixel row 0.
			for (int x = 0; x < rows[y].Length; x++) pixels[(height - 1 - y) * width + x] = Colour(rows[y][x]);
		}
		Texture2D texture = new Texture2D(width, height);
		texture.SetPixels32(pixels);
		return texture;
	}

	static Color32 Colour(char c) {
		switch (c) {
		case '.': return new Color32(0, 0, 0, 0);
		case 'r': return new Color32(255, 0, 0, 255);
		case 'g': return new Color32(0, 255, 0, 255);
		case 'b': return new Color32(0, 0, 255, 255);
		case 'y': return new Color32(255, 255, 0, 255);
		case 'w': return new Color32(255, 255, 255, 255);
		default: return new Color32(128, 128, 128, 255);
		}
	}

	static GameObject Make(string name, float x, float y, params Type[] scripts) {
		GameObject g = new GameObject(name);
		g.transform.position = new Vector3(x, y, 0);
		foreach (Type t in scripts) g.AddComponent(t);
		// Only vertex counts are set: the paddle gets 10 to match the 10 collider points set in
		// Level, and everything else gets 4, all at the origin.
		if (g.GetComponent<MeshFilter>()) g.GetComponent<MeshFilter>().sharedMesh = new Mesh { vertices = new Vector3[g.name == "Paddle" ? 10 : 4] };
		if (g.GetComponent<Renderer>()) g.GetComponent<Renderer>().sharedMaterials = new[] { new Material(), new Material() };
		return g;
	}

	static GameObject Prefab(string name, float scale, params Type[] scripts) {
		GameObject g = Make(name, 0, 0, scripts);
		// A prefab is never activeInHierarchy, so it is never started, updated, found or touched
		// by physics, and Load leaves it alone. Clone does not copy this flag, so instances are
		// live, while the prefab's own scripts wait in Engine.pending.
		g.prefab = true;
		g.transform.localScale = new Vector3(scale, scale, 1);
		return g;
	}

	static GameObject Button(string name, Button.Type type, float x, float y, params Type[] more) {
		GameObject g = Make(name, x, y, new[] { typeof(Button), typeof(BoxCollider2D), typeof(AudioSource) }.Concat(more).ToArray());
		g.tag = "Button";
		g.GetComponent<Button>().type = type;
		return g;
	}

	static GameObject ButtonPrefab(string name, Button.Type type, params Type[] more) {
		GameObject g = Button(name, type, 0, 0, more);
		g.prefab = true;
		return g;
	}

	static void Prefabs() {
		background = Prefab("Background", 1, typeof(ScrollingBackground), typeof(Player), typeof(AudioSource), typeof(Renderer));
		// Clone copies the tag, so every instance of the background is tagged NoDestroy too.
		background.tag = "NoDestroy";
		background.GetComponent<Player>().songs = new[] { new AudioClip(), new AudioClip(), new AudioClip(), new AudioClip() };
		pixel = Prefab("Pixel", 1, typeof(Pixel), typeof(InitColor), typeof(MeshFilter), typeof(BoxCollider2D), typeof(StartScaler), typeof(AudioSource));
		pixel.tag = "Pixel";
		pixel.layer = pixelLayer;
		border = Prefab("Border", 1, typeof(BoxCollider2D));
		ramp = Prefab("Ramp", 0.5f, typeof(BoxCollider2D));
		ball = Prefab("Ball", 0.15f, typeof(Ball), typeof(InitColor), typeof(MeshFilter), typeof(BoxCollider2D), typeof(Rigidbody2D), typeof(AudioSource));
		// Kinematic, so physics leaves the ball still while it waits on the paddle. Ball.Go clears
		// this flag, and gravityScale 0 then keeps the ball from falling.
		ball.GetComponent<Rigidbody2D>().isKinematic = true;
		ball.GetComponent<Rigidbody2D>().gravityScale = 0;
		ball.GetComponent<InitColor>().color = Color.white;
		// The hit effect is a prefab of its own, which Ball clones on every border hit.
		ball.GetComponent<Ball>().effect = Prefab("Effect", 0.3f, typeof(CollisionScaleEffect), typeof(MeshFilter), typeof(AudioSource));
		GameObject bullet = Prefab("Bullet", 0.1f, typeof(Bullet), typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(AudioSource));
		bullet.GetComponent<Rigidbody2D>().gravityScale = 0;
		GameObject paddleClone = Prefab("PaddleClone", 1, typeof(PaddleClone), typeof(BoxCollider2D));
		paddleClone.GetComponent<BoxCollider2D>().size = new Vector2(1.5f, 0.2f);
		// Same order as powerupNames: Ball gives a ball, Score a ScoreEffect, Shotgun and
		// Machinegun both a bullet, Paddle a paddle clone, and the last four give nothing.
		GameObject[] gives = { ball, Prefab("ScoreEffect", 1, typeof(FadeScale)), bullet, bullet, paddleClone, null, null, null, null };
		powerups = new GameObject[powerupNames.Length];
		for (int i = 0; i < powerups.Length; i++) {
			powerups[i] = Prefab(powerupNames[i], 1, typeof(Powerup), typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(Rigidbody2D), typeof(AudioSource));
			powerups[i].layer = powerupLayer;
			powerups[i].GetComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
			powerups[i].GetComponent<Powerup>().powerup = gives[i];
			powerups[i].GetComponent<Powerup>().to = Color.white;
		}
		levelButton = ButtonPrefab("LevelButton", global::Button.Type.level, typeof(LevelLogo), typeof(Renderer));
		levelButton.transform.localScale = new Vector3(1.2f, 1.2f, 1);
		levelButton.GetComponent<LevelLogo>().lockedTex = new Texture2D(1, 1);
		// Slot 0 is left null; slots 1 to 3 hold the Next, Replay and Home button prefabs.
		buttons = new[] { null, ButtonPrefab("Next", global::Button.Type.next), ButtonPrefab("Replay", global::Button.Type.replay), ButtonPrefab("Home", global::Button.Type.home) };
	}

	/// <summary>
	/// Localization is added only when English text is given, so shadow texts get none.
	/// </summary>
	static GUIText Text(string name, float x, float y, string en = null, string ru = null) {
		GameObject g = Make(name, x, y, typeof(GUIText));
		if (en != null) {
			Localization l = g.AddComponent<Localization>();
			l.en = en;
			l.ru = ru;
		}
		return g.GetComponent<GUIText>();
	}

	static GameObject MainCamera(params Type[] scripts) {
		GameObject g = Make("Main Camera", 0, 0, new[] { typeof(Camera) }.Concat(scripts).ToArray());
		g.tag = "MainCamera";
		g.transform.position = new Vector3(0, 0, -10);
		return g;
	}

	/// <summary>
	/// Runs inside Engine.Load, after the previous scene's top-level objects have been killed,
	/// except kept objects and prefabs.
	/// </summary>
	static void Menu() {
		MenuLevelGen gen = Make("Levels", 0, 0, typeof(MenuLevelGen)).GetComponent<MenuLevelGen>();
		gen.levels = pictures;
		gen.levelButton = levelButton;
		GUIText select = Text("SelectLevel", 0.4f, 0.7f);
		// The shadow text is made once and shared: the Blinker holds it, and the menu below reads
		// it back from the Blinker.
		select.gameObject.AddComponent<Blinker>().shadow = Text("SelectLevelShadow", 0.4f, 0.7f);
		GUIText collected = Text("PixelsCollected", 0.05f, 0.97f, "Pixels: ", "Пиксели: ");
		GUIText collectedShadow = Text("PixelsCollectedShadow", 0.05f, 0.97f);
		Button("Left", global::Button.Type.left, -2, -2.5f);
		Button("Right", global::Button.Type.right, 2, -2.5f);
		GameObject sound = Button("Sound", global::Button.Type.sound, -2.2f, -4, typeof(SpriteRenderer));
		sound.GetComponent<Button>().stateOn = new Sprite();
		sound.GetComponent<Button>().stateOff = new Sprite();
		Button("English", global::Button.Type.lang, -0.6f, -4).GetComponent<Button>().variable = 1;
		Button("Russian", global::Button.Type.lang, 2.2f, -4).GetComponent<Button>().variable = 0;
		Button("Exit", global::Button.Type.exit, -2.2f, 4.2f);
		Make("Logo", 0, 3, typeof(LogoFlow), typeof(Pixelize), typeof(Renderer));
		PowerupSpawner rain = Make("PowerupRain", 1, 4.5f, typeof(PowerupSpawner)).GetComponent<PowerupSpawner>();
		rain.everySecs = 3;
		rain.scale = 1;
		rain.powerups = powerups;
		Menu menu = MainCamera(typeof(GlobalVars), typeof(Menu)).GetComponent<Menu>();
		menu.background = background;
		menu.levelsHolder = gen.transform;
		menu.selectLevel = select;
		menu.selectLevelShadow = select.GetComponent<Blinker>().shadow;
		menu.pixelsCollected = collected;
		menu.pixelsCollectedShadow = collectedShadow;
		menu.bgColor1 = new Color(0.2f, 0.3f, 0.5f);
	}

	static void Level(int index) {
		// The object is named Holder, which Ball finds with GameObject.Find to send Responce on
		// pixel hits; levels without a Holder: line get no such object.
		if (holders[index] != null) Make("Holder", 0, 0, holders[index]);
		GameObject paddle = Make("Paddle", 0, -4, typeof(Paddle), typeof(Bend), typeof(InitColor), typeof(MeshFilter), typeof(PolygonCollider2D));
		// i / 2 is integer division, so the points form five columns from x -0.75 to 0.75 in steps
		// of 0.375, each at y 0.1 and then -0.1. For example, i = 0 gives (-0.75, 0.1) and i = 9
		// gives (0.75, -0.1), so the collider's box is 1.5 by 0.2.
		paddle.GetComponent<PolygonCollider2D>().points = Enumerable.Range(0, 10).Select(i => new Vector2(-0.75f + i / 2 * 0.375f, i % 2 == 0 ? 0.1f : -0.1f)).ToArray();
		paddle.GetComponent<InitColor>().color = Color.white;
		// Cloned from the prefab at y -3.75, just above the paddle at -4, and parented to it so
		// that it rides along until Ball.Go may unparent it. The rename drops the (Clone) suffix
		// that Instantiate adds.
		GameObject b = (GameObject)Object.Instantiate(ball, new Vector3(0, -3.75f, 0), Quaternion.identity);
		b.name = "Ball";
		b.transform.parent = paddle.transform;
		Make("BallAdd", 2.6f, -4.6f);
		Make("PaddleLight", 0, 0, typeof(MoveWithParent)).GetComponent<MoveWithParent>().paddle = paddle.transform;
		GUIText pixels = Text("PixelsText", 0.05f, 0.97f), pixelsShadow = Text("PixelsTextShadow", 0.05f, 0.97f);
		GameObject levelText = Make("LevelText", 0, 0);
		Text("LevelNumber", 0.35f, 0.6f, "Level ", "Уровень ").transform.parent = levelText.transform;
		Text("LevelNumberShadow", 0.35f, 0.6f).transform.parent = levelText.transform;
		GameObject passed = Text("StatusPassed", 0.35f, 0.5f, "Passed!", "Пройден!").gameObject;
		GameObject failed = Text("StatusFailed", 0.35f, 0.5f, "Game over", "Конец игры").gameObject;
		GameObject pass = Button("ButtonPass", global::Button.Type.pass, 0.3f, 0.35f, typeof(GUIText), typeof(Localization));
		pass.GetComponent<Button>().variable = 100;
		pass.GetComponent<Localization>().en = "Pass: 100";
		pass.GetComponent<Localization>().ru = "Пропуск: 100";
		GameObject camera = MainCamera(typeof(AudioSource), typeof(Game), typeof(MapGen));
		Game game = camera.GetComponent<Game>();
		// Game gets the ball prefab, not the instance above, and starts its count of launched
		// balls at 0; Ball.Go adds one for each launch.
		game.ball = ball;
		game.balls = 0;
		game.spawnPowerups = true;
		game.powerups = powerups;
		game.buttons = buttons;
		game.pixelsText = pixels;
		game.pixelsTextShadow = pixelsShadow;
		game.levelText = levelText;
		game.statusPassedText = passed;
		game.statusFailedText = failed;
		game.buttonPass = pass;
		MapGen map = camera.GetComponent<MapGen>();
		map.sprite = pictures[index];
		map.pixel = pixel;
		map.border = border;
		map.ramp = ramp;
		map.bgColor1 = new Color(0.3f, 0.2f, 0.4f);
		map.addY = 2;
	}
}
