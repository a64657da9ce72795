using UnityEngine;

public class ScreenSetup : MonoBehaviour {
	public scType _scType;
	public Camera Cam;
	// Use this for initialization
	void Start () {
		// Only landscape is handled; portrait leaves the camera untouched.
		scSize _sc=scSize._null;
		if(_scType==scType.landscape){
			float camsize=30f;
			float ratio_ipad=1.3333334f;
			float ratio_i4=1.5f;
			float ratio_i5=1.7777778f;
			
			float sx=Screen.width;
			float sy=Screen.height;
			float ratio=sx/sy;
			// The string match also catches ratios just under a threshold that round to it. Later
			// checks overwrite earlier ones, so the widest match wins: 1920x1080 gives 1.78 and
			// size 23. Ratios below 1.33 keep the widest view, size 30.
			if(ratio.ToString(".00")==ratio_ipad.ToString(".00")){
				_sc=scSize.ipad;camsize=30f;
			}if(ratio>=ratio_ipad){
				_sc=scSize.ipad;camsize=30f;
			}
			if(ratio.ToString(".00")==ratio_i4.ToString(".00")){
				_sc=scSize.i4;camsize=27f;
			}if(ratio>=ratio_i4){
				_sc=scSize.i4;camsize=27f;
			}
			if(ratio.ToString(".00")==ratio_i5.ToString(".00")){
				_sc=scSize.i5;camsize=23f;
			}if(ratio>=ratio_i5){
				_sc=scSize.i5;camsize=23f;
			}
			Cam.orthographicSize = camsize;
			Debug.Log(ratio.ToString()+"  : "+ _sc.ToString());
		}
	}
}
public enum scType {
	landscape,
	portrait
	}
public enum scSize {
	_null,
	ipad,
	i4,
	i5
	}
