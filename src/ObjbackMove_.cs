using UnityEngine;

public class ObjbackMove_ : MonoBehaviour {
	public bool IgnoreGoble;
	public float speed;
	public Vector3 Dir;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		// Moves only while the view is scrolling to a new wave, unless IgnoreGoble keeps it moving
		// all the time.
		if(GAMECONTROLLER_.MoveView || IgnoreGoble){
			transform.Translate(Dir*speed*Time.deltaTime);
			}
		}
}
