using UnityEngine;

/// <summary>
/// The button of a reward row (Rewardtemset) or of a reward mail (GonggaoItemset). A tap on a reward
/// ready to collect, or on a mail not collected yet, opens the claim box with its amounts; the mail's
/// id waits in Register.mail_id for the claim.
/// </summary>
public class UIbutton_xinxisc : MonoBehaviour {
	public static UIbutton_xinxisc intance;
	public GameObject lingquPrefab;

	void OnClick () {
		Rewardtemset reward = GetComponent<Rewardtemset>();
		GonggaoItemset mail = GetComponent<GonggaoItemset>();
		if (reward != null) {
			GM.Reward r = GM.intance.rewarddiction[reward.rewardid];
			if (Singleton<InventoryManager>.Instance.GetAchievementStatus("reward" + reward.rewardid) == r.otherdata) {
				Register.intance.mail_id = 0;
				Show(Localization.Localize(r.descriptid), 0, r.gold, r.jifen, r.zuanshi);
			}
		} else if (mail.Isshowcoins && !Register.intance.islingqu[mail.Mails_id]) {
			Register.intance.mail_id = (ulong)mail.Mails_id;
			Show(mail.Content, mail.Jiangliitem_id, mail.Jianglicoins, mail.Jiangliarena_scores, mail.Jianglicrystals);
		}
	}

	void Show(string text, int item_id, int coins, int arena_scores, int crystals) {
		intance = this;
		UIConfirmationBoxsc box = Singleton<UIManager>.Instance.SpawnPrefab(lingquPrefab).GetComponent<UIConfirmationBoxsc>();
		box.item_id = item_id;
		box.coins = coins;
		box.arena_scores = arena_scores;
		box.crystals = crystals;
		box.SetUp(text + "\n+" + coins + " coins +" + crystals + " crystals +" + arena_scores + " points", "领取", "CancelButton");
		Singleton<WindowManager>.Instance.ShowDialog(box);
	}

	/// <summary>
	/// Called when the server has answered the collection of reward t (achievement or daily task):
	/// the reward is marked collected (above 100) and the reward list rebuilds on its next Update.
	/// </summary>
	public void markachievementcollected(int t) {
		Singleton<InventoryManager>.Instance.SetAchievementStatus("reward" + t, 101u);
		UIRecordManager.intance.refreshstart = true;
	}
}
