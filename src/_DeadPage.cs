using UnityEngine;

/// <summary>
/// Shows this round's points and the best score; a new best is sent to Facebook.
/// </summary>
public class _DeadPage : MonoBehaviour {
	public UILabel _uiPoint;
	public UILabel _uiTopPoint;

	void Start () {
		if(GameState_.CheckToppoint()){
			FB_instan.FB.UpdateScore(GameState_.Point);
			}
		_uiPoint.text = GameState_.Point.ToString("#,##0");
		_uiTopPoint.text = GameState_.getToppoint().ToString("#,##0");
		GameState_.OnDeadshow.Execute();
		}
}
