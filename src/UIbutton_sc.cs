using UnityEngine;

/// <summary>
/// A day of the daily sign-in dialog. A tap signs in (Register.requestdaily_sign), and the reward
/// the server grants is shown on today's day, the one after the days signed (Register.lianxuqiandao).
/// </summary>
public class UIbutton_sc : MonoBehaviour {
	public static UIbutton_sc intance;
	public int day;
	public UISprite rewardicon;
	public UILabel rewardcount;
	public GameObject yiqiandao;

	void OnClick () {
		intance = this;
		StartCoroutine(Register.intance.requestdaily_sign(day, gameObject));
	}

	/// <summary>
	/// spritename is the currency icon ("zuanshi", "icon_coins"), obj the day that was tapped.
	/// </summary>
	public void dailyRewardSet(string spritename, int count, GameObject obj) {
		foreach (UIbutton_sc cell in obj.transform.parent.GetComponentsInChildren<UIbutton_sc>()) {
			if (cell.day == Register.intance.lianxuqiandao + 1) {
				cell.rewardicon.spriteName = spritename;
				cell.rewardcount.text = count.ToString();
				cell.yiqiandao.SetActive(true);
			}
		}
	}
}
