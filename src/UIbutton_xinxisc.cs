using UnityEngine;

public class UIbutton_xinxisc : MonoBehaviour {
	public static UIbutton_xinxisc intance;

	void Start () {
		intance = this;
	}

	/// <summary>
	/// Called when the server has answered the collection of reward t (achievement or daily task):
	/// the reward is marked collected (above 100) and the reward list rebuilds on its next Update.
	/// </summary>
	public void vigosswaitachievement(int t) {
		Singleton<InventoryManager>.Instance.SetAchievementStatus("reward" + t, 101u);
		UIRecordManager.intance.refreshstart = true;
	}
}
