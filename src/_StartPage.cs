using UnityEngine;

/// <summary>
/// The friends board: one row a friend of FB_instan._fbDatalist, with name and score.
/// </summary>
[System.Serializable]
public class _FriendsBoard {
	public UILabel _uiList;
	public void init(){
		string rows = "";
		for(int i = 0 ; i < FB_instan._fbDatalist.Count ; i++){
			rows += (i+1)+". "+FB_instan._fbDatalist[i].name+" "+FB_instan._fbDatalist[i].score+"\n";
			}
		_uiList.text = rows;
		}
	}
public class _StartPage : MonoBehaviour {
	public _FriendsBoard FriendsBoard_;
	public Transform btmLoginFb;
	public GameObject swipMenu;

	void Start () {
		FB_instan.FB.init(btmLoginFb);
		}
	public void openSwipMenu(bool isOpen){
		swipMenu.SetActive(isOpen);
		}
}
