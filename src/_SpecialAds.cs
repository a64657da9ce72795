/*
 * Holds an offer page's heading and data labels.
 */
using UnityEngine;

public class _SpecialAds : MonoBehaviour {
	public UILabel _uiLabelHead;
	public UILabel _uiLabelData;
}
