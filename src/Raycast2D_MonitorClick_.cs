using UnityEngine;

/// <summary>
/// On a click, the bottle under the pointer is kept in _ObjRaycastHit and _onClick runs; a click on
/// anything else does nothing.
/// </summary>
public class Raycast2D_MonitorClick_ : MonoBehaviour {
	public static GameObject _ObjRaycastHit;
	public Camera _cam;
	public EventDelegate _onClick;

	void Update () {
		if(Input.GetMouseButtonDown(0)){
			Vector3 post = _cam.ScreenToWorldPoint(Input.mousePosition);
			Collider2D[] hits = Physics2D.OverlapPointAll(post);
			for(int i = 0 ; i < hits.Length ; i++){
				if(hits[i].tag == "bottle"){
					_ObjRaycastHit = hits[i].gameObject;
					_onClick.Execute();
					return;
					}
				}
			}
		}
}
