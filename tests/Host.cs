using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Lays out each test's scene with the game's classes, as the editor would, and runs its frames.
static class Host
{
	static int loads;

	static Host()
	{
		foreach (var name in new[] { "Splash", "MainMenu", "LevelMenu", "Level1", "Level2" })
		{
			SceneManager.AddScene(name, () => { });
		}
	}

	public static void Load(Action layout = null)
	{
		// Each call uses a new name, because LoadScene by name picks the last scene added under
		// that name.
		var name = "Test" + loads++;
		SceneManager.AddScene(name, layout ?? (() => { }));
		SceneManager.LoadScene(name);
		// Prefs are cleared and the time scale reset before the frame that runs the layout, so any
		// values the layout sets survive.
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		Player.Frame(0.1f);
	}

	public static void Frames(int count, float seconds = 0.1f)
	{
		for (int i = 0; i < count; i++)
		{
			Player.Frame(seconds);
		}
	}

	public static string Output(Action act)
	{
		var printed = new StringWriter();
		var console = Console.Out;
		Console.SetOut(printed);
		act();
		Console.SetOut(console);
		return printed.ToString();
	}

	public static void Touch(float x, float y, TouchPhase phase)
	{
		Input.touches = new[] { new Touch { position = new Vector2(x, y), phase = phase } };
		Player.Frame(0.1f);
	}

	public static AudioSource Music()
	{
		var music = Add<AudioSource>();
		music.gameObject.AddComponent<BGM>();
		return music;
	}

	public static T Add<T>(string tag = "Untagged", float x = 0, float z = 0) where T : Component, new()
	{
		var obj = new GameObject(typeof(T).Name) { tag = tag };
		obj.transform.localPosition = new Vector3(x, 0, z);
		return obj.AddComponent<T>();
	}

	public static LVL Level(int zombies, int people)
	{
		var lvl = Add<LVL>();
		lvl.ZombieCount2 = zombies;
		lvl.PeopleCount2 = people;
		lvl.MyLVL = 3;
		lvl.zCountText = Add<Text>();
		lvl.TimeC = Add<Text>();
		foreach (var panel in new[] { "PanelStart", "PanelMain", "PanelWin", "PanelLose", "PanelLoseTime", "PanelPause" })
		{
			// Every panel field is set by name through reflection, so all six panels are non-null.
			typeof(LVL).GetField(panel).SetValue(lvl, new GameObject(panel));
		}
		var fire = Add<FireHIt>("Pricel");
		fire.aud = fire.gameObject.AddComponent<AudioSource>();
		fire.aud2 = fire.gameObject.AddComponent<AudioSource>();
		fire.gameObject.AddComponent<Collider2D>();
		lvl.Pricel = fire.gameObject;
		return lvl;
	}

	public static StickZombieOnOff Walker(bool zombie, float x = 0, float z = 5)
	{
		var walk = Add<EnemyWalk>("Untagged", x, z);
		// Start and end are the same point, so the walker has no distance to cover.
		walk.posXstart = walk.posXend = walk.transform.position;
		walk.gameObject.AddComponent<Collider>();
		var stick = walk.gameObject.AddComponent<StickZombieOnOff>();
		stick.isZombie = zombie;
		stick.StickSkin = Add<Animator>().gameObject;
		stick.ZombieSkin = Add<Animator>().gameObject;
		stick.StickSkin.transform.parent = stick.ZombieSkin.transform.parent = walk.transform;
		return stick;
	}
}
