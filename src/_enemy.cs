/*
 * Controls one enemy ship: it fires at one of the three ship columns, breaks apart when hit, and
 * hands control back to the controller. Its Endmove opens the player's shooting turn, and the
 * controller calls shooting after a dodge. The two-shot variant reports the turn result itself
 * after two seconds, while a single shot passes isCheck true to its bullet.
 */
using UnityEngine;
using System.Collections;

public class _enemy : MonoBehaviour {
	
	public bool isSkill_2Shot;
	public Animation _anim;
	public SpriteRenderer cg;
	public SpriteRenderer cg_WaveMove;
	public ParticleSystem Smoke;
	public Transform[] bodyart;
	public Transform targetshooting;
	public Sprite[] art;
	public float speeddown;
	public float speedUp;
	public float speedSide;
	public float speedTuoq;
	/// <summary>
	/// Set by HitMe, it makes Update sink the hull at speeddown.
	/// </summary>
	bool dead = false;

	public void HitMe(){
		dead  =true;
		// art[1] replaces the sprite, and turning the collider off stops further hits.
		cg.sprite = art[1];
		gameObject.collider2D.enabled = false;
		Destroy(gameObject,4f);

		GAMECONTROLLER_.GAME.Gen_.GenBottle(transform.position);
		StartCoroutine(_COIN());
		// Each body part is detached, given physics and flung with a random sideways force, an
		// upward force between half and one and a half times speedUp, and a torque; the smoke
		// restarts on each pass.
		for(int i = 0 ; i< bodyart.Length;i++){
				Smoke.gameObject.SetActive(true);
				Smoke.Stop();
				Smoke.Play();
				bodyart[i].transform.parent = null;
				bodyart[i].gameObject.AddComponent<Rigidbody2D>();
				bodyart[i].rigidbody2D.AddForce(Vector2.right*  Random.Range(-speedSide,speedSide ));
				bodyart[i].rigidbody2D.AddForce(Vector2.up*  Random.Range(speedUp*0.5f,speedUp*1.5f ));
				bodyart[i].rigidbody2D.AddTorque(Random.Range(-speedTuoq,speedTuoq));
				Destroy(bodyart[i].gameObject,4f);
			}
		}
	IEnumerator _COIN(){
		GameObject coin = Instantiate(GAMECONTROLLER_.GAME.Gen_.Coin_prefabs,transform.position,Quaternion.identity) as GameObject;
		// The coin rises to y = 10 over 1.5 s and is destroyed as the move ends; its sound plays
		// at 0.7 s.
		Destroy(coin,1.5f);
		Vector3 post = coin.transform.position;
		post.y = 10;
		iTween.MoveTo(coin ,post,1.5f);
		yield return new WaitForSeconds(0.7f);
		Sound_.sound.Play(Sound_.sound._list._sound_Sfx_Coin);
		}
	public void Endmove(){
		Destroy(cg_WaveMove.gameObject);
		GAMECONTROLLER_.GAME.ConnextTurn(TurnType.ShootingType);
		GAMECONTROLLER_.GAME.NextWaveTurnEnd();

		}
	public void shooting(){
			// Two bullets leave 0.1 s apart, neither of them checking; reCheckshot then reports
			// Enemy_hitShipPlayer or Enemy_hitGround depending on whether the ship died.
			if(isSkill_2Shot){
			StartCoroutine(_2Shot(false,0));
			StartCoroutine(_2Shot(false,0.1f));
			
					StartCoroutine(reCheckshot());
				}else{
					normalShot(true);
					}
				}
		IEnumerator _2Shot(bool check , float time){
			yield return new WaitForSeconds(time);
			normalShot(check);
			}
		IEnumerator reCheckshot(){
				yield return new WaitForSeconds(2F);
			if(GAMECONTROLLER_.GAME.Ship_.dead){
					GAMECONTROLLER_.GAME.CheckTurn(eEventType.Enemy_hitShipPlayer);
				}else{
					GAMECONTROLLER_.GAME.CheckTurn(eEventType.Enemy_hitGround);
					}
			}
		void normalShot(bool ischeck){
			_anim.Stop();
			_anim.Play("atkEnemy");
			 
			Sound_.sound.Play(Sound_.sound._list._sound_Sfx_atk);
			GameObject bullet = Instantiate(GAMECONTROLLER_.GAME.Gen_.bullet_prefabs, targetshooting.position , transform.rotation)as GameObject;
			bullet.GetComponent<bullet_>().BulletBy_ = BulletBy.Enemy;
			bullet.GetComponent<bullet_>().isCheck = ischeck;
			float range = 0;
			// The integer range gives 0, 1 or 2, one value for each column.
			int  choiceRange = UnityEngine.Random.Range(0 , 3);
			if(choiceRange == 0) range = DirShipY.Ly_dir;
			if(choiceRange == 1) range = DirShipY.Cy_dir;
			if(choiceRange == 2) range = DirShipY.Ry_dir;
			Vector3 newpost = Vector3.zero;
			newpost.y-=1.5f;
			newpost.x = range;
			// Enemy shots ignore wind; the target is the chosen column at y -1.5, and the radius
			// is negated.
			bullet.GetComponent<mover>().deltra_rang = 0 ;
			bullet.GetComponent<mover>().myVector_ = newpost;
			bullet.GetComponent<mover>().radius = bullet.GetComponent<mover>().radius*-1;
			bullet.GetComponent<mover>().Start_now();
			// Bullets are removed after 2 s whatever they hit.
			Destroy (bullet,2);
			}
		void Update(){
			if(dead){
				transform.Translate(Vector3.down*speeddown*Time.deltaTime);
				}
			}
	}
