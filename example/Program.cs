// The example: does the host's part that Unity does for the game. It builds each scene's objects as the
// scene would, runs the frames and passes the player's typed clicks, keys and crashes to the scripts.
using System;
using Object = UnityEngine.Object;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Run serves both Main's console loop and the tests' Say. Each known command that does not throw
/// acts on the open scene, runs at least one frame and ends by printing ScreenLine.
/// </summary>
public static class Host
{
	/// <summary>
	/// Seconds per frame at time scale 1. "wait S" runs S / Step frames, rounded, so wait 1.5 runs
	/// 75 frames and wait 0.5 runs 25.
	/// </summary>
	const float Step = 0.02f;

	/// <summary>
	/// Fixes the scene order that Application.LoadLevel(int) and loadedLevel use: index 0 is
	/// "mainmenu" and index 1 is "level".
	/// </summary>
	static Host()
	{
		SceneManager.scenes = new[] { "mainmenu", "level" };
	}

	public static void Main()
	{
		Run("menu");
		string line;
		// Reads commands until input ends, when ReadLine returns null.
		while ((line = Console.ReadLine()) != null)
		{
			// A bad command, such as a missing or non-numeric word, only prints its message and
			// the loop goes on. The inner exception is shown because a script's exception reaches
			// here wrapped by the reflection call that invoked it.
			try { Run(line); }
			catch (Exception e) { Console.WriteLine("error: " + (e.InnerException ?? e).Message); }
		}
	}

	public static void Run(string line)
	{
		// Repeated spaces make no empty words. An empty line gives no words at all, so
		// FirstOrDefault yields null and the default case prints the usage.
		string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (word.FirstOrDefault())
		{
			case "menu": Open("mainmenu"); break;
			case "level":
				// CurrentLevel is stored before the scene is built, so it is already set when the
				// new scene's first frame runs. B is the bike index, 0 when left out, and only 0
				// and 1 name a bike that BuildLevel makes.
				PlayerPrefs.SetInt("CurrentLevel", int.Parse(word[1]));
				inappurchase.count = word.Length > 2 ? int.Parse(word[2]) : 0;
				Open("level");
				break;
			case "click":
				// The menu's script is tried before the level's. GetMethod here finds only public
				// methods, so a name that is not a public method of that script prints the notice,
				// and so does a click with no scene open. SendMessage itself would also reach
				// non-public methods.
				var script = (MonoBehaviour)(Object.FindObjectOfType(typeof(mainmenu)) ?? Object.FindObjectOfType(typeof(Gameplayer)));
				if (script?.GetType().GetMethod(word[1]) == null)
					Console.WriteLine("no button for " + word[1] + " here");
				else
					script.gameObject.SendMessage(word[1]);
				// This frame runs Update and any coroutine that is due, and Frames opens a scene
				// that the click asked for.
				Frames(1);
				break;
			case "escape":
				// The key is held through one frame, so GetKey is true there. Releasing it puts it
				// in letGo, which GetKeyUp reports only during the next frame, since Frame clears
				// letGo at its end.
				SceneManager.Key(KeyCode.Escape, true);
				Frames(1);
				SceneManager.Key(KeyCode.Escape, false);
				Frames(1);
				break;
			// Frame advances the clock by Step times Time.timeScale, so at time scale 0 these
			// frames still run but game time stands still.
			case "wait": Frames((int)Math.Round(float.Parse(word[1]) / Step)); break;
			case "hit":
				// The crash goes to every script on the chosen bike, with a fresh object tagged
				// TAG as the other party. With no level open, Level() is null and the command
				// throws.
				Level().bikes[inappurchase.count].SendMessage("OnCollisionEnter", new Collision { gameObject = new GameObject("obstacle") { tag = word[1] } });
				Frames(1);
				break;
			case "park":
				Gameplayer g = Level();
				// The collider passed is the one added to the spot in BuildLevel, so its
				// gameObject carries the "Trigger" tag.
				g.bikes[inappurchase.count].SendMessage("OnTriggerEnter", g.parking.GetComponent<Collider>());
				Frames(1);
				break;
			default:
				// Unknown commands return here, before any frame runs or the screen line is
				// printed.
				Console.WriteLine("commands: menu, level N [B], click NAME, escape, wait S, hit TAG, park");
				return;
		}
		Console.WriteLine(ScreenLine());
	}

