using UnityEngine;

/// <summary>
/// Keeps the object that last entered this trigger and runs onEnter.
/// </summary>
public class CollisionCheck2D_ : MonoBehaviour {
	public EventDelegate onEnter;
	GameObject enter;

	void OnTriggerEnter2D(Collider2D other){
		enter = other.gameObject;
		onEnter.Execute();
		}
	public GameObject getEnter(){
		return enter;
		}
}
