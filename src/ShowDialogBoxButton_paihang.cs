using UnityEngine;

/// <summary>
/// Opens the arena leaderboard once its ranks are loaded.
/// </summary>
public class ShowDialogBoxButton_paihang : ShowDialogBoxButton {
	public static ShowDialogBoxButton_paihang intance;

	/// <summary>
	/// Jingjichang.requestRank calls Showpaihang when the ranks arrive.
	/// </summary>
	void OnClick() {
		if (!Singleton<ClickFocusManager>.Instance.ProposeClick(gameObject.collider)) return;
		intance = this;
		StartCoroutine(Jingjichang.requestRank());
	}

	/// <summary>
	/// A leaderboard already open is rebuilt from the new ranks (Jingjichang.waitfresh).
	/// </summary>
	public void Showpaihang() {
		GameObject go = Singleton<UIManager>.Instance.SpawnPrefab(dialogBoxPrefab);
		Singleton<WindowManager>.Instance.ShowDialog(go.GetComponent<UIDialogBox>());
		if (AchievementScreenManagersc.intance == go.GetComponent<AchievementScreenManagersc>()) {
			StartCoroutine(Jingjichang.waitfresh());
		}
	}
}
