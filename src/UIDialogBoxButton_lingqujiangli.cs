using UnityEngine;

/// <summary>
/// The claim button of the reward box: it claims the mail waiting in Register.mail_id, or else the
/// reward of the row that opened the box (a daily task above 100, an achievement below). Register
/// closes the box through it once the claim is answered.
/// </summary>
public class UIDialogBoxButton_lingqujiangli : MonoBehaviour {
	public static UIDialogBoxButton_lingqujiangli intance;

	void OnClick() {
		if (!Singleton<ClickFocusManager>.Instance.ProposeClick(gameObject.collider)) return;
		intance = this;
		if (Register.intance.mail_id != 0) {
			StartCoroutine(Register.intance.requestreadmail(Register.intance.mail_id));
		} else {
			uint id = (uint)UIbutton_xinxisc.intance.GetComponent<Rewardtemset>().rewardid;
			StartCoroutine(id > 100 ? Register.intance.requestDaily_Task(id) : Register.intance.requestachievement(id));
		}
	}

	public void Closedialog() {
		NGUITools.FindInParents<UIDialogBox>(gameObject).Hide();
	}
}
