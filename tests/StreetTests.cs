/*
 * Exercises touch, walking and scenery scripts with Host-simulated touches and frames of a given
 * length, checking positions, tags and animator flags.
 */
using UnityEngine;
using Xunit;

public class StreetTests
{
	[Fact]
	public void CrosshairIsDraggedOnlyByAFingerThatStartsOnIt()
	{
		Host.Load();
		Host.Add<Camera>("Untagged", 0, -10);
		var pricel = Host.Add<MuvePricel>("Pricel");
		pricel.gameObject.AddComponent<Collider2D>();
		Host.Add<Collider2D>("Untagged", 3);
		// A touch that begins on the other collider at x 3 starts no drag, so the move leaves the
		// crosshair at the origin.
		Host.Touch(3, 0, TouchPhase.Began);
		Host.Touch(5, 5, TouchPhase.Moved);
		Assert.Equal(Vector3.zero, pricel.transform.position);
		Host.Touch(0, 0, TouchPhase.Began);
		Host.Touch(4, 2, TouchPhase.Moved);
		Assert.Equal(new Vector3(4, 2, 0), pricel.transform.position);
		// Ending the touch clears dragging, so later moves are ignored.
		Host.Touch(4, 2, TouchPhase.Ended);
		Assert.False(pricel.dragging);
		Host.Touch(7, 7, TouchPhase.Moved);
		Assert.Equal(new Vector3(4, 2, 0), pricel.transform.position);
	}

	[Fact]
	public void CrosshairSnapsToATapOnThePricelPanel()
	{
		Host.Load();
		Host.Add<Camera>("Untagged", 0, -10);
		Host.Add<Collider>("Pricel", 0, 5).size = new Vector3(20, 20, 1);
		Host.Add<Collider>("Zombie", -5, 2);
		var pricel = Host.Add<PricelUI>("Untagged", 0, -20);
		// A tap inside the large Pricel collider moves PricelUI there with z 0. A tap on the
		// Zombie collider leaves it in place.
		Host.Touch(3, 2, TouchPhase.Began);
		Assert.Equal(new Vector3(3, 2, 0), pricel.transform.position);
		Host.Touch(-5, 0, TouchPhase.Began);
		Assert.Equal(new Vector3(3, 2, 0), pricel.transform.position);
	}

	[Fact]
	public void WalkerStartsAgainAtTheEndAndIsGoneASecondAfterDying()
	{
		Host.Load();
		var walk = Host.Add<EnemyWalk>("Untagged", 1);
		walk.gameObject.AddComponent<Animator>();
		walk.speed = 1;
		walk.posXstart = new Vector3(5, 0, 0);
		// At speed 1, four frames of 0.25 bring the walker back to posXstart. Once dead, it still
		// exists after four more frames and is gone after a fifth.
		Host.Frames(4, 0.25f);
		Assert.Equal(new Vector3(5, 0, 0), walk.transform.localPosition);
		walk.isDead = true;
		Host.Frames(4, 0.25f);
		Assert.True(walk.GetComponent<Animator>().GetBool("isDead"));
		Assert.Contains(walk.gameObject, GameObject.all);
		Host.Frames(1, 0.25f);
		Assert.DoesNotContain(walk.gameObject, GameObject.all);
	}

	[Fact]
	public void PersonInTheZoneTurnsZombieAndBackOnLeaving()
	{
		Host.Load();
		Host.Add<ZombieTrigger>("Untagged", 3, 5).gameObject.AddComponent<Collider>().isTrigger = true;
		var man = Host.Walker(false);
		var walk = man.GetComponent<EnemyWalk>();
		walk.speed = 1;
		walk.posXend = new Vector3(6, 0, 5);
		// Walking at speed 1 toward x 6, the person enters the trigger at x 3 and turns zombie,
		// then turns back after leaving it.
		Host.Frames(25);
		Assert.True(man.isZombie);
		Assert.Equal("Zombie", man.tag);
		Assert.True(man.ZombieSkin.activeSelf && !man.StickSkin.activeSelf);
		Host.Frames(20);
		Assert.False(man.isZombie);
		Assert.Equal("Men", man.tag);
	}

	[Fact]
	public void SceneryLoops()
	{
		Host.Load();
		var smoke = Host.Add<Duhanie>();
		smoke.speed = 1;
		smoke.steps = new[] { new Vector3(0.5f, 0, 0), new Vector3(0.5f, 0.5f, 0) };
		var hand = Host.Add<Ruka>();
		hand.speed = 1;
		hand.EndPos = new Vector3(0, 1, 0);
		var umbrella = Host.Add<UmbrellaRot>();
		// Six frames of 0.25 make 1.5 seconds, which puts the smoke, hand and umbrella at the
		// checked positions and angle.
		Host.Frames(6, 0.25f);
		Assert.Equal(new Vector3(0.5f, 0.25f, 0), smoke.transform.localPosition);
		Assert.Equal(new Vector3(0, 0.5f, 0), hand.transform.localPosition);
		Assert.Equal(-150f, umbrella.transform.eulerAngles.z);
	}
}
