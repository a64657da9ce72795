/*
 * Drives the session flow. Start copies inspector values into statics, and the first page opens
 * one frame later. After each death, DeadEvent picks an interstitial ad, a review request or the
 * plain dead page. The best score is kept in PlayerPrefs under "TOPPOINT". Because gamestart is
 * static, a later Start runs _OnPlay instead of opening a page.
 */
using UnityEngine;
using System.Collections;

public class GameState_ : MonoBehaviour {
	public static bool gamestart;
	public static bool isADS_SP;
	public static int Point;
	public static int CountShowRate;
	public static int CountShowAds;
	public static int isChangeRandomAsdEndPer;
	public static EventDelegate OnDeadshow;
	public int _CountShowRate;
	public int _CountShowAds;
	public int _isChangeRandomAsdEndPer;
	public EventDelegate _OnDeadshow;
	public EventDelegate _OnPlay;
	public EventDelegate _OnGetClickAdsOk;
	// Use this for initialization
	void Start () {
		// The static copies let static methods such as DeadEvent read inspector values; every
		// GameState_ that starts overwrites them.
		isChangeRandomAsdEndPer=_isChangeRandomAsdEndPer;
		OnDeadshow=_OnDeadshow;
		CountShowRate=_CountShowRate;
		CountShowAds=_CountShowAds;
		StartCoroutine(initStartGUI());
		
	}
	public static bool Onetime=false;
	IEnumerator initStartGUI()
	{
		// Waiting until the end of the first frame lets every other object's Start run before a
		// page is opened.
		yield return  new WaitForEndOfFrame();
		gameset.load_gameset();
		if(!gamestart){
			// A missing key reads as 0, so only the first launch opens TechPage.
			if(PlayerPrefs.GetInt("fristtime")==0){
				OpenPage_.op.OpenPage(PageType.TechPage);
				PlayerPrefs.SetInt("fristtime",1);
			}else{
				OpenPage_.op.OpenPage(PageType.StartPage);
				// Range(0,100) yields 0 to 99, so values 0 to 44 re-arm ShowMyApp: a 45 in 100
				// chance on each later start page.
				if(Random.Range(0,100)<45){Onetime=false;}
				if(!Onetime){
					Debug.Log("Advertising.ShowMyApp!! Call");
					Advertising.ShowMyApp();
					Onetime=true;
				}}
			gamestart=true;
		}else{
			_OnPlay.Execute();
		}
	}
	public static int getToppoint()
	{
		int topPoint=PlayerPrefs.GetInt("TOPPOINT");
		Debug.Log("TOP:"+topPoint);
		return topPoint;
	}
	public static bool CheckToppoint()
	{
		Debug.Log("pointnow:"+Point);
		bool isNewTop=false;
		int TopPoint=PlayerPrefs.GetInt("TOPPOINT");
		Debug.Log("TOP:"+TopPoint);
		// Strict comparison: with Point 50 and a stored 50, nothing is saved and false is
		// returned.
		if(Point>TopPoint){
			TopPoint=Point;
			PlayerPrefs.SetInt("TOPPOINT",TopPoint);
			isNewTop=true;
		}
		return isNewTop;
	}
	public static int DeadCount;
	public static int PlayCount;
	public static void DeadEvent(int _point)
	{
		Point=_point;
		DeadCount++;
		PlayCount++;
		Debug.LogError("PlayCount"+PlayCount);
		bool isopen=false;
		// With CountShowAds 3, deaths 3, 6 and 9 take this branch; a non-zero "removeads" skips
		// only the ad, and the counter still resets.
		if(DeadCount>=CountShowAds){
		
			if(PlayerPrefs.GetInt("removeads")==0)Advertising.ShowChartboost();
			DeadCount=0;
			isopen=true;
			Debug.Log("ShowChartboost:");
			OpenPage_.op.OpenPage(PageType.DeadPage);
		}
		// PlayCount is reset only here, so a review that the ad put off shows at the next death.
		if(!isopen&&PlayCount>=CountShowRate&&PlayerPrefs.GetInt("review")==0){
			PlayCount=0;
			OpenPage_.op.OpenPage(PageType.ReviewPage);
			isopen=true;
			Debug.Log("review:");
		}
		if(!isopen){OpenPage_.op.OpenPage(PageType.DeadPage);}
	
	}
	public static bool openASDrandom()
	{
		bool isopen=false;
		// Works as a percentage: 30 opens the reborn page on about 30 of 100 calls, 0 never does,
		// and 100 or more always does.
		if(UnityEngine.Random.Range(0,100)<isChangeRandomAsdEndPer){
			OpenPage_.op.OpenPage(PageType.RebornPage);
			isopen=true;
		}
		return isopen;
	}
	public void _ASD_finish () {
		// Only when isADS_SP is set does a finished ad grant the reborn reward; every ad outcome
		// unlocks input.
		if(isADS_SP){
			OpenPage_.op.OpenPage(PageType.RebornPage_Finish);
			_OnGetClickAdsOk.Execute();
			isADS_SP=false;
		}
		OpenPage_.op.NotClickAll(false);
	}
	public void _ASD_cancel () {
		OpenPage_.op.NotClickAll(false);
	}
	public void _ASD_fail () {
		OpenPage_.op.NotClickAll(false);
	}
}
/// <summary>
/// The game's start-up settings, which the engine honours.
/// </summary>
public static class gameset {
	public static void load_gameset(){
		Application.targetFrameRate = 60;
		}
	}
