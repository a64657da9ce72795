/*
 * Gives the scene one Sound_ through the static sound once Start runs, with clips grouped in
 * _soundList; Play sends a clip through the shared AudioSource as a one-shot.
 */
using UnityEngine;

[System.Serializable]
public class _soundList {
	public AudioClip _sound_Sfx_over;
	public AudioClip _sound_Sfx_Move;
	public AudioClip _sound_Sfx_hitGround;
	public AudioClip _sound_Sfx_hitShip;
	public AudioClip _sound_Sfx_Coin;
	public AudioClip _sound_Sfx_atk;
	public AudioClip _sound_Sfx_getPoint;
	public AudioClip _sound_Sfx_click;
	}
public class Sound_ : MonoBehaviour {
	public static Sound_ sound;
	public _soundList _list;
	public AudioSource _source;

	void Start () {
		sound = this;
		}
	public void Play(AudioClip clip){
		_source.PlayOneShot(clip);
		}
}
