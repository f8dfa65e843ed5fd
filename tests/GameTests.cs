/*
 * End-to-end tests that run the whole game through Host. Each test writes a prefs file and level
 * pictures into a fresh temporary folder and starts the host on them. It then sends text commands
 * such as touch, wait and escape, and checks scene objects and saved prefs. Console errors are
 * captured and must stay empty. Tests run one at a time because the host, the prefs path and the
 * console are shared static state.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests : IDisposable {
	/// <summary>
	/// In a level picture each of r, g, b, y and w becomes one pixel of that colour and a dot
	/// leaves the cell empty, so Center holds six pixels and Aside one.
	/// </summary>
	const string Center = "rgb\nwyw";
	const string Aside = "r.....";
	const string Wide = "r...............rgb..............r";
	readonly string dir = Directory.CreateTempSubdirectory().FullName;
	readonly StringWriter errors = new StringWriter();

	public GameTests() {
		Console.SetError(errors);
	}

	/// <summary>
	/// Runs after each test: deletes the folder, then fails the test if anything reached the
	/// redirected error stream.
	/// </summary>
	public void Dispose() {
		Directory.Delete(dir, true);
		Assert.Equal("", errors.ToString());
	}

	void Start(string prefs, params string[] levels) {
		PlayerPrefs.file = Path.Combine(dir, "prefs.txt");
		// A null prefs keeps the file from an earlier Start in the same folder, so a language
		// chosen there survives the restart.
		if (prefs != null) File.WriteAllText(PlayerPrefs.file, prefs);
		// Level i is written to i.txt in array order, so the first picture is level 1 in the menu.
		Host.Start(levels.Select((level, i) => {
			string file = Path.Combine(dir, i + ".txt");
			File.WriteAllText(file, level);
			return file;
		}).ToArray());
		Do("wait 10");
	}

	/// <summary>
	/// Steps right level minus 1 times, then touches to enter; a locked level leaves loadedLevel at
	/// 0.
	/// </summary>
	void Enter(int level) {
		for (int i = 1; i < level; i++) Do("touch 400 200");
		Do("wait 40", "touch 240 400", "wait 40");
	}

	static void Do(params string[] commands) {
		foreach (string c in commands) Host.Do(c);
	}

	/// <summary>
	/// Misses the ball twice; the first loss brings the ball back and the second shows
	/// StatusFailed.
	/// </summary>
	static void Lose() {
		Do("touch 440 100 30", "wait 400", "touch 40 100 30", "wait 400");
	}

	static string Text(string name) {
		return GameObject.Find(name).GetComponent<GUIText>().text;
	}

	static Game Game { get { return Camera.main.GetComponent<Game>(); } }
	static Pixel[] Pixels { get { return Object.FindObjectsOfType<Pixel>(); } }

	[Fact]
	public void MenuShowsLevelsCollectedPixelsAndLockedLevels() {
		Start("pixels 42\nlocalization 1", Center, Center);
		Assert.Equal("1/2", Text("SelectLevel"));
		Assert.Equal("Pixels: 42", Text("PixelsCollected"));
		LevelLogo first = GameObject.Find("Level1").GetComponent<LevelLogo>(), second = GameObject.Find("Level2").GetComponent<LevelLogo>();
		Assert.Same(first.selfTex, first.renderer.materials[0].mainTexture);
		// Without a passed entry, level 2 shows its locked texture; with "passed 2" the menu opens
		// on 2/2.
		Assert.Same(second.lockedTex, second.renderer.materials[1].mainTexture);
		Start("passed 2", Center, Center);
		Assert.Equal("2/2", Text("SelectLevel"));
	}

	[Fact]
	public void RightAndLeftStepTheLevel() {
		Start("passed 1", Center, Center);
		Do("touch 400 200", "wait 60");
		Assert.Equal("2/2", Text("SelectLevel"));
		// One step right moves the Levels row to about x = -2; a left touch at 1/2 stays at 1/2.
		Assert.InRange(GameObject.Find("Levels").transform.position.x, -2.05f, -1.95f);
		Do("touch 80 200");
		Assert.Equal("1/2", Text("SelectLevel"));
		Do("touch 80 200");
		Assert.Equal("1/2", Text("SelectLevel"));
	}

	[Fact]
	public void OnlyAnUnlockedLevelLoads() {
		Start("", Center, Center);
		Enter(2);
		Assert.Equal(0, Application.loadedLevel);
		Do("touch 80 200");
		Enter(1);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void LevelIsBuiltFromThePicture() {
		Start("passed 1", "rg.\nbyw", "Holder: SlowDown\nrg.\nbyw");
		Enter(1);
		// The dot makes no pixel, so "rg.\nbyw" gives five colours, compared as sorted strings.
		Assert.Equal(new[] { "0 0 255", "0 255 0", "255 0 0", "255 255 0", "255 255 255" }, Pixels.Select(p => p.GetComponent<InitColor>().color).Select(c => c.r + " " + c.g + " " + c.b).OrderBy(s => s));
		Assert.Equal(5, Game.pixelsLeft);
		// The blue pixel from the second picture row sits below the red one from the first row.
		Assert.True(Pixels.Single(p => p.GetComponent<InitColor>().color.b == 255 && p.GetComponent<InitColor>().color.r == 0).transform.position.y < Pixels.Single(p => p.GetComponent<InitColor>().color.g == 0 && p.GetComponent<InitColor>().color.b == 0).transform.position.y);
		Assert.All(new[] { "BorderLeft", "BorderRight", "BorderUp" }, b => Assert.NotNull(GameObject.Find(b)));
		Start("passed 1", "rg.\nbyw", "Holder: SlowDown\nrg.\nbyw");
		Enter(2);
		Assert.All(Pixels, p => Assert.Equal("Holder", p.transform.parent.name));
	}

	[Fact]
	public void CaughtPixelsScoreAndTheLastOneWins() {
		Start("", Center, Center);
		Enter(1);
		Do("touch 240 100", "wait 300");
		// With empty prefs, Center's six pixels give a score of 6, and catching the last one
		// passes level 1.
		Assert.Equal(6, Game.pixels);
		Assert.Equal(1, PlayerPrefs.GetInt("passed", 0));
		Assert.NotNull(GameObject.Find("Next(Clone)"));
		Assert.NotNull(GameObject.Find("Home(Clone)"));
		Assert.NotNull(GameObject.Find("StatusPassed"));
	}

	[Fact]
	public void LostBallComesBackOnceThenTheGameIsOver() {
		Start("", Aside);
		Enter(1);
		Do("touch 440 100 30", "wait 400");
		Assert.Single(Object.FindObjectsOfType<Ball>());
		Assert.Null(GameObject.Find("BallAdd"));
		Assert.Null(GameObject.Find("StatusFailed"));
		Do("touch 40 100 30", "wait 400");
		Assert.NotNull(GameObject.Find("StatusFailed"));
		Assert.NotNull(GameObject.Find("Replay(Clone)"));
		Assert.NotNull(GameObject.Find("Home(Clone)"));
	}

	[Fact]
	public void PassButtonPaysAndWinsOnlyWithEnoughPixels() {
		Start("pixels 150", Aside);
		Enter(1);
		Lose();
		// Starting from 150 stored pixels, passing leaves 50; with only 50 the pass button is not
		// created.
		Do("touch 150 270", "wait 20");
		Assert.Equal(50, Game.pixels);
		Assert.Equal(1, PlayerPrefs.GetInt("passed", 0));
		Assert.NotNull(GameObject.Find("Next(Clone)"));
		Start("pixels 50", Aside);
		Enter(1);
		Lose();
		Assert.Null(GameObject.Find("ButtonPass"));
	}

	[Fact]
	public void CaughtPowerupsTakeEffect() {
		Start("", Center);
		Enter(1);
		Paddle paddle = Object.FindObjectOfType<Paddle>();
		Catch("PowerupBall");
		Assert.Equal(2, Object.FindObjectsOfType<Ball>().Length);
		Assert.Equal(1, Game.balls);
		Catch("PowerupScore");
		Assert.Equal(256, Game.pixels);
		Catch("PowerupPaddle");
		Assert.Equal(2, Object.FindObjectsOfType<PaddleClone>().Length);
		Catch("PowerupQuad");
		Assert.All(Object.FindObjectsOfType<Ball>(), b => Assert.Equal(0.6f, b.castRange));
		Catch("PowerupSlow");
		Assert.Equal(0.15f, paddle.dumpVelocity);
		Catch("PowerupFast");
		Assert.All(Object.FindObjectsOfType<Ball>(), b => Assert.Equal(5, b.speed));
		Catch("PowerupTiny");
		Assert.NotNull(paddle.GetComponent<PowerupTiny>());
		Catch("PowerupShotgun");
		Assert.Equal(10, Object.FindObjectsOfType<Bullet>().Length);
		Catch("PowerupMachinegun");
		Assert.NotNull(paddle.GetComponent<MachineGun>());
	}

	static void Catch(string name) {
		// Places the named prefab low at x 0.5, then waits so that the effect checked next has
		// happened.
		Object.Instantiate(Game.powerups.Single(p => p.name == name), new Vector3(0.5f, -3, 0), Quaternion.identity);
		Do("wait 30");
	}

	[Fact]
	public void EmptyPowerupListKeepsTheLevelRunning() {
		Start("", Center);
		Enter(1);
		// With no powerups to choose from, the level must still spawn none and end normally.
		Game.powerups = new GameObject[0];
		Do("wait 1600");
		Assert.Empty(Object.FindObjectsOfType<Powerup>());
		Do("touch 240 100", "wait 300");
		Assert.Equal(6, Game.pixels);
	}

	[Fact]
	public void EscapeSavesAndGoesHomeThenQuits() {
		Start("", Center);
		Enter(1);
		Game.AddScore(7);
		// Escape in a level saves the score and returns to scene 0; escape on the menu quits.
		Do("escape", "wait 40");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(7, PlayerPrefs.GetInt("pixels", 0));
		Assert.False(Engine.quit);
		Do("escape");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void SoundButtonSwitchesMusicAndLanguageButtonsAreKept() {
		Start("", Center);
		AudioSource music = GameObject.Find("Background").GetComponent<AudioSource>();
		Do("wait 120");
		Assert.True(music.isPlaying);
		Do("touch 64 80");
		Assert.False(music.isPlaying);
		Do("touch 64 80", "wait 120");
		Assert.True(music.isPlaying);
		// With no localization entry the labels are in Russian; touching 192 80 switches them to
		// English.
		Assert.Equal("Пиксели: 0", Text("PixelsCollected"));
		Do("touch 192 80", "wait 20");
		Assert.Equal("Pixels: 0", Text("PixelsCollected"));
		Start(null, Center);
		Assert.Equal("Pixels: 0", Text("PixelsCollected"));
	}

	[Fact]
	public void HolderRespondsToHitsAndShrunkToNothingEndsTheGame() {
		Start("", "Holder: HolderResponceScale\n" + Wide);
		Enter(1);
		GameObject holder = GameObject.Find("Holder");
		Do("touch 240 100", "wait 150");
		Assert.InRange(holder.transform.localScale.x, 0.9f, 0.99f);
		// Forcing a tiny scale and sending Responce makes the holder count as gone, which fails
		// the level.
		holder.transform.localScale = new Vector3(0.005f, 0.005f, 1);
		holder.SendMessage("Responce");
		Assert.NotNull(GameObject.Find("StatusFailed"));
	}
}
