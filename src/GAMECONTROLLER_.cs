/*
 * Runs the turn loop of a duel between the player's ship and a series of generated enemy ships.
 * Play starts a wave with NextWaveTurn, and the enemy's Endmove then opens the shooting turn
 * through ConnextTurn. Bullet results come back to CheckTurn as eEventType values. After half a
 * second it switches to dodging, to a new wave or to shooting again, or it ends the game. Other
 * components read the static GAME instance and the flags MoveView, isCanShooting and _isTurnNow to
 * learn the current phase.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GAMECONTROLLER_ : MonoBehaviour {
	/// <summary>
	/// Set in Start, so it holds the last instance whose Start ran; other components reach the
	/// controller through it.
	/// </summary>
	public static GAMECONTROLLER_ GAME;
	public _ui UI_;
	/// <summary>
	/// Current phase; _item reads it to decide whether its button is clickable.
	/// </summary>
	public static TurnType _isTurnNow  ;

	public MatreralMoveSet_ Ground_;
	public _shipshooting Ship_;
	public genaration_ Gen_;
	
	public ScreenSetup CamaraScreen;
	public int Point;

	Vector3 postcam;
	/// <summary>
	/// Filled by Man_ objects as they start, cleared at each new wave, and sped up when the game
	/// ends.
	/// </summary>
	public static  List<SpriteAnimation_> ManEnemyList = new List<SpriteAnimation_>();
	public static bool GamePlaying = false;
	/// <summary>
	/// While true, every ObjbackMove_ translates; NextWaveTurn sets it and NextWaveTurnEnd clears
	/// it.
	/// </summary>
	public static bool MoveView = false;
	/// <summary>
	/// Opened by ConnextTurn for a shooting turn and closed by the ship's first shot, so only one
	/// shot is fired per turn.
	/// </summary>
	public static bool isCanShooting = false;
	public _enemy ShipEnemyNow;
	/// <summary>
	/// Scount is one past the next friend entry to check; it is kept across waves so each
	/// _FriendsPost call resumes where the last one stopped.
	/// </summary>
	bool isCanPostfriends=false;
	int Scount;
	// Use this for initialization
	void Start () {
		GAME = this;
		StartCoroutine(instan());
		
	}

	 IEnumerator instan( ){
		// Waits to the end of the frame before touching OpenPage_.op, then saves the camera's
		// resting position for sheck.
		yield return new WaitForEndOfFrame();
		if(!GamePlaying){
			OpenPage_.op.GamePlay.SetActive(false);
			}
			GamePlaying = false;
		postcam = CamaraScreen.Cam.gameObject.transform.position;

		
		}
	public void Play(){
		OpenPage_.op.GamePlay.SetActive(true);
		GamePlaying = true;
		_AsdFuntion.ads.ShowAdmob(false);
		initfriendpost();
		NextWaveTurn();
		// Moves the ship to the centre column without letting the enemy fire.
		_Dogge(0,false);
		}	
	public void sheck(float time){
		// Resetting to the saved position first keeps repeated shakes from drifting the camera
		// away.
		CamaraScreen.Cam.gameObject.transform.position = postcam;
		iTween.ShakePosition(CamaraScreen.Cam.gameObject,postcam*0.1f,time);
		}
	public	void CheckTurn(eEventType _eEventType){
			StartCoroutine(Link(_eEventType));
			 
		}
	IEnumerator Link(eEventType _eEventType){
		yield return new WaitForSeconds(0.5f);
		if(!Ship_.dead){
			if(_eEventType == eEventType.Player_hitGround){
					ConnextTurn( TurnType.DoggeTyppe);
					}
			if(_eEventType == eEventType.Player_hitShipEnemy){
					NextWaveTurn();
					}
			if(_eEventType == eEventType.Enemy_hitGround){
					_Dogge(0,false);
					ConnextTurn( TurnType.ShootingType);
					}
			}
		// Handled outside the alive check because this event is raised only after the ship is
		// already dead.
		if(_eEventType == eEventType.Enemy_hitShipPlayer){
			StartCoroutine(dead());
			}
		}
	IEnumerator dead(){
		Debug.LogWarning("+++++++++++++++ END GAME !!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
		// Every man on the list speeds up to 20, and the score is reported one second later.
		GamePlaying = false;
		for(int i = 0 ;i<ManEnemyList.Count;i++){
			ManEnemyList[i].speed = 20;
			}
		yield return new WaitForSeconds(1f);
		GameState_.DeadEvent(Point);
		Sound_.sound.Play(Sound_.sound._list._sound_Sfx_over);
		}
	public void hideBtm(TurnType type){
		if(type == TurnType.ShootingType){
			iTween.ScaleTo(UI_.shootingbar_.gameObject,Vector3.zero,0.5f);
			}
		if(type == TurnType.DoggeTyppe){
			iTween.ScaleTo(UI_.doggebar_.gameObject,Vector3.zero,0.5f);
			}
		}
	public void ConnextTurn(TurnType turn){
		if(!Ship_.dead){

		// Both bars are hidden first so that only the new turn's bar shows.
		UI_.shootingbar_.gameObject.SetActive(false);
		UI_.doggebar_.gameObject.SetActive(false);
		if(turn == TurnType.ShootingType){
			// Each shooting turn gets a fresh wind.
			ChangeWind();
			isCanShooting = true;
			// A shield lasts only until the next shooting turn begins.
			if(GAME.Ship_.Def){
					GAME.Ship_.ActiveDef(false);
					}
			GAME.UI_.Activeitem(true);
			// hideBtm leaves the bar scaled to zero, so its scale is restored almost at once
			// before it slides in from y = -50.
			iTween.ScaleTo(UI_.shootingbar_.gameObject,Vector3.one ,0.01f);
			UI_.shootingbar_.gameObject.SetActive(true);
			Vector3 post = UI_.shootingbar_.gameObject.transform.position;
			post.y = -50;
			iTween.MoveFrom(UI_.shootingbar_.gameObject,post,0.5f);
			_isTurnNow = TurnType.ShootingType;
			}else
		if(turn == TurnType.DoggeTyppe){
			GAME.UI_.Activeitem(false);
			iTween.ScaleTo(UI_.doggebar_.gameObject,Vector3.one,0.01f);
			UI_.doggebar_.gameObject.SetActive(true);
			Vector3 post = UI_.doggebar_.gameObject.transform.position;
			post.y = -50;
			iTween.MoveFrom(UI_.doggebar_.gameObject,post,0.5f);
			_isTurnNow = TurnType.DoggeTyppe;
			}
		}
		}

	public void _Dogge(int dir , bool shoot){
		StartCoroutine(moverShipANDEnemyShooting(dir,shoot));
		}
	/// <summary>
	/// Dir -1, 0 and 1 pick the left, centre and right column x from DirShipY, and any other value
	/// keeps the current x. After the 0.5 s move, the enemy fires only when shoot is true.
	/// </summary>
	IEnumerator moverShipANDEnemyShooting(int Dir , bool shoot){
		GAME.hideBtm(TurnType.DoggeTyppe);
		Vector3 post = GAME.Ship_.gameObject.transform.position;
		if(Dir == -1)
		post.x = DirShipY.Ly_dir;
		if(Dir == 0)
		post.x = DirShipY.Cy_dir;
		if(Dir == 1)
		post.x = DirShipY.Ry_dir;

		Sound_.sound.Play(Sound_.sound._list._sound_Sfx_Move);
		iTween.MoveTo(GAME.Ship_.gameObject,post,0.5f);

		yield return new WaitForSeconds(0.5f);
		if(shoot){
			ShipEnemyNow.shooting();
			}
		}
	public void ADDPOINT(int ins){
		Point+=ins;
		// The format groups thousands, so 12345 shows as 12,345.
		UI_._uiPoint.text = Point.ToString("#,##0");
		iTween.ShakeScale(UI_._uiPoint.gameObject,UI_._uiPoint.gameObject.transform.localScale*1.1f,0.3f);
		}
	public void ChangeWind(){
		// With integer arguments the result is a whole number from -10 to 9.
		Ship_.Wind = Random.Range(-10 ,10 );
		if(GAME.UI_.WindZero){
			Ship_.Wind = 0;
			}
		UI_._uiwind.text = Ship_.Wind.ToString("#,##0");
		Vector3 scale = Ground_.gameObject.transform.localScale;
		Vector3 scale_uWind = UI_._uiWindPostMove.gameObject.transform.localScale;
		// Zero counts as positive wind; the ground and the wind arrow are flipped in opposite ways
		// to show the direction.
		if(Ship_.Wind<0){
			scale.x = -100;
			scale_uWind.x = 1;
			}else{
			scale.x =  100;
			scale_uWind.x = -1;
			}
		Ground_.gameObject.transform.localScale = scale;
		// The ground scroll speed is always zero or negative, at half the wind's size: wind -6
		// gives speed -3.
		Ground_.speed = Mathf.Abs(Ship_.Wind/2f) *-1;
		UI_._uiWindPostMove.gameObject.transform.localScale = scale_uWind;
		// Stronger wind shortens the arrow tween: wind 0 gives 1.1 s, wind -6 gives 0.5 s and wind
		// -10 gives 0.1 s.
		UI_._uiWindPostMove.duration = 1.1f- (0.1f*Mathf.Abs(Ship_.Wind));

		// Activating it again copies the new wind into Xmark.
		if(Ship_.isXmark){
					Ship_.ActiveXmark();
					}

		} 
	public void NextWaveTurn(){
		 
		// Men from the previous wave are dropped; the new ship's Man_ objects add themselves when
		// they start.
		ManEnemyList.Clear();
		GAME.UI_.Activeitem(false);
		_isTurnNow = TurnType.isMoving;
		  
		// The integer range excludes the upper bound, so the index always falls inside the prefab
		// array.
		int enemytype  = Random.Range(0 , GAME.Gen_.ListEnemy_prefabs.Length);
		ShipEnemyNow = Gen_.GenShip(enemytype).GetComponent<_enemy>();
		_FriendsPost(ShipEnemyNow.gameObject.transform);
		// Scenery scrolls until the enemy calls NextWaveTurnEnd.
		MoveView = true;
		}
	public void NextWaveTurnEnd(){
		MoveView = false;
		}
	void initfriendpost(){
		// Posting is enabled only when friend data exists.
		Scount = FB_instan._fbDatalist.Count;
		if(Scount!=0){
			isCanPostfriends=true;
			}
		Debug.LogWarning("isCanPostfriends:"+isCanPostfriends);
		}
	/// <summary>
	/// Walks the friend list downward from Scount until it finds an entry scoring above Point. On
	/// an exact score match it stops and attaches that friend's picture to the enemy, unless the
	/// entry is the current user. Example with scores [50,30,10], Scount 3 and Point 10: index 2 is
	/// not above 10, so Scount becomes 2; index 2 equals 10, so picture 2 is posted. Reaching index
	/// 0 turns posting off.
	/// </summary>
	public void _FriendsPost(Transform post){
		if(isCanPostfriends){
		Debug.LogWarning("_FriendsPost !!");
		bool check = true;
		while(check){
			if(FB_instan._fbDatalist[Scount-1].score > Point){
				check = false;
			}else{
			Scount--;
			Debug.LogWarning("FB_instan._fbDatalist[Scount].score:"+FB_instan._fbDatalist[Scount].score+" ==   Point:"+Point);
			if(FB_instan._fbDatalist[Scount].score == Point){
						UnityEngine.Debug.LogWarning("genpost !!");
						check = false;
						if(FB_instan._fbDatalist[Scount].id !=FB.UserId){
							StartCoroutine(genpost(Scount,post));
							}
						}

			if(Scount==0){
				check  =false;
				isCanPostfriends = false;
				}
			}// end else score
			}
		}
		}
	IEnumerator genpost(int index , Transform post){
		// Parented to the enemy so that the picture travels with it.
		GameObject friendsposts = Instantiate(Gen_.friends_post,post.position,Quaternion.identity) as GameObject;
		friendsposts.transform.parent = post;
		string url = FB_instan._fbDatalist[index].image_profile;
		WWW www = new WWW(url);
		yield return www;
		// The texture is assigned to the first child's material once the download finishes.
		friendsposts.transform.GetChild(0).gameObject.GetComponent<MeshRenderer>().material.mainTexture = www.texture;
		}
}
/// <summary>
/// Turn phases; isMoving covers the approach of a new wave.
/// </summary>
public enum TurnType {
	ShootingType,
	DoggeTyppe,
	isMoving
	}
/// <summary>
/// Outcomes reported to CheckTurn.
/// </summary>
public enum eEventType {
	Player_hitGround,
	Player_hitShipEnemy,
	Enemy_hitGround,
	Enemy_hitShipPlayer
	}
