using UnityEngine;

/// <summary>
/// One row of the reward list (UIRecordManager): reward i of GM.intance.rewarddiction, its progress
/// "reward"+i against the target otherdata, and whether it can be collected. A progress above 100
/// means collected.
/// </summary>
public class Rewardtemset : MonoBehaviour {
	public UILabel descriptLabel;
	public UILabel jinduLabel;
	public UILabel goldLabel;
	public UILabel zuanshiLabel;
	public UILabel jifenLabel;
	public UISprite buttonSprite;
	public UILabel buttonLabel;
	public int rewardid;

	public void SetUp(int i) {
		rewardid = i;
		GM.Reward reward = GM.intance.rewarddiction[i];
		float status = Singleton<InventoryManager>.Instance.GetAchievementStatus("reward" + i);
		descriptLabel.text = Localization.Localize(reward.descriptid);
		goldLabel.text = reward.gold.ToString();
		zuanshiLabel.text = reward.zuanshi.ToString();
		jifenLabel.text = reward.jifen.ToString();
		jinduLabel.text = Mathf.Min(status, reward.otherdata) + "/" + reward.otherdata;
		if (status > 100) {
			buttonLabel.text = "已领取";
			buttonSprite.spriteName = "buttonBlueGrey";
		} else if (status == reward.otherdata) {
			buttonLabel.text = "领取";
			buttonSprite.spriteName = "buttonGreen";
		} else {
			buttonLabel.text = "未完成";
			buttonSprite.spriteName = "buttonBlueGrey";
		}
	}
}
