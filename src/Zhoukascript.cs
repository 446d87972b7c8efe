using UnityEngine;

/// <summary>
/// The week-card panel. isfresh asks for a redraw from Register's week-card state (GetZhoukadays
/// 2: today's reward taken).
/// </summary>
public class Zhoukascript : MonoBehaviour {
	public static Zhoukascript intance;
	public bool isfresh = true;
	public UILabel leftdays;
	public UISprite button;
	public UILabel buttonlabel;

	void Start () {
		intance = this;
	}

	bool CanLingqu() {
		return Register.intance.GetZhoukabuy && Register.intance.GetZhoukadays != 2;
	}

	void Update () {
		if (isfresh) {
			isfresh = false;
			leftdays.text = Register.intance.GetZhoukabuy ? Register.intance.Zhoukaleft_days.ToString() : "";
			button.spriteName = CanLingqu() ? "buttonGreen" : "buttonSliced";
			buttonlabel.text = !Register.intance.GetZhoukabuy ? "未购买" : (CanLingqu() ? "领取" : "已领取");
		}
	}
}