	/// <summary>
	/// Returns the first active Gameplayer, or null while the menu is open or no scene is.
	/// </summary>
	static Gameplayer Level() { return (Gameplayer)Object.FindObjectOfType(typeof(Gameplayer)); }

	static void Frames(int n)
	{
		// After each frame, a scene asked for through Application.LoadLevel opens at once, so the
		// remaining frames of a wait run in the new scene. Open clears the request, so it opens
		// only once.
		for (int i = 0; i < n; i++)
		{
			SceneManager.Frame(Step);
			if (SceneManager.requested != null)
				Open(SceneManager.requested);
		}
	}

	// Scene names match ignoring case, as the scripts ask for "mainMenu" and "mainmenu".
	static void Open(string scene)
	{
		// Closing drops the old scene's objects and pending coroutines. Clearing requested stops a
		// stale request from reopening a scene.
		SceneManager.Close();
		SceneManager.requested = null;
		if (scene.ToLower() == "mainmenu")
			BuildMenu();
		else if (scene.ToLower() == "level")
			BuildLevel();
		else
		{
			// An unknown name leaves no scene open, so ScreenLine then prints "no scene open".
			Console.WriteLine("scene " + scene + " asked for: not part of this project, no scene open");
			return;
		}
		Console.WriteLine("scene " + scene + " opens");
		// Stored in lowercase so that loadedLevel finds it in scenes.
		SceneManager.open = scene.ToLower();
		// This first frame runs Start on every script of the new scene before the command prints
		// its line.
		Frames(1);
	}

	/// <summary>
	/// Each object starts active and each Canvas and Button starts enabled. Any other state the
	/// menu shows comes from what the scripts do once frames run.
	/// </summary>
	static void BuildMenu()
	{
		GameObject menu = new GameObject("menu");
		menu.AddComponent<AudioSource>();
		mainmenu m = menu.AddComponent<mainmenu>();
		m.exitwind = new GameObject("quit window").AddComponent<Canvas>();
		m.ratewind = new GameObject("rate window").AddComponent<Canvas>();
		m.playbtn = new GameObject("play").AddComponent<Button>();
		m.morebtn = new GameObject("more").AddComponent<Button>();
		m.ratebtn = new GameObject("rate").AddComponent<Button>();
		m.exitbtn = new GameObject("exit").AddComponent<Button>();
		m.volumeBtnon = new GameObject("sound on").AddComponent<Button>();
		m.volumeBtnoff = new GameObject("sound off").AddComponent<Button>();
		m.volumeBtnon1 = new GameObject("sound on button");
		m.volumeBtnoff1 = new GameObject("sound off button");
		m.sound_touch = new AudioClip();
		m.AlladsObj = new GameObject("ads").AddComponent<allAds>();
	}

