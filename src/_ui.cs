/*
 * Drives the in-game UI: a shot power meter, the item grid, bonus offer pages, pausing and menu
 * toggles. While the static atking flag is set between Downshooting and Upshooting, Update sweeps
 * a power value up and down, writes it to _ship.Power and _uiPower, and moves the ship's target
 * when isXmark is set. keepBottle either opens the offer page or spawns a random item under this
 * object. keeptoSlot moves an item into _uiGrid after calling des on grid items of the same type.
 * getBonusAds spawns items of types 0, 1 and 2 and sets WindZero for ten seconds, while most other
 * methods forward button presses to GAMECONTROLLER_.GAME or OpenPage_.op.
 */
using UnityEngine;
using System.Collections;

public class _ui : MonoBehaviour {

	public _shipshooting _ship;
	public UILabel _uiwind;
	public TweenPosition _uiWindPostMove;
	public UILabel _uiPoint;
	
	public UITexture _uiMark;
	public UITexture _uiPower;
	public UITexture _uiPowerTemp;
	public UITexture _uiBtmReplay;
	
	public UITexture _uiBtmimageShoot;
	
	public UIGrid _uiGrid;
	public GameObject prefabs_Item;
	
	public Texture[] _imageTexture;
	public Texture[] _imageTextureShoot;
	
	/// <summary>
	/// Static, so it is shared by every instance. Update sweeps the power only while it is true.
	/// </summary>
	public  static bool atking;
	public Transform shootingbar_;
	public Transform doggebar_;
	/// <summary>
	/// Static copy of speed, set in Start.
	/// </summary>
	public static float speedbartemp=0;
	public float speed;
	bool rising=false;
	/// <summary>
	/// Top of the power range. The meter fill is time divided by this, so time 35 fills half of it.
	/// </summary>
	private float timemax=70;
	
	private float time=0;
	/// <summary>
	/// Stays true for the 10 seconds that bonusAsd_Wind waits.
	/// </summary>
	public bool WindZero=false;
	
	public void keepBottle()
	{
		
		// Destroys the object recorded in the static hit field, if any, and plays the click sound.
		if(Raycast2D_MonitorClick_._ObjRaycastHit!=null)
		{
			GameObject.Destroy(Raycast2D_MonitorClick_._ObjRaycastHit);
			
			Sound_.sound.Play(Sound_.sound._list._sound_Sfx_click);
		}
		
		// Values 0 to 24 of 0 to 99 open the offer page, so a random item is made three times in
		// four.
		if(UnityEngine.Random.Range(0,100)<25)
		{
			openBonusAds();
		}
		else
		{
			itemGen(-1);
		}
	}
	
	
	
	
	/// <summary>
	/// X of -1 picks a random type from 0 to 2. The item is parented to this object at its local
	/// origin with unit scale.
	/// </summary>
	public void itemGen(int X)
	{
		  	GameObject item=Instantiate(prefabs_Item,Vector3.zero, Quaternion.identity) as  GameObject;
			item.transform.parent=gameObject.transform;
			
			item.transform.localScale=Vector3.one;
			item.transform.localPosition=Vector3.zero;
			if(X==-1)
			{
				X=UnityEngine.Random.Range(0,3);
			}
			
			item.GetComponent<_item>().inti((ItemType)X);
	}
	public void keeptoSlot(GameObject obj)
	{
		_item newItem=obj.GetComponent<_item>();
		// Every grid child needs an _item component here, and in Activeitem every child needs a
		// UIButton.
		int len=_uiGrid.gameObject.transform.childCount;
		for(int i=0;i<len;i++)
		{
			_item slotItem=_uiGrid.gameObject.transform.GetChild(i).gameObject.GetComponent<_item>();
			if(newItem._ItemType==slotItem._ItemType)
			{
				slotItem.des();
			}
		}
		
		obj.transform.parent=_uiGrid.transform;
		_uiGrid.repositionNow=true;
		
	}
	
	public void Activeitem(bool isCan)
	{
		int len=_uiGrid.gameObject.transform.childCount;
		for(int i=0;i<len;i++)
		{
			_uiGrid.gameObject.transform.GetChild(i).gameObject.GetComponent<UIButton>().isEnabled=isCan;
		}
	}
	// Use this for initialization
	void Start () {
		// Publishes the inspector speed through the static field.
		speedbartemp=speed;
	}
	void Update () {
		
		// Keyboard shortcuts: D grants the bonus, while P and O send scores 2 and 5.
		if(Input.GetKeyDown(KeyCode.D))
		{
			getBonusAds();
		}
		
		if(Input.GetKeyDown(KeyCode.P))
		{
			FB_instan.FB.UpdateScore(2);
		}
		
		
		
		if(Input.GetKeyDown(KeyCode.O))
		{
			FB_instan.FB.UpdateScore(5);
		}
		
		
		
		
		if(atking)
		{
			
		// Power ping-pongs between 0 and timemax (70), going up while rising is set. For example,
		// speed 35 gives 2 s per sweep.
		if(rising)
		{
			if(time<timemax)
			{
				time+=speed*Time.deltaTime;
			}
			else
			{
				time=timemax;
				rising=false;
			}
			
		}
		else
		{
			if(time>0)
			{
				time-=speed*Time.deltaTime;
			}
			else
			{
				time=0;
				rising=true;
			}
			
			
		}
		
		
		_ship.Power=time;
		
		_uiPower.fillAmount=time/timemax;
			
			
		// In this mode the target's world x equals the power, so it moves between 0 and 70.
		if(_ship.isXmark)
		{
			Vector3 targetpost=_ship._target.position;
			targetpost.x=_ship.Power;
			_ship._target.position=targetpost;
		}
			
		}
		
		Rect mark;
		// Uses Time.time as the UV y offset, so the mark texture scrolls every frame whether or
		// not a shot is charging.
		mark= new Rect(0, Time.time, 1, 1);
		_uiMark.uvRect=mark;
		
		
	}
	
	
	
