using UnityEngine;

/// <summary>
/// Cycles its sprites on the SpriteRenderer, speed frames a second.
/// </summary>
public class SpriteAnimation_ : MonoBehaviour {
	public float speed;
	public Sprite[] _sprites;
	float frame;

	void Update () {
		frame+=speed*Time.deltaTime;
		gameObject.GetComponent<SpriteRenderer>().sprite = _sprites[(int)frame % _sprites.Length];
		}
}
