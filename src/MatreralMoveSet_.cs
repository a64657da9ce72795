/*
 * Scrolls a material's main texture along one axis each frame while move is true, wrapping the
 * offset into 0 to 1.
 */
using UnityEngine;

public class MatreralMoveSet_ : MonoBehaviour {
	public bool move;
	public MoveMatType MoveMatType_;
	public Material Materials_;
	public float speed = 2.0f; 
	float offset;float x;float y;
	// Use this for initialization
	void Start () {
		// Only the chosen axis factor becomes 1; the other stays 0.
		if(MoveMatType_==MoveMatType.x)x=1;
		if(MoveMatType_==MoveMatType.y)y=1;
	}
	// Update is called once per frame
	void Update () {
		if(move){
			offset+=Time.deltaTime*speed;
			// Subtracting keeps the overshoot, so 1.03 becomes 0.03 without a jump.
			if(offset>=1)offset=offset-1;
			Materials_.SetTextureOffset("_MainTex",new Vector2(offset*x, offset*y)); 
		}
	
	}
}
public enum MoveMatType {
	x,
	y
	}