	static void BuildLevel()
	{
		Gameplayer g = new GameObject("level").AddComponent<Gameplayer>();
		g.bikes = new GameObject[2];
		g.bikes1 = new Transform[2];
		// Makes two bikes, bike b at (-5, 0, 10b). bikes1 holds the same Transforms, and
		// bikeposition is later set to that same array.
		for (int b = 0; b < 2; b++)
		{
			g.bikes[b] = new GameObject("bike" + b);
			g.bikes[b].transform.position = new Vector3(-5, 0, 10 * b);
			g.bikes[b].AddComponent<Rigidbody>();
			g.bikes[b].AddComponent<BikeControl>();
			g.bikes[b].AddComponent<bikecollision>();
			g.bikes1[b] = g.bikes[b].transform;
		}
		bikeparking starts = new GameObject("bike starts").AddComponent<bikeparking>();
		starts.carstartpos = new GameObject[30];
		g.levels = new GameObject[30];
		g.levelcompletepos = new Transform[30];
		// Entry i belongs to level i + 1, so start2 stands at (10, 0, 5) and spot2 at (10, 0, 95).
		for (int i = 0; i < 30; i++)
		{
			g.levels[i] = new GameObject("level" + (i + 1));
			// While inactive, these objects get no frames and FindObjectOfType skips them.
			g.levels[i].SetActive(false);
			starts.carstartpos[i] = new GameObject("start" + (i + 1));
			starts.carstartpos[i].transform.position = new Vector3(10 * i, 0, 5);
			g.levelcompletepos[i] = new GameObject("spot" + (i + 1)).transform;
			g.levelcompletepos[i].position = new Vector3(10 * i, 0, 95);
		}
		GameObject spot = new GameObject("parking spot") { tag = "Trigger" };
		spot.AddComponent<Collider>();
		g.parking = spot.transform;
		g.cam = new GameObject("camera").AddComponent<BikeCamera>();
		g.timeMins = new GameObject("timer").AddComponent<Text>();
		g.txtscore = new GameObject("score").AddComponent<Text>();
		g.successScore = new GameObject("success score").AddComponent<Text>();
		g.successTotalScore = new GameObject("success total").AddComponent<Text>();
		g.failTextTotalScore = new GameObject("fail total").AddComponent<Text>();
		g.successCanvas = new GameObject("success");
		g.failed = new GameObject("failed");
		g.paused = new GameObject("paused");
		// All three panels start hidden, and ScreenLine lists a level panel only while it is
		// active.
		foreach (GameObject panel in new[] { g.successCanvas, g.failed, g.paused })
			panel.SetActive(false);
		g.life = new GameObject("life bar").AddComponent<Image>();
		// The life bar starts full and the parking bar starts at 0. Image clamps any later value
		// to between 0 and 1.
		g.life.fillAmount = 1;
		g.full = new GameObject("parking bar").AddComponent<Image>();
		g.endpark = new GameObject("endpark");
		g.parking1 = new GameObject("parking1");
		g.particle = new GameObject("particle");
		SceneManager.objects.Remove(g.particle);	// a prefab: only its copies stand in the scene
		g.bikeposition = g.bikes1;
		g.sound_touch = new AudioClip();
		g.AlladsObj = new GameObject("ads").AddComponent<allAds>();
	}

	// One line of what the open screen shows.
	public static string ScreenLine()
	{
		mainmenu m = (mainmenu)Object.FindObjectOfType(typeof(mainmenu));
		Gameplayer g = Level();
		// At most one scene is open at a time, so at most one of m and g is found.
		if (m != null)
		{
			// A window counts as shown while its Canvas is enabled, and a sound object while it is
			// active. Their object names are what gets printed.
			var shown = new[] { m.ratewind, m.exitwind }.Where(w => w.enabled).Select(w => w.gameObject)
				.Concat(new[] { m.volumeBtnon1, m.volumeBtnoff1 }.Where(o => o.activeSelf)).Select(o => o.name);
			var enabled = new[] { m.playbtn, m.morebtn, m.ratebtn, m.exitbtn, m.volumeBtnon, m.volumeBtnoff }.Where(b => b.enabled).Select(b => b.gameObject.name);
			return $"menu: showing [{string.Join(", ", shown)}], enabled [{string.Join(", ", enabled)}], sound {(AudioListener.volume > 0 ? "on" : "muted")}, time scale {Time.timeScale}";
		}
		if (g == null)
			return "no scene open";
		// Uses the same bike index that hit and park use.
		GameObject bike = g.bikes[inappurchase.count];
		var panels = new[] { g.endpark, g.successCanvas, g.failed, g.paused }.Where(o => o.activeSelf).Select(o => o.name);
		// Looked up by name in the scene. The prefab itself was removed in BuildLevel, so only a
		// copy made by Instantiate, which keeps the name, is found.
		GameObject particle = SceneManager.objects.FirstOrDefault(o => o.name == "particle");
		// Only the heading about y is printed. "frozen" means the constraints are exactly
		// FreezeAll.
		return $"level {g.argu}: timer {g.timeMins.text}, score {g.txtscore.text}, life {g.life.fillAmount:0.##}, parking {g.full.fillAmount:0.##}, showing [{string.Join(", ", panels)}], "
			+ $"{bike.name} at {bike.transform.position} heading {bike.transform.rotation.eulerAngles.y}, {(bike.GetComponent<Rigidbody>().constraints == RigidbodyConstraints.FreezeAll ? "frozen" : "free")}, "
			+ $"control {(bike.GetComponent<BikeControl>().activeControl ? "on" : "off")}, camera on {g.cam.target.gameObject.name}"
			+ (particle == null ? "" : ", particle at " + particle.transform.position);
	}
}
