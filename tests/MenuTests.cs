/*
 * Checks the splash, main menu, level menu, language and music scripts by adding them through
 * Host, stepping frames and reading PlayerPrefs, Application.loadedLevelName and the text
 * Host.Output captures. Menu and Button create the GameObjects these scripts toggle, so tests can
 * read activeSelf on them.
 */
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
	static MainMenu Menu()
	{
		Host.Load();
		Host.Music();
		var menu = Host.Add<MainMenu>();
		menu.BTNOffSound = new GameObject("sound off");
		menu.PanelExit = new GameObject("exit");
		return menu;
	}

	static LVLMenuBTN Button(int level)
	{
		var button = Host.Add<LVLMenuBTN>();
		button.myLevel = level;
		// Loadlevel names the scene that LoadMyLevel opens. LuckBTN is shown while the level is
		// locked.
		button.Loadlevel = "Level" + level;
		button.LuckBTN = new GameObject("lock");
		button.TextUI = new GameObject("number");
		return button;
	}

	[Fact]
	public void SplashFadesInThenLoadsBuildIndexOne()
	{
		Host.Load();
		var splash = Host.Add<SplashToNextLVL>();
		splash.timeToSplash = 1;
		splash.img = Host.Add<Image>().gameObject;
		splash.img.SetActive(false);
		// With timeToSplash 1, the image appears within twelve frames and fades to full alpha, and
		// then MainMenu loads.
		Host.Frames(12);
		Assert.True(splash.img.activeSelf);
		Host.Frames(75);
		Assert.True(splash.img.GetComponent<Image>().color.a > 0.99f);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void MainMenuTogglesMusicAsksBeforeQuittingAndPlays()
	{
		var menu = Menu();
		Host.Frames(1);
		menu.BGMOnOff();
		// Turning music off stores 1 under BGM, stops the shared source and shows the off button.
		Assert.Equal(1, PlayerPrefs.GetInt("BGM"));
		Assert.False(BGM.Sound.isPlaying);
		Assert.True(menu.BTNOffSound.activeSelf);
		menu.QuitGame();
		Assert.True(menu.PanelExit.activeSelf);
		menu.QuitNo();
		Assert.False(menu.PanelExit.activeSelf);
		var printed = Host.Output(() =>
		{
			menu.ADSBTN();
			menu.ADSBTN2();
			menu.QuitYes();
		});
		// QuitYes sets Application.quit, so it is reset to false for later tests.
		Application.quit = false;
		Assert.Contains("opens market://details?id=com.example.shooter", printed);
		Assert.Contains("opens https://www.youtube.com/", printed);
		Assert.Contains("quits", printed);
		menu.PlayGame();
		Host.Frames(1);
		Assert.Equal("LevelMenu", Application.loadedLevelName);
	}

	[Theory]
	[InlineData("ru-RU", 0, "Зомби")]
	[InlineData("en-US", 1, "Zombies")]
	public void MenuSetsTheLanguageFromTheSystemAndTextsFollowIt(string culture, int language, string shown)
	{
		CultureInfo.CurrentUICulture = new CultureInfo(culture);
		Menu();
		var text = Host.Add<Text>();
		var translated = text.gameObject.AddComponent<TextLanguage>();
		translated.RusText = "Зомби";
		translated.EngText = "Zombies";
		Host.Frames(1);
		// The language comes from CurrentUICulture, with Russian storing 0 and English 1, and
		// TextLanguage writes the matching text. A later change to the key is picked up on the
		// next frame.
		Assert.Equal(language, PlayerPrefs.GetInt("language"));
		Assert.Equal(shown, text.text);
		PlayerPrefs.SetInt("language", 1 - language);
		Host.Frames(1);
		Assert.NotEqual(shown, text.text);
	}

	[Fact]
	public void MusicIsKeptAcrossScenesAndLoweredInTheStreet()
	{
		Host.Load();
		var sounds = Host.Music().gameObject;
		sounds.SetActive(false);
		Host.Add<DontDestroy>().Sounds = sounds;
		Host.Frames(2);
		var music = BGM.Sound;
		// DontDestroy brings up an object other than the inactive Sounds. That object plays and
		// survives the next Host.Load.
		Assert.NotSame(sounds, music.gameObject);
		Assert.True(music.isPlaying);
		SoundStreet street = null;
		var day = new AudioClip();
		Host.Load(() =>
		{
			street = Host.Add<SoundStreet>();
			street.gameObject.AddComponent<AudioSource>();
			street.isDay = true;
			street.day = day;
		});
		Assert.Contains(music.gameObject, GameObject.all);
		Assert.Same(day, street.aud.clip);
		Assert.True(street.aud.isPlaying);
		// A daytime SoundStreet plays its day clip and lowers the kept music to 0.1. Loading
		// LevelMenu raises it back to 1.
		Assert.Equal(0.1f, music.volume);
		LevelMenu levelMenu = null;
		Host.Load(() => levelMenu = Host.Add<LevelMenu>());
		Assert.Equal(1f, music.volume);
		levelMenu.BackTomenu();
		Host.Frames(1);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void LevelMenuOpensLevelOneAndLevelsAfterAWin()
	{
		LVLMenuBTN first = null, second = null;
		Host.Load(() =>
		{
			Host.Music();
			Time.timeScale = 0;
			Host.Add<LevelMenu>();
			first = Button(1);
			second = Button(2);
			var fade = Host.Add<SplashStartSceneScreen>();
			fade.timeToSplash = 0.5f;
			fade.img = Host.Add<Image>().gameObject;
		});
		var menuScene = Application.loadedLevelName;
		Assert.Equal(1, Time.timeScale);
		Assert.True(first.onLoad);
		Assert.True(second.LuckBTN.activeSelf);
		// Level 2 is locked, so the scene is unchanged ninety frames later, while level 1 loads
		// after the fade.
		second.LoadMyLevel();
		Host.Frames(90);
		Assert.Equal(menuScene, Application.loadedLevelName);
		first.LoadMyLevel();
		Host.Frames(90);
		Assert.Equal("Level1", Application.loadedLevelName);
		Host.Load(() =>
		{
			// A win stored under key 1 unlocks the level 2 button built afterwards.
			PlayerPrefs.SetInt("1", 1);
			second = Button(2);
		});
		Assert.True(second.onLoad);
		Assert.False(second.LuckBTN.activeSelf);
	}

	[Fact]
	public void AdsStartAnalyticsAndAppodealAndALevelEndShowsTheAd()
	{
		var printed = Host.Output(() =>
		{
			Host.Load();
			Host.Add<GoogleAnalyticsV3>();
			Host.Add<Ads>().appKey = "key";
			Host.Frames(1);
			var lvl = Host.Level(1, 0);
			Host.Frames(1);
			lvl.WinGotoMenu();
		});
		Assert.Contains("Analytics session starts", printed);
		Assert.Contains("Analytics screen MainMenu", printed);
		Assert.Contains("location permission check off", printed);
		Assert.Contains("Appodeal initialize key", printed);
		Assert.Contains("Appodeal show ad types 1: shown", printed);
	}
}
