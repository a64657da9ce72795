/*
 * Plays battle rounds through the stub host and checks the state each step of a round leaves
 * behind. It covers the enemy and turn set up when play starts, a hit that scores and replaces the
 * enemy, shots that miss and hand over to the dodge turn, and an enemy hit that sinks the player's
 * ship. Each test starts with Game.Playing and lets time pass only through the waits it gives
 * Game.Run. Results of coroutines and delayed destroys are therefore asserted only after those
 * waits.
 */
using UnityEngine;
using Xunit;

public class BattleTests
{
	[Fact]
	public void PlayBringsAnEnemyAndTheShootingTurn()
	{
		Game.Playing();
		Assert.True(OpenPage_.op.GamePlay.activeSelf);
		Assert.False(Advertising.bannerShown);
		float x = Game.G.ShipEnemyNow.transform.position.x;
		Assert.InRange(x, 50, 60);
		Assert.Single(GAMECONTROLLER_.ManEnemyList);
		Assert.InRange(GAMECONTROLLER_.ManEnemyList[0].speed, 2, 7);
		Assert.True(Game.G.UI_.shootingbar_.gameObject.activeSelf);
		Assert.Equal(Game.G.Ship_.Wind.ToString("#,##0"), Game.G.UI_._uiwind.text);
		float wind = Game.G.Ship_.Wind;
		// Worked example for a wind of -3: the ground's x scale is -100, its speed is -1.5, the
		// wind marker's x scale is 1 and its duration is 1.1 - 0.3 = 0.8.
		Assert.Equal(wind < 0 ? -100 : 100, Game.G.Ground_.transform.localScale.x);
		Assert.Equal(-Mathf.Abs(wind / 2), Game.G.Ground_.speed);
		Assert.Equal(wind < 0 ? 1 : -1, Game.G.UI_._uiWindPostMove.transform.localScale.x);
		Assert.Equal(1.1f - 0.1f * Mathf.Abs(wind), Game.G.UI_._uiWindPostMove.duration, 3);
		Assert.True(GAMECONTROLLER_.isCanShooting);
	}

	[Fact]
	public void AHitSinksTheEnemyScoresAndBringsTheNextWave()
	{
		Game.Playing();
		_enemy first = Game.G.ShipEnemyNow;
		Game.HitEnemy();
		Assert.Equal(1, Game.G.Point);
		Assert.Equal("1", Game.G.UI_._uiPoint.text);
		Assert.Equal("EnemyWreck", first.cg.sprite.name.Replace("TwoGuns", ""));
		Assert.NotSame(first, Game.G.ShipEnemyNow);
		Game.Run("wait 3");
		// This uses the stub's == on Object, where a destroyed object equals null. Assert.Null
		// would check the raw reference, which is still set, and fail.
		Assert.True(first == null);
		Assert.Equal(TurnType.ShootingType, GAMECONTROLLER_._isTurnNow);
	}

	[Fact]
	public void AMissIntoTheSeaGivesTheDodgeTurn()
	{
		Game.Playing();
		Game.Shoot(30);
		Game.Run("wait 3");
		Assert.Equal(0, Game.G.Point);
		Assert.Equal(TurnType.DoggeTyppe, GAMECONTROLLER_._isTurnNow);
		Assert.True(Game.G.UI_.doggebar_.gameObject.activeSelf);
		Assert.False(Game.G.UI_.shootingbar_.gameObject.activeSelf);
	}

	[Fact]
	public void APowerNoArcReachesThrowsTheBulletOutAsAMiss()
	{
		Game.Playing();
		Game.Shoot(5);
		Assert.Contains("OUT!!", Game.Output.ToString());
		Game.Run("wait 3");
		Assert.Equal(TurnType.DoggeTyppe, GAMECONTROLLER_._isTurnNow);
	}

	[Fact]
	public void AHitLateInTheFlightEndsTheShotOnce()
	{
		Game.Playing();
		Game.Shoot(30);
		bullet_ shot = Host.Live<bullet_>()[0];
		// The host skips Update on a disabled behaviour. The test can then put the bullet on the
		// enemy by hand, late in the flight, and check that the hit scores only once.
		shot.GetComponent<mover>().enabled = false;
		Game.Run("wait 3.2");
		shot.transform.position = Game.G.ShipEnemyNow.transform.position;
		Game.Run("wait 1.5");
		Assert.Equal(1, Game.G.Point);
		Assert.Equal(TurnType.isMoving, GAMECONTROLLER_._isTurnNow);
	}

	[Fact]
	public void AnEnemyMissBringsTheShipBackAndTheShootingTurn()
	{
		Game.Playing();
		Game.Shoot(30);
		Game.Run("wait 3", "tap Left");
		DirShipY.Ly_dir = DirShipY.Ry_dir = DirShipY.Cy_dir = 30;
		Game.Run("wait 0.6");
		Assert.Equal(0, Game.G.Ship_.transform.position.x, 1);
		Game.Run("wait 4");
		Assert.False(Game.G.Ship_.dead);
		Assert.Equal(TurnType.ShootingType, GAMECONTROLLER_._isTurnNow);
		Assert.Equal(30, Game.G.Ship_.transform.position.x, 1);
	}

	[Fact]
	public void AnEnemyHitSinksTheShipAndEndsTheRound()
	{
		Game.Playing();
		Game.Lose();
		Assert.True(Game.G.Ship_.dead);
		Assert.Equal("ShipWreck", Game.G.Ship_.cg.sprite.name);
		Assert.All(GAMECONTROLLER_.ManEnemyList, m => Assert.Equal(20, m.speed));
		Assert.Equal("DeadPage", Game.Page);
		Game.G.CheckTurn(eEventType.Enemy_hitGround);
		Game.Run("wait 1");
		Assert.Equal(TurnType.DoggeTyppe, GAMECONTROLLER_._isTurnNow);
		Assert.False(Game.G.UI_.shootingbar_.gameObject.activeSelf);
	}
}
