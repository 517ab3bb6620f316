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

	static LVL ShootAt(bool zombie)
	{
		var lvl = Started(1, 1);
		Host.Walker(zombie);
		Host.Frames(1);
		lvl.Pricel.GetComponent<FireHIt>().Fire();
		Host.Frames(1);
		return lvl;
	}

	[Fact]
	public void ShootingTheLastZombieWins()
	{
		var lvl = ShootAt(true);
		Assert.True(lvl.PanelWin.activeSelf);
		Assert.False(lvl.PanelLose.activeSelf);
	}

	[Fact]
	public void ShootingAPersonLoses()
	{
		var lvl = ShootAt(false);
		Assert.True(lvl.PanelLose.activeSelf);
		Assert.False(lvl.PanelWin.activeSelf);
	}
}
