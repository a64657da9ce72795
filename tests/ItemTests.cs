/*
 * Tests the items and the scenery through play commands. Most start with Game.Playing at the first
 * shooting turn. Items come either from clicking a bottle spawned from its prefab or straight from
 * UI_.itemGen, and are used by tapping their buttons in the grid. The tests then check the ship's
 * flags, the live bullets, the aim line and the turn that follows.
 */
using UnityEngine;
using Xunit;

public class ItemTests
{
	/// <summary>
	/// Places a bottle on the y = 0 line at the given x.
	/// </summary>
	static GameObject Bottle(float x)
	{
		return (GameObject)Object.Instantiate(Game.G.Gen_.bottle_prefabs, new Vector3(x, 0, 0), Quaternion.identity);
	}

	/// <summary>
	/// Projects the world position through the game camera and clicks there. dx shifts the click
	/// that many screen pixels to the right, and both coordinates are truncated to whole pixels.
	/// </summary>
	static void Click(GameObject g, float dx = 0)
	{
		Vector3 p = Game.G.CamaraScreen.Cam.WorldToScreenPoint(g.transform.position);
		Game.Run("click " + (int)(p.x + dx) + " " + (int)p.y);
	}

	/// <summary>
	/// The 0.6 s wait lets the item reach the grid before it is tapped or counted.
	/// </summary>
	static void Give(ItemType type)
	{
		Game.G.UI_.itemGen((int)type);
		Game.Run("wait 0.6");
	}

	/// <summary>
	/// Leaves the Shoot button held after one second, so the caller can read the aim while the
	/// power grows and must release it itself.
	/// </summary>
	static void AimWithTheGuideline()
	{
		Game.Playing();
		Give(ItemType.xmark);
		Game.Run("tap Guideline", "press Shoot", "wait 1");
	}

	[Fact]
	public void ATappedBottleGivesAnItemOrTheOfferAndATapBesideItNothing()
	{
		Game.Playing();
		GameObject bottle = Bottle(40);
		// A click 200 pixels to the right misses, so the bottle stays and the grid stays empty.
		Click(bottle, 200);
		Assert.False(bottle == null);
		Assert.Equal(0, Game.G.UI_._uiGrid.transform.childCount);
		// With seed 2 the click gives the guideline item, and with seed 1 below it opens
		// RebornPage instead.
		Random.seed = 2;
		Click(bottle);
		Game.Run("wait 0.6");
		Assert.True(bottle == null);
		Assert.Equal(ItemType.xmark, Game.G.UI_._uiGrid.transform.GetChild(0).GetComponent<_item>()._ItemType);
		Random.seed = 1;
		Click(Bottle(30));
		Assert.Equal("RebornPage", Game.Page);
	}

	[Fact]
	public void ARocketMakesTheNextShotSixScatteredBullets()
	{
		Game.Playing();
		Give(ItemType.Rocket);
		Game.Run("tap Rocket");
		Assert.True(Game.G.Ship_.SuperShoot);
		Game.Shoot(35);
		// 0.55 s after release the six scattered bullets are live, and the rocket flag is already
		// spent.
		Game.Run("wait 0.55");
		Assert.Equal(6, Host.Live<bullet_>().FindAll(b => b.SuperBullet).Count);
		Assert.False(Game.G.Ship_.SuperShoot);
		Game.Run("wait 3");
		Assert.Equal(TurnType.DoggeTyppe, GAMECONTROLLER_._isTurnNow);
	}

	[Fact]
	public void TheGuidelineFollowsPowerAndWindUntilTheShot()
	{
		AimWithTheGuideline();
		_shipshooting ship = Game.G.Ship_;
		Assert.True(ship.Xmark.enabled);
		// Point 19, the last one checked here, lies within 1 below power plus wind. For example,
		// with power 20 and wind 2 it falls between 21 and 22.
		Assert.InRange(ship.XmarkLine.positions[19].x, ship.Power + ship.Wind - 1, ship.Power + ship.Wind);
		Game.Run("release Shoot");
		Assert.False(ship.isXmark);
		Assert.False(ship.XmarkLine.enabled);
	}

	[Fact]
	public void TheBarrierThrowsOffTheNextHitAndDropsAtTheShootingTurn()
	{
		Game.Playing();
		Give(ItemType.def);
		Game.Run("tap Barrier");
		Assert.True(Game.G.Ship_.cgDef.enabled);
		// This shot misses as in Game.Lose, and setting all three directions to the centre one
		// makes the enemy's shot land whichever way the ship is steered.
		Game.Shoot(30);
		Game.Run("wait 3");
		DirShipY.Ly_dir = DirShipY.Ry_dir = DirShipY.Cy_dir;
		Game.Run("tap Centre", "wait 4");
		// The barrier took the hit, and it is down again once the shooting turn comes back.
		Assert.False(Game.G.Ship_.dead);
		Assert.Equal(TurnType.ShootingType, GAMECONTROLLER_._isTurnNow);
		Assert.False(Game.G.Ship_.Def);
		Assert.False(Game.G.Ship_.cgDef.enabled);
	}

