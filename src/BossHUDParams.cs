/*
 * Holds inspector references to a boss's high and low indicator sprites and its label, for other
 * code to read.
 */
using UnityEngine;

public class BossHUDParams : MonoBehaviour {

	public UISprite bossIndicatorHigh;
	public UISprite bossIndicatorLow;
	public UILabel bossLabel;
}
