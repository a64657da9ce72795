/*
 * Drives the player ship: aiming by Power, firing with wind, taking hits, and its shield and
 * aim-guide power-ups. shooting runs only while the controller's isCanShooting flag is open and
 * closes it. It then fires either one wind-bent bullet or a volley of six, and a volley that never
 * hits the enemy sends Player_hitGround. HitPlayer either wrecks the ship or, with the shield up,
 * knocks the incoming bullet away.
 */
using UnityEngine;
using System.Collections;
public static class DirShipY{
	public static float Ly_dir;
	/// <summary>
	/// Ly_dir has no initializer, so the left column sits at x 0.
	/// </summary>
	public static float Ry_dir = 20;
	public static float Cy_dir = 10;
	}
public class _shipshooting : MonoBehaviour {
	public static _shipshooting ship;
	public float Wind;
	public float Power;

	public Transform _target;
	public Transform _shootingPoint;
	public Animation _anim;
	public bool SuperShoot;
	public bool Def;

	public SpriteRenderer cg;
	public SpriteRenderer cgDef;
	public Sprite[] art;

	public Transform[] bodyart;
	public ParticleSystem Smoke;

	public bool dead = false;
		



	public textpro Xmark;
	public LineRenderer XmarkLine;
	private float speedbartemp;
	public bool isXmark;
	public bool SuperBulletHitEnemyThis ;

	// Update is called once per frame
	void Update (){
		if(dead){
			transform.Translate(Vector3.down*2f*Time.deltaTime);
			}
		}
	/// <summary>
	/// Returns dead, which is true after an unshielded hit and otherwise whatever it already was.
	/// </summary>
	public bool HitPlayer(GameObject obj){
		if(!Def){
		Debug.Log("HitPlayer");
		dead = true;
		cg.sprite = art[1];
		gameObject.collider2D.enabled = false;
			
			for(int i = 0 ; i< bodyart.Length ;i++){
				Smoke.gameObject.SetActive(true);
				Smoke.Stop();
				Smoke.Play();
				bodyart[i].transform.parent = null;
				bodyart[i].gameObject.AddComponent<Rigidbody2D>();
				// The scatter forces use fixed ranges, unlike the enemy's configurable ones.
				bodyart[i].rigidbody2D.AddForce(Vector2.right*  Random.Range(-1000 ,1000));
				bodyart[i].rigidbody2D.AddForce(Vector2.up*  Random.Range(500f ,1500f));
				bodyart[i].rigidbody2D.AddTorque(Random.Range(-1000 ,1000));
				Destroy(bodyart[i].gameObject,4);
				}
			}else{
				// def
				mover m = obj.GetComponent<mover>();
				// The bullet's scripted motion stops and physics takes over, flinging it right and
				// upward under gravity scale 5.
				m.enabled = false;
				obj.rigidbody2D.isKinematic = false;
				obj.rigidbody2D.fixedAngle = false;
				obj.rigidbody2D.gravityScale = 5;
				obj.rigidbody2D.AddForce(Vector2.right*  Random.Range(1000 ,2000));
				obj.rigidbody2D.AddForce(Vector2.up*  Random.Range(800 ,1000));
				obj.rigidbody2D.AddTorque(Random.Range(-1000 ,1000));
				Destroy(obj.gameObject,3);


				}
		return dead;
		}
	public void ActiveDef (bool isUse ){
		Def = isUse;
		cgDef.enabled = isUse;
		if(isUse){iTween.ScaleFrom(cgDef.gameObject , Vector3.zero,0.5f);}
		}
	public void ActiveXmark(){
		isXmark = true;
		// Captures the wind at this moment, which is why ChangeWind activates it again after
		// changing the wind.
		Xmark.deltra_rang = Wind;
		Xmark.enabled = true;
		XmarkLine.enabled = true;
		}
	public void UnActiveXmark(){
		isXmark = false;
		Xmark.enabled = false;
		XmarkLine.enabled = false;
		}

	public void shooting(){
			if(GAMECONTROLLER_.isCanShooting){
										// Closed before firing so that further calls in the same
										// turn do nothing.
										GAMECONTROLLER_.isCanShooting= false;

				if(!SuperShoot){
				norShot();
				 }else{
				 SuperShot();
				 }
				// Any shot uses up the aim guide.
				if(isXmark){
					UnActiveXmark();
					}

			}

			}
		void norShot(){
			_anim.Stop();
			_anim.Play("atk");
			Sound_.sound.Play(Sound_.sound._list._sound_Sfx_atk);
			GameObject bullet = Instantiate(GAMECONTROLLER_.GAME.Gen_.bullet_prefabs, _shootingPoint.position , transform.rotation)as GameObject;
			Vector3 setpos = _target.position;
			 
			// Only the target's x is set from Power; its y and z stay as placed.
			setpos.x = Power;
			_target.position = setpos;
			bullet.GetComponent<bullet_>().BulletBy_ = BulletBy.Player;
			bullet.GetComponent<bullet_>().SuperBullet = false;
			bullet.GetComponent<mover>().deltra_rang = Wind ;
			bullet.GetComponent<mover>().myVector_ = _target.position ;
			bullet.GetComponent<mover>().Start_now();
			// When the computed time_foc is NaN, the bullet is passed to out_ at once.
			if(float.IsNaN(bullet.GetComponent<mover>().time_foc)){
				bullet.GetComponent<bullet_>().out_();
				}
			 
			}
			void SuperShot(){
				// The super shot works only once, and the hit flag is reset for reCheckshot.
				SuperShoot = false;
				SuperBulletHitEnemyThis = false;
				// Six bullets are fired at 0, 0.1, 0.2, 0.3, 0.4 and 0.5 s.
				for(int i = 0 ; i < 6 ;i++){
					StartCoroutine(shot(0.1f*i));
					}
				StartCoroutine(reCheckshot());
				}
			IEnumerator reCheckshot(){
				yield return new WaitForSeconds(2.5f);
				// If SuperBulletHitEnemyThis is still false after 2.5 s, the volley counts as a
				// miss and the dodge turn follows.
				if(!SuperBulletHitEnemyThis){
					GAMECONTROLLER_.GAME.CheckTurn(eEventType.Player_hitGround);
					}
				}
			IEnumerator shot(float time){
				yield return new WaitForSeconds(time);
				_anim.Stop();
				_anim.Play("atk");
				Sound_.sound.Play(Sound_.sound._list._sound_Sfx_atk);
				GameObject bullet = Instantiate(GAMECONTROLLER_.GAME.Gen_.bullet_prefabs, _shootingPoint.position , transform.rotation)as GameObject;
				Vector3 newpost = _target.position;
				// Each bullet's x scatters within ±10 of Power, so Power 40 gives 30 to 50.
				newpost.x = Power - Random.Range (-10f ,10f );
				_target.position = newpost;
				bullet.GetComponent<bullet_>().BulletBy_ = BulletBy.Player;
				bullet.GetComponent<bullet_>().SuperBullet = true;
				bullet.GetComponent<mover>().deltra_rang = Wind ;
				bullet.GetComponent<mover>().myVector_ = _target.position  ;
				bullet.GetComponent<mover>().Start_now();
				}
		}
