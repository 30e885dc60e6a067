// Console host: does the engine's part on the stand-in (stubs/UnityEngine). It builds the Title
// and Main scenes, steps frames on typed input and prints what the screen would show.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The scenes, built in code as a scene file would build them. Art and sound are named blanks.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Builders are kept by scene name, a second one replacing the first; LoadScene looks the name
	/// up here, so this must run before any load.
	/// </summary>
	public static void Register()
	{
		Host.Register("Title", BuildTitle);
		Host.Register("Main", BuildMain);
	}

	static void BuildTitle()
	{
		ImitatorController imitator = BuildPlayer();
		Place("Wave", "Wave", 0, 0).AddComponent<WaveLineRenderer>();
		GameObject title = new GameObject("Title");
		title.AddComponent<Animator>();
		// Awake is held back while a scene is being built, so imitator and gameSceneName, set
		// after AddComponent, are already in place when TitleManager's Awake runs.
		TitleManager manager = title.AddComponent<TitleManager>();
		manager.imitator = imitator;
		manager.gameSceneName = "Main";
	}

	static void BuildMain()
	{
		GameObject bar = new GameObject("HungerBar");
		// This Image is handed to PlayerHunger below and found again by name in Status, so both
		// use one instance.
		Image image = bar.AddComponent<Image>();
		BarUI barUI = bar.AddComponent<BarUI>();
		barUI.fullBar = new Sprite { name = "full" };
		barUI.threeQuartersBar = new Sprite { name = "threeQuarters" };
		barUI.halfBar = new Sprite { name = "half" };
		barUI.lowBar = new Sprite { name = "low" };
		Animator gameOver = new GameObject("GameOver").AddComponent<Animator>();
		GameObject wave = Place("Wave", "Wave", 0, 0);
		wave.AddComponent<WaveLineRenderer>();
		wave.AddComponent<TestWaveGenerator>();
		Place("Fly", "Prey", 4, 0);

		// A prefab stays out of the scene list, so it gets no Awake or frame calls and Find never
		// sees it; Instantiate copies its tag, so every clone carries BadSpider.
		GameObject badSpider = Host.Prefab("BadSpider");
		badSpider.tag = "BadSpider";
		badSpider.AddComponent<MoveToPlayer>();
		// The spawner is handed the prefab's BadSpider component; Instantiate on a component
		// returns the matching component of the clone.
		new GameObject("BadSpiderSpawner").AddComponent<BadSpiderSpawner>().badSpider = badSpider.AddComponent<BadSpider>();

		GameObject player = BuildPlayer().gameObject;
		PlayerHunger hunger = player.AddComponent<PlayerHunger>();
		hunger.hungerBar = image;
		hunger.gameOverAnim = gameOver;
		// Each Sound call adds its own AudioSource, so GetComponent<AudioSource> on Player returns
		// the first one, the boing source from BuildPlayer.
		hunger.deathSound = Sound(player, "death");
		player.AddComponent<AttackerController>().chompSound = Sound(player, "chomp");
		player.AddComponent<time_window>();

		GameObject caller = new GameObject("Caller");
		caller.AddComponent<AudioSource>();
		SoundPatternPlayer call = caller.AddComponent<SoundPatternPlayer>();
		call.vibrateSound = new AudioClip { name = "vibrate" };
		call.vibrationPattern = "1110";
		GameObject narrator = new GameObject("Narrator");
		narrator.AddComponent<AudioSource>();
		narrator.AddComponent<Narrations>().clips = new[] { new AudioClip { name = "narration1" }, new AudioClip { name = "narration2" } };

		GameObject spider = Host.Prefab("Spider");
		spider.AddComponent<MoveToPlayer>();
		Place("SpiderSpawner", "Untagged", -4, 2).AddComponent<ObjectSpawner>().spider = spider;
		ObjectSpawner2 food = new GameObject("FoodSpawner").AddComponent<ObjectSpawner2>();
		// The three points share the name FoodPoint, so Find would return only the first; the
		// spawner is given their transforms directly.
		food.spawnPoints = new[] { Place("FoodPoint", "Untagged", -2, 2).transform, Place("FoodPoint", "Untagged", 0, 3).transform, Place("FoodPoint", "Untagged", 2, 2).transform };
		food.food = Host.Prefab("Food");
		food.timeBetweenSpawns = 2;
	}

	static ImitatorController BuildPlayer()
	{
		GameObject player = Place("Player", "Player", 0, 0);
		ImitatorController imitator = player.AddComponent<ImitatorController>();
		player.AddComponent<PatternMatcher>();
		imitator.boingSound = Sound(player, "boing");
		return imitator;
	}

	static GameObject Place(string name, string tag, float x, float z)
	{
		GameObject o = new GameObject(name);
		o.tag = tag;
		o.transform.position = new Vector3(x, 0, z);
		return o;
	}

	static AudioSource Sound(GameObject owner, string clip)
	{
		AudioSource source = owner.AddComponent<AudioSource>();
		source.clip = new AudioClip { name = clip };
		return source;
	}

	/// <summary>
	/// What the screen shows: time, scene, hunger bar, wave line and where each BadSpider is.
	/// </summary>
	public static string Status()
	{
		// Time.time is the frame count times 0.02, so after 50 frames this reads t=1.00.
		string status = "t=" + Time.time.ToString("0.00") + " " + Host.Scene;
		GameObject bar = GameObject.Find("HungerBar");
		// Only Main has a HungerBar; in Title, Find gives null, which converts to false, and the
		// bar is left out.
		if (bar)
		{
			Image image = bar.GetComponent<Image>();
			status += " bar=" + image.fillAmount.ToString("0.00") + " " + image.sprite.name;
		}
		LineRenderer line = GameObject.Find("Wave").GetComponent<LineRenderer>();
		if (line)
		{
			status += " wave=" + line.startWidth.ToString("0.0") + " peak=" + line.Positions.Max(p => p.z).ToString("0.00");
		}
		foreach (GameObject spider in Host.Objects.Where(o => o.tag == "BadSpider"))
		{
			status += " spider=" + spider.transform.position;
		}
		return status;
	}
}

public static class Program
{
	/// <summary>
	/// Each input line: a count of frames, then optionally "mouse X" and the keys pressed down on
	/// the first of them (space, escape, n, c, fire1).
	/// </summary>
	public static void Main(string[] args)
	{
		// Invariant culture makes float.Parse accept a dot as the decimal point and makes the
		// formats in Status print one, whatever the machine's locale.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Scenes.Register();
		SceneManager.LoadScene(args.Length > 0 ? args[0] : "Title");
		string line;
		while (!Host.Quitting && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
			{
				continue;
			}
			// Mouse X is reset for each line and then, since Host never clears it, held for every
			// frame of that line; keys are cleared at the end of each Step, so they count only on
			// the first frame. For example "25 mouse 1 space" steps 25 frames at Mouse X 1 with
			// space down on the first.
			Host.MouseX = 0;
			for (int i = 1; i < words.Length; i++)
			{
				if (words[i] == "mouse" && i + 1 < words.Length)
				{
					Host.MouseX = float.Parse(words[++i]);
				}
				else
				{
					Host.KeysDown.Add(words[i]);
				}
			}
			// A count of zero or less steps nothing but still prints the status; stepping stops
			// early once a frame quits.
			for (int i = int.Parse(words[0]); i > 0 && !Host.Quitting; i--)
			{
				Host.Step();
			}
			Console.WriteLine(Scenes.Status());
		}
	}
}