	public void Play()
	{
		

		GAMECONTROLLER_.GAME.Play();
		
	}
	public void Replay()
	{

		// Time scale is reset first, because _pause leaves it at 0.
		_unpause();
		Application.LoadLevel(1);
	}
	
	public void _DoggeR()
	{
		GAMECONTROLLER_.GAME._Dogge(1,true);
		

	}
	public void _DoggeL()
	{
		GAMECONTROLLER_.GAME._Dogge(-1,true);
		
	}
	
	
	public void _DoggeC()
	{
		GAMECONTROLLER_.GAME._Dogge(0,true);
		
	}
	public void Downshooting()
	{
		// Resets the power and the target x to 0 before atking turns on, so each charge starts
		// from zero.
		time=0;
		Vector3 targetpost=_ship._target.position;
			targetpost.x=0;
		_ship._target.position=targetpost;
		
		atking=true;
		
		
		_uiBtmimageShoot.mainTexture=_imageTextureShoot[1];
	}
	
	public void Upshooting()
	{
		
		// Copies the final fill to the second meter so the last shot's power stays visible.
		_uiPowerTemp.fillAmount=_uiPower.fillAmount;
		// Cleared before shooting, so Update stops changing _ship.Power from here on.
		atking=false;
		_ship.shooting();
		GAMECONTROLLER_.GAME.hideBtm(TurnType.ShootingType);
		
		// With rising false and time 0, the first frame of the next press only flips the direction
		// to rising.
		rising=false;
		time=0;
		
		_uiBtmimageShoot.mainTexture=_imageTextureShoot[0];
		
	}
	
	public void openBonusAds()
	{
		
		// Reads op.page right after OpenPage, so the page must hold the newly opened page with a
		// _SpecialAds component.
		OpenPage_.op.OpenPage(PageType.RebornPage);
		_SpecialAds _ad=OpenPage_.op.page.GetComponent<_SpecialAds>();
		_ad._uiLabelHead.text="Special Offer";
		_ad._uiLabelData.text="Watching our video or click on the ads to receive our special offer; wind force remover, barrier, guideline, and super cannon!";
	}
	
	public void finishBonusAds()
	{
		
		OpenPage_.op.OpenPage(PageType.RebornPage_Finish);
		_SpecialAds _ad=OpenPage_.op.page.GetComponent<_SpecialAds>();
		_ad._uiLabelHead.text="Congratulation!";
		_ad._uiLabelData.text="You recieved our special offer. Thank you for watching our ads.";		
	}
	
	public void getBonusAds()
	{
		
		
		// Items of types 0, 1 and 2 appear 0.2 seconds apart.
		StartCoroutine(bonusAsd_Item(0,0));
		
		StartCoroutine(bonusAsd_Item(0.2f,1));
		
		StartCoroutine(bonusAsd_Item(0.4f,2));
		
		
		
		
		StartCoroutine(bonusAsd_Wind());
		
	}

	/// <summary>
	/// The time parameter hides the power field of the same name.
	/// </summary>
	private IEnumerator bonusAsd_Item(float time,int x)
	{
		yield return new WaitForSeconds(time);
		itemGen(x);
	}
	
	private IEnumerator bonusAsd_Wind()
	{
		WindZero=true;
		GAMECONTROLLER_.GAME.ChangeWind();
		yield return new WaitForSeconds(10f);
		WindZero=false;
		
	}
	
	
	
	
	
	public void desReview()
	{
		OpenPage_.op.OpenPage(PageType.DeadPage);
	}
	public void AccReview()
	{
		OpenPage_.op.OpenPage(PageType.DeadPage);
	}
	
	public void _pause()
	{
		// With scale 0, Time.deltaTime is 0, so the power sweep halts and WaitForSeconds
		// coroutines stall until _unpause.
		Time.timeScale=0;
	}
	public void _unpause()
	{
		Time.timeScale=1;
	}
	
	
	public void openGrandMenuNow()
	{
		// Does nothing when no page is open or the page has no _StartPage. CloseGrandMenuNow
		// follows the same rule.
		if(OpenPage_.op.page!=null)
		{
			if(OpenPage_.op.page.GetComponent<_StartPage>()!=null)
			{
				OpenPage_.op.page.GetComponent<_StartPage>().openSwipMenu(true);
			}
		}
	}
	
	public void CloseGrandMenuNow()
	{
		if(OpenPage_.op.page!=null)
		{
		if(OpenPage_.op.page.GetComponent<_StartPage>()!=null)
			{
				OpenPage_.op.page.GetComponent<_StartPage>().openSwipMenu(false);
			}
		}
	}
}
