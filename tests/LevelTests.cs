/*
 * Drives the level controller through Host, which loads a scene, builds a level with given zombie
 * and person counts and steps frames, then checks panels, Time.timeScale, the static LVL counters
 * and saved progress. Started is the usual setup: a frame after building lets the level settle
 * before StartGame, and a frame after it lets the start take effect, so tests begin from a running
 * level. Shots go through the FireHIt component on lvl.Pricel at walkers placed by Host.Walker.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests
{
	static LVL Started(int zombies, int people)
	{
		Host.Load();
		var lvl = Host.Level(zombies, people);
		Host.Frames(1);
		lvl.StartGame();
		Host.Frames(1);
		return lvl;
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void ShootingTheLastZombieWinsAndShootingAPersonLoses(bool zombie)
	{
		var lvl = Started(1, 1);
		// The theory flag picks the walker type. With one zombie and one person, hitting the
		// zombie leaves none and shows PanelWin, while hitting the person shows PanelLose.
		Host.Walker(zombie);
		Host.Frames(1);
		lvl.Pricel.GetComponent<FireHIt>().Fire();
		Host.Frames(1);
		Assert.Equal(zombie, lvl.PanelWin.activeSelf);
		Assert.Equal(!zombie, lvl.PanelLose.activeSelf);
	}

	[Fact]
	public void LevelWaitsFrozenShowsTheCountAndPauses()
	{
		Host.Load();
		var lvl = Host.Level(2, 1);
		Host.Frames(1);
		Assert.True(lvl.PanelStart.activeSelf);
		// Before StartGame the level waits on PanelStart with time stopped, and zCountText shows
		// the zombie count given to Host.Level.
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("2", lvl.zCountText.text);
		lvl.StartGame();
		lvl.Pause();
		Assert.True(lvl.PanelPause.activeSelf);
		Assert.Equal(0, Time.timeScale);
		// PuaseNo goes back to PanelMain at timeScale 1. PauseYes loads LevelMenu and also sets
		// timeScale back to 1, so the menu does not stay frozen.
		lvl.PuaseNo();
		Assert.True(lvl.PanelMain.activeSelf);
		Assert.Equal(1, Time.timeScale);
		lvl.Pause();
		lvl.PauseYes();
		Host.Frames(1);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("LevelMenu", Application.loadedLevelName);
	}

	[Fact]
	public void RestartReloadsTheSameScene()
	{
		LVL lvl = null;
		// The level is built inside the Host.Load callback, so the reloaded scene builds it again
		// and reassigns lvl. The NotSame check depends on that.
		Host.Load(() => lvl = Host.Level(1, 0));
		var scene = Application.loadedLevelName;
		var first = lvl;
		first.StartGame();
		first.Restart();
		Host.Frames(1);
		Assert.Equal(scene, Application.loadedLevelName);
		Assert.NotSame(first, lvl);
		Assert.True(lvl.PanelStart.activeSelf);
	}

	[Fact]
	public void WinningSavesProgressUnderTheLevelNumberAndLosingDoesNot()
	{
		var lvl = Started(1, 0);
		lvl.LoseGotoMenu();
		Host.Frames(1);
		Assert.Equal("LevelMenu", Application.loadedLevelName);
		// Progress uses the level number as a PlayerPrefs key, here 3. Losing leaves the key
		// unset, so GetInt returns 0.
		Assert.Equal(0, PlayerPrefs.GetInt("3"));
		lvl.WinGotoMenu();
		Assert.Equal(1, PlayerPrefs.GetInt("3"));
	}

	[Fact]
	public void TimedLevelLosesOnTheClockOnlyOnceStarted()
	{
		Host.Load();
		var lvl = Host.Level(1, 0);
		lvl.IsTimeLVL = true;
		lvl.timeCounter = 2;
		// The clock counts only after StartGame, so the five frames before it change nothing. With
		// timeCounter 2, the panel is still hidden nine frames after the start and shown after
		// eleven.
		Host.Frames(5);
		lvl.StartGame();
		Host.Frames(9);
		Assert.False(lvl.PanelLoseTime.activeSelf);
		Host.Frames(2);
		Assert.True(lvl.PanelLoseTime.activeSelf);
		Assert.Equal("Time:0", lvl.TimeC.text);
	}

	[Fact]
	public void FireKillsThenWaitsAndAMissChangesNothing()
	{
		var lvl = Started(2, 1);
		var fire = lvl.Pricel.GetComponent<FireHIt>();
		var zombie = Host.Walker(true);
		// A second zombie stands at x 3. Moving the FireHIt transform selects which walker each
		// shot can hit.
		Host.Walker(true, 3);
		Host.Frames(1);
		fire.Fire();
		Assert.True(zombie.isDead && zombie.GetComponent<EnemyWalk>().isDead);
		Assert.Equal(1, LVL.ZombieCount);
		Assert.True(fire.aud.isPlaying && fire.aud2.isPlaying);
		Host.Frames(10);
		fire.transform.position = new Vector3(3, 0, 0);
		// After a kill the gun waits, so a shot at the second zombie ten frames later still leaves
		// ZombieCount at 1.
		fire.Fire();
		Assert.Equal(1, LVL.ZombieCount);
		Host.Frames(6);
		Assert.True(zombie.ZombieSkin.GetComponent<Animator>().GetBool("isDead"));
		// There is no walker at x 6, so this shot misses and both counts stay the same. After the
		// wait, a shot at x 3 kills the second zombie.
		fire.transform.position = new Vector3(6, 0, 0);
		fire.Fire();
		Host.Frames(16);
		Assert.Equal(1, LVL.ZombieCount);
		Assert.Equal(1, LVL.PeopleCount);
		fire.transform.position = new Vector3(3, 0, 0);
		fire.Fire();
		Assert.Equal(0, LVL.ZombieCount);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void ZombieEnteringTheLoseZoneStopsTheLevelUnlessItIsWon(bool won)
	{
		var lvl = Started(5, 0);
		// ZombieCount is set directly, so the zone sees either a won level or one still in play.
		LVL.ZombieCount = won ? 0 : 5;
		lvl.PanelLoseTime.SetActive(false);
		var zone = Host.Add<DontEnter>("Untagged", -2, 5);
		zone.Canvas = lvl.gameObject;
		zone.gameObject.AddComponent<Collider>().isTrigger = true;
		var walk = Host.Walker(true).GetComponent<EnemyWalk>();
		walk.speed = 1;
		walk.posXend = new Vector3(-5, 0, 5);
		Host.Frames(15);
		Assert.True(lvl.isGameStop);
		Assert.Equal(won, lvl.PanelWin.activeSelf);
		Assert.Equal(!won, lvl.PanelLoseTime.activeSelf);
		// Only the loss stops time. A won level keeps timeScale at 1.
		Assert.Equal(won ? 1 : 0, Time.timeScale);
	}

	/// <summary>
	/// Counts live objects at an exact x whose StickZombieOnOff matches the flag. Through ?., an
	/// object without that component matches neither flag.
	/// </summary>
	static int Walkers(bool zombie, float x) => GameObject.all.Count(g => g.live && g.transform.position.x == x && g.GetComponent<StickZombieOnOff>()?.isZombie == zombie);

	[Fact]
	public void SpawnersSendZombiesEveryFiveSecondsAndPeopleEveryNine()
	{
		Host.Load();
		var zombie = Host.Walker(true);
		var man = Host.Walker(false);
		// The source walkers are deactivated, so only the copies the spawners place at their own x
		// are counted.
		zombie.gameObject.SetActive(false);
		man.gameObject.SetActive(false);
		Host.Add<SpawnerZombie>("Untagged", 7).zombiePRB = zombie.transform;
		Host.Add<SpawnerMwn>("Untagged", 9).MenPRB = man.transform;
		Host.Frames(52);
		Assert.Equal(1, Walkers(true, 7));
		Assert.Equal(0, Walkers(false, 9));
		Host.Frames(40);
		Assert.Equal(1, Walkers(true, 7));
		Assert.Equal(1, Walkers(false, 9));
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void EachKillSendsOneZombieFromOneOfFourPoints(bool timed)
	{
		var lvl = Started(3, 0);
		var prefab = Host.Walker(true);
		prefab.GetComponent<EnemyWalk>().posXend.y = 5;
		prefab.gameObject.SetActive(false);
		// All four spawn points are at x 8, so the sent zombie is found there whichever point is
		// picked. dynamic lets one body set the fields both spawner types share.
		var points = Enumerable.Repeat(8, 4).Select(x => Host.Add<Animator>("Untagged", x).gameObject).ToArray();
		dynamic spawner = timed ? lvl.gameObject.AddComponent<LvlSpawnerZombieForTime>() : lvl.gameObject.AddComponent<ZombieSpawner2>();
		spawner.Spawner = points;
		spawner.ZombieMan = Enumerable.Repeat(prefab.transform, 4).ToArray();
		Host.Walker(true);
		Host.Frames(1);
		lvl.Pricel.GetComponent<FireHIt>().Fire();
		Host.Frames(3);
		Assert.Equal(1, Walkers(true, 8));
		var sent = GameObject.all.Select(g => g.GetComponent<EnemyWalk>()).Single(w => w != null && w.transform.position.x == 8);
		// The timed spawner keeps the prefab's posXend.y of 5, and the other spawner sets it to 0.
		Assert.Equal(timed ? 5 : 0, sent.posXend.y);
	}
}
