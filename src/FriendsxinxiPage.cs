using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// One row of the friends screen or of the arena ranking. sect is the tab ("fl", "sql", "ads",
/// "tm", or "rank") and index the row's position in that tab's lists in Friend_, Register or
/// Jingjichang. A tap runs the row's action; Jujue declines a request.
/// </summary>
public class FriendsxinxiPage : MonoBehaviour {
	// The row whose action ran last; Register runs the stamina countdown through it.
	public static FriendsxinxiPage intance;
	public UISprite touxiang;
	public UILabel nickname;
	public UILabel xinxi;
	public BoxCollider button;
	public UISprite buttonsprite;
	public UILabel buttonlabel;
	public GameObject jujue;
	public UILabel lable_cd;
	public string sect;
	public int index;

	public void SetUp(string sect, int index) {
		this.sect = sect;
		this.index = index;
		button.gameObject.SetActive(sect != "rank");
		jujue.SetActive(sect == "sql");
		lable_cd.gameObject.SetActive(false);
		switch (sect) {
		case "fl":
			Show(Friend_.strhaoyou_list_touxiang[index], test.intance.CutUsername(Friend_.Friendlistnickname[index]), Friend_.Friendlast_login_timeeeeeeee[index], "赠送体力");
			// A gift sent within the hour shows the time left before the next.
			if (!Friend_.can_interactive[index]) {
				int now = (int)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
				button.gameObject.SetActive(false);
				lable_cd.gameObject.SetActive(true);
				StartCoroutine(Countdownm(59 * 60 + 59 - (now - Friend_.last_interactive_time[index]), lable_cd, button.gameObject));
			}
			break;
		case "sql":
			Show(Friend_.strhaoyou_shenqing_touxiang[index], test.intance.CutUsername(Friend_.Friend_list_nick_name[index]), "ID:" + Friend_.Friend_list_userid[index], "同意");
			break;
		case "ads":
			Show(Register.intance.strhaoyou_add_touxiang[index], Register.intance.strhaoyou_tuijian_nickname[index], "ID:" + Register.intance.strhaoyou_tuijian_userid[index], "添加");
			break;
		case "tm":
			Show(Friend_.strstrtili_touxiang[index], test.intance.CutUsername(Friend_.strtili_sender_name[index]), Friend_.strstrtili_expired_time[index], "领取");
			break;
		case "rank":
			Show(test.intance.touxiangSpriteName[Jingjichang.icon_id[index]], (index + 1) + ". " + test.intance.CutUsername(Jingjichang.nick_name[index]), Jingjichang.level_score[index].ToString(), "");
			break;
		}
	}

	void Show(string icon, string name, string info, string action) {
		touxiang.spriteName = icon;
		nickname.text = name;
		xinxi.text = info;
		buttonlabel.text = action;
	}

	void OnClick() {
		if (!button.gameObject.activeSelf) {
			return;
		}
		intance = this;
		switch (sect) {
		case "fl":
			StartCoroutine(Register.intance.Requestfriend_interactive(Friend_.Friendlistuserid[index], button.gameObject, lable_cd.gameObject, lable_cd));
			break;
		case "sql":
			StartCoroutine(Friend_.requestreadmail_friend(Friend_.Friend_Mail_id[index], index));
			break;
		case "ads":
			StartCoroutine(Register.intance.RequestFriend_invite_add(Register.intance.strhaoyou_tuijian_userid[index], buttonlabel, buttonsprite, button.gameObject));
			break;
		case "tm":
			StartCoroutine(Friend_.requestreadmail_tili(Friend_.strstrtili_mailid[index], index));
			break;
		}
	}

	public void Jujue() {
		StartCoroutine(Friend_.requestdelmail_friend(Friend_.Friend_Mail_id[index], index));
	}

	/// <summary>
	/// Shows "mm : ss" on lable each second for miao seconds, then hides lable and shows mm again.
	/// Stops if the row is destroyed meanwhile.
	/// </summary>
	public IEnumerator Countdownm(int miao, UILabel lable, GameObject mm) {
		for (; miao > 0 && lable; miao--) {
			lable.text = (miao / 60).ToString("00") + " : " + (miao % 60).ToString("00");
			yield return new WaitForSeconds(1f);
		}
		if (lable) {
			lable.gameObject.SetActive(false);
			mm.SetActive(true);
		}
	}
}
