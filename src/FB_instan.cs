/*
 * Wraps a Facebook plugin's login, score upload and friend-score fetch, and passes each outcome on
 * to EventDelegate callbacks set in the inspector. The score and friend requests lock input with
 * OpenPage_.op.NotClickAll(true), and their success or failure handlers unlock it. A successful
 * login stores a "fblogin" flag, so a later init call fetches friend scores at once. A successful
 * fetch rebuilds the static _fbDatalist and re-initialises the start page's friends board. Start
 * stores the instance in the static FB for other code to reach.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
/// <summary>
/// Plain record of one friend's entry, copied field by field from the plugin's FacebookFriend in
/// didGetFriendScores.
/// </summary>
public class _fbData{
	public string id;
	public string name;
	public int score;
	public string image_profile;
}
public class FB_instan : MonoBehaviour {
	/// <summary>
	/// Empty until the first successful friend-score fetch, then rebuilt from scratch on each one.
	/// </summary>
	public static List<_fbData> _fbDatalist= new List<_fbData>();
	public static FB_instan FB;
	/// <summary>
	/// Set true by a login success or a friend-score success; UpdateScore does nothing while it is
	/// false.
	/// </summary>
	public static bool _Logined=false;
	Transform btmLoginFb;
	
	public bool _isUseFacebook;
	public static playtype _playtype;
	public EventDelegate isLoginFinish;
	public EventDelegate isLoginFill;
	public EventDelegate isUpdateFinish;
	public EventDelegate isUpdateFill;
	public EventDelegate isLoadFriendFinish;
	public EventDelegate isLoadFriendFill;
	void Start() {
		FB=this;
	}
	public void init(Transform btmFB){
		btmLoginFb=btmFB;
		// A missing key reads as 0, so only a non-zero value written by an earlier didLogin
		// triggers an immediate friend-score request.
		if(PlayerPrefs.GetInt("fblogin")!=0)GetFriendScores();
	}
	public void clickLoginGetFriend()
	{
		FacebookManager.setGamePermission();
		
		FacebookManager.didLogin+=new System.Action(didLogin);
		FacebookManager.didFailToLogin+=new System.Action(didFailToLogin);
		
		FacebookManager.Login();
	}
	public void debugdataFB()
	{
	}
	public void UpdateScore(int value)
	{
		// Before login the call returns silently: input is not locked and no callback runs.
		if(_Logined){
			OpenPage_.op.NotClickAll(true);
			FacebookManager.setGamePermission();
			FacebookManager.didFailToUpdateScore+=new System.Action(didFailToUpdateScore);
			FacebookManager.didUpdateScore+=new System.Action(didUpdateScore);
			
			FacebookManager.UpdateScore( value );
		}
	}
	public void GetFriendScores()
	{
		OpenPage_.op.NotClickAll(true);
		FacebookManager.setGamePermission();
		
		FacebookManager.didFailToGetFriendScores+=new System.Action(didFailToGetFriendScores);
		FacebookManager.didGetFriendScores+=new System.Action<System.Collections.ArrayList>(didGetFriendScores);
		
		FacebookManager.GetFriendScores();
	}
	void didLogin()
	{
		PlayerPrefs.SetInt("fblogin",1);
		Debug.Log("didLogin");
		_Logined=true;
		if(btmLoginFb!=null)btmLoginFb.gameObject.SetActive(false);
		// isLoginFinish runs right after the fetch is started, before its result arrives.
		GetFriendScores();
		
		isLoginFinish.Execute();
	}
	void didFailToLogin()
	{
		Debug.Log("didFailToLogin_LoginFacebook");
		if(btmLoginFb!=null)btmLoginFb.gameObject.SetActive(true);
		isLoginFill.Execute();
	}
	void didFailToUpdateScore()
	{
		OpenPage_.op.NotClickAll(false);
		Debug.Log("didFailToUpdateScore");
		isUpdateFill.Execute();
	}
	void didUpdateScore()
	{
		OpenPage_.op.NotClickAll(false);
		Debug.Log("didUpdateScore");
		isUpdateFinish.Execute();
	}
	void didFailToGetFriendScores()
	{
		OpenPage_.op.NotClickAll(false);
		Debug.Log("didFailToGetFriendScores");
		isLoadFriendFill.Execute();
	}
	void didGetFriendScores(System.Collections.ArrayList facebookFriends)
	{
		// A successful fetch also counts as logged in, which covers the startup path through init,
		// where didLogin never runs.
		_Logined=true;
		if(btmLoginFb!=null)btmLoginFb.gameObject.SetActive(false);
		OpenPage_.op.NotClickAll(false);
		Debug.Log("didGetFriendScores");
		// Clearing first means an empty result leaves an empty list rather than stale entries.
		_fbDatalist.Clear();
		foreach( FacebookFriend friend in facebookFriends ){
			Debug.Log("name : " + friend.name );
			Debug.Log("image : " + friend.image_profile );
			Debug.Log("point : " + friend.score );
			_fbData _fbdata=new _fbData();
			_fbdata.name=friend.name;
			_fbdata.image_profile=friend.image_profile;
			_fbdata.score=(int)friend.score;
			_fbdata.id=friend.id;
			_fbDatalist.Add(_fbdata);
		}
		// Only a start page has a friends board to refresh; on any other page, or with no page,
		// just the list changes.
		if(OpenPage_.op.page!=null&&OpenPage_.op.page.GetComponent<_StartPage>()!=null)OpenPage_.op.page.GetComponent<_StartPage>().FriendsBoard_.init();
		isLoadFriendFinish.Execute();
	}
}
public enum playtype {
	offline,
	facebook
	}
