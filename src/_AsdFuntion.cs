using UnityEngine;

/// <summary>
/// The game's side of the ad plug-in. A video's answer comes back to this object's GameState_.
/// </summary>
public class _AsdFuntion : MonoBehaviour {
	public static _AsdFuntion ads;

	void Start () {
		ads = this;
		}
	public void ShowAdmob(bool isShow){
		Advertising.ShowAdmob(isShow);
		}
	public void ShowVideoAds(){
		GameState_.isADS_SP = true;
		OpenPage_.op.NotClickAll(true);
		Advertising.ShowVideo(gameObject.name);
		}
}
