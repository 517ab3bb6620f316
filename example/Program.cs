// The host's part: lays out the game's scenes with its scripts and their inspector values, then
// plays them through the engine stand-in's frames with the taps and touches of a player.
using System;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
	/// <summary>
	/// Each of these fields is reassigned whenever its scene's layout runs, so after a scene is
	/// loaded again it points at the new scene's object, never at the earlier one.
	/// </summary>
	static MainMenu menu;
	static ReturtIMG promo;
	static LevelMenu levelMenu;
	static LVLMenuBTN[] buttons;
	static LVL lvl;
	static FireHIt fire;
	static Transform[] zombies;
	static Transform man;

	/// <summary>
	/// Scenes are only registered here, and a layout runs later, inside the Player.Frame that loads
	/// its scene. Build indices follow the order of AddScene, so index 0 is Splash. The rest drives
	/// the game only by running frames and calling public handlers, and it waits with Until
	/// wherever a scene change or a download takes an unknown number of frames.
	/// </summary>
	static void Main()
	{
		var server = PromoServer.Start();
		// This overrides the value the stub derives from the host's network, so the game sees a
		// local-area connection on any machine.
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		SceneManager.AddScene("Splash", () =>
		{
			var sounds = Make("Sounds");
			sounds.AddComponent<AudioSource>();
			sounds.AddComponent<BGM>();
			// The object is left inactive, so the stub sends BGM neither Start nor Update until
			// something activates it.
			sounds.SetActive(false);
			Add<DontDestroy>("Music").Sounds = sounds;
			var splash = Add<SplashToNextLVL>("Splash");
			splash.timeToSplash = 1;
			splash.img = Image("SplashImage");
		});
		SceneManager.AddScene("MainMenu", () =>
		{
			menu = Add<MainMenu>("Menu");
			menu.BTNOffSound = Make("SoundOffButton");
			menu.PanelExit = Make("ExitPanel");
			Add<GoogleAnalyticsV3>("Analytics");
			Add<Ads>("Ads").appKey = "example-app-key";
			var title = Add<Text>("Title").gameObject.AddComponent<TextLanguage>();
			title.RusText = "Зомби на улице";
			title.EngText = "Zombie street";
			promo = Add<ReturtIMG>("Promo");
			promo.texture = promo.gameObject.AddComponent<RawImage>();
			promo.BTN = Make("PromoButton");
			promo.BTN.SetActive(false);
			// Both URLs point at the loopback server started above, which serves files by name
			// from the promo folder beside the program.
			promo.url1 = server + "promo.png";
			promo.url2 = server + "link.txt";
		});
		SceneManager.AddScene("LevelMenu", () =>
		{
			levelMenu = Add<LevelMenu>("LevelMenu");
			// These are the buttons for levels 1 and 2, which load the scenes Level1 and Level2 by
			// name, so an array index is the level number minus one.
			buttons = new[] { 1, 2 }.Select(LevelButton).ToArray();
			var fade = Add<SplashStartSceneScreen>("Fade");
			fade.timeToSplash = 0.5f;
			fade.img = Image("FadeImage");
		});
		SceneManager.AddScene("Level1", () =>
		{
			// Level returns the inactive zombie template, and it is reused here as the template of
			// the zone spawner.
			var prefab = Level(1, 2, false);
			fire.gameObject.AddComponent<MuvePricel>();
			fire.gameObject.AddComponent<Collider2D>();
			// Two live zombies walk in lanes y 1 and -1 at z 10 toward x -10, and Shoot later aims
			// at their current positions.
			zombies = new[] { Walker("Zombie", true, 1, 1), Walker("Zombie", true, 4, -1) };
			man = Walker("Man", false, 7, 0);
			// This trigger box is centred at (3, 0, 10.5) and is 2 wide on x, so it lies between
			// the man's start at x 7 and his end point at x -10.
			Box("InfectionZone", 3, 10.5f, new Vector3(2, 1, 1)).gameObject.AddComponent<ZombieTrigger>();
			Add<SpawnerZombie>("ZombieSpawner", 10, 0, 10).zombiePRB = prefab;
			Add<SpawnerMwn>("PeopleSpawner", 10, 0, 10).MenPRB = Walker("Man", false, 10, 0, true);
			var smoke = Add<Duhanie>("Smoke", 6, 4, 12);
			smoke.speed = 1;
			smoke.steps = new[] { new Vector3(6, 5, 12), new Vector3(6.5f, 6, 12) };
			var hand = Add<Ruka>("Hand", 2, 3, 12);
			hand.speed = 0.5f;
			hand.StartPos = new Vector3(2, 3, 12);
			hand.EndPos = new Vector3(2, 3.5f, 12);
			Add<UmbrellaRot>("Umbrella", -3, 2, 12);
		});
		SceneManager.AddScene("Level2", () =>
		{
			Level(2, 3, true);
			fire.gameObject.AddComponent<PricelUI>();
			// This is a solid box spanning x -20 to 20, y -10 to 10 and z -5.5 to -4.5. A stub ray
			// cast forward from the camera at z -10 through any point in that range meets it
			// before reaching the walkers at z 10.
			var touchPanel = Box("TouchPanel", 0, -5, new Vector3(40, 20, 1));
			touchPanel.isTrigger = false;
			touchPanel.tag = "Pricel";
			zombies = new[] { Walker("Zombie", true, 0, 1), Walker("Zombie", true, 3, -1) };
			// This trigger strip sits at x -7 and covers lanes y -3 to 3, and its DontEnter is
			// given the level canvas object.
			Box("LoseZone", -7, 10, new Vector3(1, 6, 1)).gameObject.AddComponent<DontEnter>().Canvas = lvl.gameObject;
		});

		Say("Launch");
		SceneManager.LoadScene(0);
		// The splash needs several frames before it moves on, so Until polls until the main menu
		// is the loaded scene.
		Until(() => Application.loadedLevelName == "MainMenu");
		Say("Music playing: " + BGM.Sound.isPlaying + ", language pref " + PlayerPrefs.GetInt("language") + ", title \"" + UnityEngine.Object.FindObjectOfType<Text>().text + "\"");
		menu.BGMOnOff();
		Say("Sound off: BGM pref " + PlayerPrefs.GetInt("BGM") + ", music playing " + BGM.Sound.isPlaying + ", sound-off button " + menu.BTNOffSound.activeSelf);
		menu.BGMOnOff();
		menu.QuitGame();
		Say("Sound on: music playing " + BGM.Sound.isPlaying + "; quit tapped: exit dialog " + menu.PanelExit.activeSelf);
		menu.QuitNo();
		Say("No tapped: exit dialog " + menu.PanelExit.activeSelf);
		// This waits on a real HTTP download of the promo picture and link, which takes wall-clock
		// time. The 2 ms sleeps in Until give the download that time.
		Until(() => promo.BTN.activeSelf && promo.texture.texture != null);
		Say("Promo button shown for " + promo.Linq + ", picture " + (promo.texture.texture != null));
		promo.GoTO();
		Say("Store and channel buttons tapped");
		menu.ADSBTN();
		menu.ADSBTN2();
		menu.PlayGame();
		Until(() => Application.loadedLevelName == "LevelMenu");
		Say("Level 2 locked: " + buttons[1].LuckBTN.activeSelf + "; tapping it");
		// Frames(3) gives any load request the tap made a chance to take effect before the scene
		// name is read, because SceneManager.Load runs at the start of each Player.Frame.
		buttons[1].LoadMyLevel();
		Frames(3);
		Say("Still in " + Application.loadedLevelName + "; tapping level 1");
		buttons[0].LoadMyLevel();
		Until(() => Application.loadedLevelName == "Level1");
		Say("Level 1 shows the " + Panel() + ", time scale " + Time.timeScale + ", music volume " + BGM.Sound.volume);
		lvl.StartGame();
		// At time scale 1, 40 frames of 0.1 s make 4 s of game time, and the 60 frames that follow
		// bring the total to 10 s.
		Frames(40);
		Say("4 s in: " + Panel() + ", zombies to shoot " + lvl.zCountText.text + ", the man inside the infection zone is tagged " + man.tag);
		Frames(60);
		Say("10 s in: the man past the zone is tagged " + man.tag + " again");
		foreach (var zombie in zombies)
		{
			// Each zombie is shot by dragging the crosshair onto it.
			Shoot(zombie, true);
		}
		Say("Level 1 ends with the " + Panel());
		lvl.WinGotoMenu();
		Until(() => Application.loadedLevelName == "LevelMenu");
		Say("Saved progress of level 1: " + PlayerPrefs.GetInt("1") + "; level 2 locked: " + buttons[1].LuckBTN.activeSelf + ", music volume " + BGM.Sound.volume);
		buttons[1].LoadMyLevel();
		Until(() => Application.loadedLevelName == "Level2");
		lvl.StartGame();
		lvl.Pause();
		Say("Level 2 paused: " + Panel() + ", time scale " + Time.timeScale);
		lvl.PuaseNo();
		Say("Resumed: " + Panel() + ", time scale " + Time.timeScale);
		// On level 2 a single tap aims at the first zombie, with no drag. Until then waits up to
		// 500 frames of 0.05 s for the level to stop.
		Shoot(zombies[0], false);
		Until(() => lvl.isGameStop);
		Say("Level 2 ends with the " + Panel() + ", " + lvl.TimeC.text + ", time scale " + Time.timeScale);
		lvl.LoseGotoMenu();
		Until(() => Application.loadedLevelName == "LevelMenu");
		levelMenu.BackTomenu();
		Until(() => Application.loadedLevelName == "MainMenu");
		Say("Back in the main menu; quit and yes tapped");
		menu.QuitGame();
		menu.QuitYes();
		// A last frame runs anything the tap left pending. Once Application.Quit has been called,
		// Player.Frame returns without running a frame.
		Player.Frame(0.1f);
	}

	/// <summary>
	/// With drag, the crosshair is touched where it stands, moved onto the zombie and released,
	/// each touch in its own 0.02 s frame. Without drag, one touch lands on the zombie. Touch
	/// coordinates are world x and y, because the stub camera's ScreenToWorldPoint only adds its
	/// own position. Fire is then called directly, and 16 frames of 0.1 s pass before the next
	/// shot.
	/// </summary>
	static void Shoot(Transform zombie, bool drag)
	{
		var at = zombie.position;
		if (drag)
		{
			var from = fire.transform.position;
			Touch(from.x, from.y, TouchPhase.Began);
			Touch(at.x, at.y, TouchPhase.Moved);
			Touch(at.x, at.y, TouchPhase.Ended);
		}
		else
		{
			Touch(at.x, at.y, TouchPhase.Began);
		}
		fire.Fire();
		Say("Crosshair at " + fire.transform.position + ", shot the zombie at " + at + ": zombies to shoot " + LVL.ZombieCount + ", reload sound " + fire.aud2.isPlaying);
		Frames(16);
	}

	/// <summary>
	/// Exactly one touch is set, with fingerId 0. Player.Frame clears Input.touches at the end of
	/// the frame, so only that one frame sees the touch.
	/// </summary>
	static void Touch(float x, float y, TouchPhase phase)
	{
		Input.touches = new[] { new Touch { position = new Vector2(x, y), phase = phase } };
		Player.Frame(0.02f);
	}

	/// <summary>
	/// This builds the canvas and crosshair that both level scenes share and fills the static lvl
	/// and fire. PanelLoseTime stays null on an untimed level, and Panel skips it. The method
	/// returns the inactive zombie template that all four spawner entries share.
	/// </summary>
	static Transform Level(int number, int zombieCount, bool timed)
	{
		lvl = Add<LVL>("Canvas");
		lvl.MyLVL = number;
		lvl.ZombieCount2 = zombieCount;
		lvl.PeopleCount2 = 1;
		lvl.IsTimeLVL = timed;
		lvl.timeCounter = 20;
		lvl.PanelLoseTime = timed ? Make("TimeoutPanel") : null;
		lvl.zCountText = Add<Text>("ZombieCount");
		lvl.TimeC = Add<Text>("Time");
		lvl.PanelStart = Make("StartPanel");
		lvl.PanelMain = Make("MainPanel");
		lvl.PanelWin = Make("WinPanel");
		lvl.PanelLose = Make("LosePanel");
		lvl.PanelPause = Make("PausePanel");
		Add<Camera>("Camera", 0, 0, -10);
		fire = Add<FireHIt>("Pricel");
		fire.tag = "Pricel";
		fire.aud = fire.gameObject.AddComponent<AudioSource>();
		fire.aud2 = fire.gameObject.AddComponent<AudioSource>();
		lvl.Pricel = fire.gameObject;
		var street = Add<AudioSource>("Street").gameObject.AddComponent<SoundStreet>();
		street.isDay = number == 1;
		street.day = new AudioClip();
		street.night = new AudioClip();
		// dynamic lets one pair of assignments serve whichever spawner type was added. The fields
		// are bound by name at run time, so a field missing on that type throws
		// RuntimeBinderException.
		dynamic spawner = timed ? lvl.gameObject.AddComponent<LvlSpawnerZombieForTime>() : lvl.gameObject.AddComponent<ZombieSpawner2>();
		var prefab = Walker("Zombie", true, 10, 0, true);
		// This makes four spawn points at x 10 and z 10, in lanes y -1.5, -0.5, 0.5 and 1.5.
		spawner.Spawner = new[] { -1.5f, -0.5f, 0.5f, 1.5f }.Select(y => Make("SpawnPoint", 10, y, 10)).ToArray();
		spawner.ZombieMan = new[] { prefab, prefab, prefab, prefab };
		return prefab;
	}

	/// <summary>
	/// The box is placed at (x, 0, z), so the second argument is depth, not y. Boxes start as
	/// triggers, and a caller that wants a solid box turns isTrigger off.
	/// </summary>
	static Collider Box(string name, float x, float z, Vector3 size)
	{
		var box = Add<Collider>(name, x, 0, z);
		box.isTrigger = true;
		box.size = size;
		return box;
	}

	static LVLMenuBTN LevelButton(int number)
	{
		var button = Add<LVLMenuBTN>("Level" + number + "Button");
		button.myLevel = number;
		button.Loadlevel = "Level" + number;
		button.LuckBTN = Make("Lock");
		button.TextUI = Make("Number");
		return button;
	}

	/// <summary>
	/// Each walker heads from its start toward (-10, y, 10) and keeps its own lane y. With prefab
	/// set the object stays inactive, so it gets no frames and serves only as a template; the
	/// stub's Instantiate activates each copy.
	/// </summary>
	static Transform Walker(string name, bool zombie, float x, float y, bool prefab = false)
	{
		var walk = Add<EnemyWalk>(name, x, y, 10);
		walk.speed = 1;
		walk.posXstart = walk.transform.position;
		walk.posXend = new Vector3(-10, y, 10);
		walk.gameObject.AddComponent<Collider>();
		var stick = walk.gameObject.AddComponent<StickZombieOnOff>();
		stick.isZombie = zombie;
		// The skins are children, so they follow the walker's position and are copied along with
		// it by Instantiate.
		stick.StickSkin = Make("StickSkin", parent: walk.transform);
		stick.StickSkin.AddComponent<Animator>();
		stick.ZombieSkin = Make("ZombieSkin", parent: walk.transform);
		stick.ZombieSkin.AddComponent<Animator>();
		walk.gameObject.SetActive(!prefab);
		return walk.transform;
	}

	static GameObject Image(string name)
	{
		var image = Make(name);
		image.AddComponent<Image>();
		image.SetActive(false);
		return image;
	}

	/// <summary>
	/// The parent is set before localPosition, so x, y and z are relative to the parent when there
	/// is one.
	/// </summary>
	static GameObject Make(string name, float x = 0, float y = 0, float z = 0, Transform parent = null)
	{
		var obj = new GameObject(name);
		obj.transform.parent = parent;
		obj.transform.localPosition = new Vector3(x, y, z);
		return obj;
	}

	/// <summary>
	/// The new() constraint is required because the stub's AddComponent constructs the component
	/// itself.
	/// </summary>
	static T Add<T>(string name, float x = 0, float y = 0, float z = 0) where T : Component, new() => Make(name, x, y, z).AddComponent<T>();

	/// <summary>
	/// This gives the name of the first active panel in this fixed order. Null entries, such as
	/// PanelLoseTime on level 1, are skipped, and First throws InvalidOperationException when no
	/// panel is active.
	/// </summary>
	static string Panel() => new[] { lvl.PanelStart, lvl.PanelMain, lvl.PanelWin, lvl.PanelLose, lvl.PanelLoseTime, lvl.PanelPause }.First(p => p != null && p.activeSelf).name;

	/// <summary>
	/// Each frame advances the game by 0.1 s with no real-time wait.
	/// </summary>
	static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
		{
			Player.Frame(0.1f);
		}
	}

	/// <summary>
	/// The condition is checked before each frame. The loop stops after 500 frames, 25 s of game
	/// time, even if the condition never holds, and raises no error. The 2 ms sleep gives the
	/// download and server threads real time between frames.
	/// </summary>
	static void Until(Func<bool> done)
	{
		for (int i = 0; i < 500 && !done(); i++)
		{
			Player.Frame(0.05f);
			Thread.Sleep(2);
		}
	}

	static void Say(string line)
	{
		Console.WriteLine("== " + line);
	}
}
