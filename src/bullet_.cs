/*
 * Handles a bullet's impact. Hit reads the object that entered CC and, by tag and by BulletBy_,
 * calls BoomEnemy or BoomPlayer and then BoomDestroy. BoomDestroy plays sound and explosion
 * effects, reports turn events to GAMECONTROLLER_.GAME, schedules the bullet's destruction and
 * calls dis. A 4 second coroutine started in Start reports a ground hit if the bullet has hit
 * nothing by then. SuperBullet suppresses player ground reports from impacts, and isCheck gates
 * every enemy report.
 */
using UnityEngine;
using System.Collections;

public class bullet_ : MonoBehaviour {
	
	
	/// <summary>
	/// Source of the entered object, which Hit and the noke branch read repeatedly.
	/// </summary>
	public CollisionCheck2D_ CC;

	public SpriteRenderer cg;
	
	
	public BulletBy BulletBy_;
	public bool SuperBullet;
	public bool isCheck;
	
	/// <summary>
	/// Runs only if the bullet has hit nothing (dis stops it) and still exists after 4 s. It then
	/// reports a ground hit for its owner, regardless of SuperBullet or isCheck.
	/// </summary>
	private IEnumerator timeout()
	{
		yield return new WaitForSeconds(4);
		
		if(BulletBy_==BulletBy.Player)
		{
			GAMECONTROLLER_.GAME.CheckTurn(eEventType.Player_hitGround);
		}
		
		if(BulletBy_==BulletBy.Enemy)
		{
			GAMECONTROLLER_.GAME.CheckTurn(eEventType.Enemy_hitGround);
		}
		Destroy(this.gameObject);
		
	}
	
	
	/// <summary>
	/// Turns off the mover and hands the bullet to physics: gravity 5, a push of 400 to 599 each
	/// right and up, and a random spin.
	/// </summary>
	public void out_()
	{
		Debug.Log("OUT!!");
			mover _mover=gameObject.GetComponent<mover>();
		_mover.enabled=false;
		this.gameObject.rigidbody2D.isKinematic=false;
		this.gameObject.rigidbody2D.fixedAngle=false;
		this.gameObject.rigidbody2D.gravityScale=5;
		
		this.gameObject.rigidbody2D.AddForce(Vector2.right*UnityEngine.Random.Range(400,600));
		this.gameObject.rigidbody2D.AddForce(Vector2.up*UnityEngine.Random.Range(400,600));
		this.gameObject.rigidbody2D.AddTorque(UnityEngine.Random.Range(-1000,1000));
	}
	