	[Fact]
	public void ItemsWorkOnlyInTheShootingTurnAndTheGridKeepsOneOfEachType()
	{
		Game.Playing();
		Give(ItemType.Rocket);
		Give(ItemType.Rocket);
		// The second rocket adds no second button.
		Assert.Equal(1, Game.G.UI_._uiGrid.transform.childCount);
		Game.Shoot(30);
		Game.Run("wait 3");
		Give(ItemType.def);
		// After the missed shot it is no longer the shooting turn, so both taps do nothing, yet
		// the barrier still joins the rocket in the grid.
		Game.Run("tap Rocket", "tap Barrier");
		Assert.False(Game.G.Ship_.SuperShoot);
		Assert.False(Game.G.Ship_.Def);
		Assert.Equal(2, Game.G.UI_._uiGrid.transform.childCount);
	}

	[Fact]
	public void SceneryDriftsAndGoesAtTheEndLineAndAShotRockSinks()
	{
		Game.Playing();
		// Waits long enough for scenery to spawn.
		Game.Run("wait 25");
		Assert.NotEmpty(Host.Live<ObjbackMove_>());
		// While the view moves, a cloud at x = -14 is removed within 3 s, but a bottle at the same
		// x stays.
		GAMECONTROLLER_.MoveView = true;
		GameObject cloud = (GameObject)Object.Instantiate(Game.G.Gen_.Clound_prefabs[0], new Vector3(-14, 20, 0), Quaternion.identity);
		GameObject bottle = Bottle(-14);
		Game.Run("wait 3");
		Assert.True(cloud == null);
		Assert.False(bottle == null);
		GAMECONTROLLER_.MoveView = false;
		GameObject rock = (GameObject)Object.Instantiate(Game.G.Gen_.Noke_prefabs, new Vector3(36, 7.8f, 0), Quaternion.identity);
		// A still rock at x = 36 lies in the arc of a shot aimed at 50, so the shot hits it. The
		// rock then loses its collider, spins and sinks below y = 0.
		rock.GetComponent<ObjbackMove_>().speed = 0;
		Game.Shoot(50);
		Game.Run("wait 1");
		Assert.False(rock.GetComponent<BoxCollider2D>().enabled);
		Assert.True(rock.transform.GetChild(0).GetComponent<TweenRotation>().enabled);
		Assert.True(rock.transform.position.y < 0);
		Game.Run("wait 1");
		Assert.Equal(TurnType.DoggeTyppe, GAMECONTROLLER_._isTurnNow);
	}

	[Fact]
	public void KeySFlipsTheAimArcAndKeyAFliesAlongIt()
	{
		AimWithTheGuideline();
		textpro guide = Game.G.Ship_.Xmark;
		// The guide starts at g = -40, and point 10 of the line holds a number.
		Assert.Equal(-40, guide.g);
		Assert.False(float.IsNaN(Game.G.Ship_.XmarkLine.positions[10].y));
		// S flips g to 40 and leaves point 10 as NaN, and a second S flips it back.
		Game.Run("key S", "wait 0.02");
		Assert.Equal(40, guide.g);
		Assert.True(float.IsNaN(Game.G.Ship_.XmarkLine.positions[10].y));
		Game.Run("key S");
		Assert.Equal(-40, guide.g);
		Vector3 at = Game.G.Ship_.Xmark.transform.position;
		float end = Game.G.Ship_.XmarkLine.positions[19].x;
		// A moves the mark at once, and within 1.7 s it settles within 1 of the line's end x, read
		// before the key.
		Game.Run("key A", "wait 0.2");
		Assert.NotEqual(at.x, Game.G.Ship_.Xmark.transform.position.x);
		Game.Run("wait 1.5");
		Assert.InRange(Game.G.Ship_.Xmark.transform.position.x, end - 1, end + 1);
	}

	[Fact]
	public void EachEventPlaysItsSound()
	{
		Game.Playing();
		Game.HitEnemy();
		Give(ItemType.xmark);
		Game.Run("tap Guideline");
		Game.Lose();
		// A hit, a guideline tap and a loss together log every one of these clips as "sound: "
		// lines.
		foreach (string clip in new[] { "Move", "atk", "hitShip", "Coin", "getPoint", "click", "hitGround", "over" })
			Assert.Contains("sound: " + clip, Game.Output.ToString());
	}
}
