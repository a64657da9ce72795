/*
 * Replaces its placeholder sprite with a generated man registered in ManEnemyList.
 */
using UnityEngine;

public class Man_ : MonoBehaviour {

	// Use this for initialization
	void Start () {
		GAMECONTROLLER_.ManEnemyList.Add(GAMECONTROLLER_.GAME.Gen_.Man(gameObject.transform).GetComponent<SpriteAnimation_>());
		gameObject.GetComponent<SpriteRenderer>().enabled = false;
		}
	
}