	// Use this for initialization
	void Start () {
			
		StartCoroutine(timeout());
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void Hit()
	{
		if(BulletBy_==BulletBy.Player)
		{
			
			// Tags are tested one after another. Player bullets react to noke, ground and enemy
			// and ignore the Player tag.
			if(CC.getEnter().tag=="noke")
			{
			BoomDestroy("noke");
			}
		
			if(CC.getEnter().tag=="ground")
			{
			
				BoomDestroy("ground");

			}
			if(CC.getEnter().tag=="enemy")
			{
			// The enemy is told it was hit before the bullet's own effects and turn event run.
			BoomEnemy(CC.getEnter().gameObject);
				BoomDestroy("enemy");
			}
			
			
			
		}
		
		
		// Enemy bullets react to noke, ground and Player and ignore the enemy tag.
		if(BulletBy_==BulletBy.Enemy)
		{
			
			if(CC.getEnter().tag=="noke")
			{
			BoomDestroy("noke");
			}
			
			if(CC.getEnter().tag=="ground")
			{
				BoomDestroy("ground");

			}
			if(CC.getEnter().tag=="Player")
			{
				
				// If HitPlayer returns false, BoomDestroy is skipped and the bullet stays active.
				if(BoomPlayer(CC.getEnter().gameObject) )
				{
					
				BoomDestroy("Player");
				}
			}
			
		}
		
		
		
	}
	
	void BoomEnemy(GameObject obj)
	{
		if(obj.GetComponent<_enemy>()!=null)
		{
			obj.GetComponent<_enemy>().HitMe();
		}
	}
	
	/// <summary>
	/// Returns false when the object has no _shipshooting, so no destroy follows.
	/// </summary>
	bool BoomPlayer(GameObject obj)
	{
		
		bool ret=false;
		if(obj.GetComponent<_shipshooting>()!=null)
		{
			ret = obj.GetComponent<_shipshooting>().HitPlayer(this.gameObject);
		}
		
		return ret;
	}
	
	/// <summary>
	/// Each type that matches adds its own effects and events. All types then share the scheduled
	/// destroy, sheck and dis.
	/// </summary>
	void BoomDestroy(string type)
	{
		
		if(type=="ground")
		{
			Sound_.sound.Play(Sound_.sound._list._sound_Sfx_hitGround);
			Instantiate(GAMECONTROLLER_.GAME.Gen_.SphExp_prefabs,this.gameObject.transform.position, Quaternion.identity);
			
			if(BulletBy_==BulletBy.Player&&SuperBullet==false)
			{
				
				GAMECONTROLLER_.GAME.CheckTurn(eEventType.Player_hitGround);
			}
			
			if(BulletBy_==BulletBy.Enemy&&isCheck==true)
			{
				
				GAMECONTROLLER_.GAME.CheckTurn(eEventType.Enemy_hitGround);
			}
		}
		if(type=="enemy"||type=="Player")
		{
			Sound_.sound.Play(Sound_.sound._list._sound_Sfx_hitShip);
			GameObject boom=Instantiate(GAMECONTROLLER_.GAME.Gen_.boomExp_prefabs,this.gameObject.transform.position, Quaternion.identity) as  GameObject;
			
			
			// The explosion grows from zero scale over the same 0.5 seconds it lives.
			Destroy(boom, 0.5f);
			iTween.ScaleFrom(boom, Vector3.zero, 0.5f);
			
			if(BulletBy_==BulletBy.Player)
			{
				// Any player bullet, super or not, sets the flag, reports the hit and adds one
				// point.
				GAMECONTROLLER_.GAME.Ship_.SuperBulletHitEnemyThis=true;
				GAMECONTROLLER_.GAME.CheckTurn(eEventType.Player_hitShipEnemy);
				GAMECONTROLLER_.GAME.ADDPOINT(1);	
				
			}
			
			if(BulletBy_==BulletBy.Enemy&&isCheck==true)
			{
				GAMECONTROLLER_.GAME.CheckTurn(eEventType.Enemy_hitShipPlayer);
			}
			
			
		}
		if(type=="noke")
		{
			
			
			// The hit noke swaps its own rotation tween for its child's, resets its rotation,
			// drops at speed 20 with no collider, and is destroyed after 5 seconds.
			CC.getEnter().transform.GetChild(0).gameObject.GetComponent<TweenRotation>().enabled=true;
			CC.getEnter().GetComponent<TweenRotation>().enabled=false;
			CC.getEnter().transform.rotation=Quaternion.identity;
			
			
			CC.getEnter().GetComponent<ObjbackMove_>().Dir=Vector3.down;
			CC.getEnter().GetComponent<ObjbackMove_>().speed=20;
			
			CC.getEnter().collider2D.enabled=false;
			Destroy(CC.getEnter().gameObject,5);
			
			
			
			// Scheduled before the 1 second destroy below, so this bullet goes after 0.1 seconds.
			Destroy(this.gameObject,0.1f);
			
			Sound_.sound.Play(Sound_.sound._list._sound_Sfx_hitShip);
			GameObject boom=Instantiate(GAMECONTROLLER_.GAME.Gen_.boomExp_prefabs,this.gameObject.transform.position, Quaternion.identity) as  GameObject;
			
			
			Destroy(boom, 0.5f);
			iTween.ScaleFrom(boom, Vector3.zero, 0.5f);
			if(BulletBy_==BulletBy.Player&&SuperBullet==false)
			{
				
				GAMECONTROLLER_.GAME.CheckTurn(eEventType.Player_hitGround);
			}
			
			if(BulletBy_==BulletBy.Enemy&&isCheck==true)
			{
				
				GAMECONTROLLER_.GAME.CheckTurn(eEventType.Enemy_hitGround);
			}
			
		}
		
		
		
		
		Destroy(this.gameObject,1);
		GAMECONTROLLER_.GAME.sheck(0.5f);
		// Called last, so the effects above are spawned from the bullet's position before it goes
		// idle.
		dis();
	}
	/// <summary>
	/// Disabling the sprite and collider right away stops a second Hit during the destroy delay;
	/// stopping the timeout stops a second turn event.
	/// </summary>
	private void dis()
	{
		
		StopAllCoroutines();
		    cg.enabled = false;

			gameObject.collider2D.enabled=false;
		
	}
}
/// <summary>
/// Owner of a bullet, which picks the tags it reacts to and the turn events it reports.
/// </summary>
public enum BulletBy
{
	Player,
	Enemy
}
