/*
 * Runs onExit when the app is paused and onEnter when it resumes.
 */
using UnityEngine;

public class PlayPause_ : MonoBehaviour {
	public EventDelegate onExit;
	public EventDelegate onEnter;
	void OnApplicationPause(bool pauseStatus) {
		if(pauseStatus){
			Debug.Log("OnApplicationPause:EXIT");onExit.Execute();}
		if(!pauseStatus){
			Debug.Log("OnApplicationPause:ENTER");onEnter.Execute();}
	}
}
