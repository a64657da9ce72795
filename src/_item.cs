/*
 * An inventory item button that shows the picture for its ItemType and is clickable only in a
 * shooting turn. When clicked, it applies its effect to the ship and removes itself.
 */
using UnityEngine;

public class _item : MonoBehaviour {
	public ItemType _ItemType;
	public UITexture image_;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void inti(ItemType it){
		// The enabled state reflects the turn at setup time only.
		if(GAMECONTROLLER_._isTurnNow == TurnType.ShootingType){
			gameObject.GetComponent<UIButton>().isEnabled =true;
			}else{
			gameObject.GetComponent<UIButton>().isEnabled =false;	
			}
		_ItemType = it;
		// The enum value indexes _imageTexture, so the enum order must match that array.
		image_.mainTexture = GAMECONTROLLER_.GAME.UI_._imageTexture[(int)it];
		}
	public void finishScale(){
		Sound_.sound.Play(Sound_.sound._list._sound_Sfx_getPoint);
		GAMECONTROLLER_.GAME.UI_.keeptoSlot(gameObject);
		gameObject.GetComponent<TweenRotation>().enabled = true;
		}
	public void Click(){
		Sound_.sound.Play(Sound_.sound._list._sound_Sfx_click);
		if(_ItemType == ItemType.Rocket){
			GAMECONTROLLER_.GAME.Ship_.SuperShoot = true;
			}
		if(_ItemType == ItemType.xmark){
			GAMECONTROLLER_.GAME.Ship_.ActiveXmark();
			}
		if(_ItemType == ItemType.def){
			GAMECONTROLLER_.GAME.Ship_.ActiveDef(true);
			}
		des();
		}
	public void des (){
		// The grid is told to reposition so that the remaining items close the gap.
		GAMECONTROLLER_.GAME.UI_._uiGrid.repositionNow = true;
		Destroy(gameObject);
		}
	}
/// <summary>
/// In the order of _ui._imageTexture.
/// </summary>
public enum ItemType {
	Rocket,
	xmark,
	def
	}
