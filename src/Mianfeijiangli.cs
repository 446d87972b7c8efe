/*
 * Dialog with four free-reward slots whose look and clickability follow
 * Register.intance.viewYoumi[0] to [3]. OnEnable and Refresh paint each slot's sprite and label,
 * Update resizes each buy collider every frame, and Accept turns a button value into an activity
 * status update request on Register. Button, Button_name and Buy must each hold at least four
 * entries.
 */
using UnityEngine;

public class Mianfeijiangli : UIDialogBox
{
	private void Start()
	{
		// intance is set in Start, which Unity runs after the first OnEnable, so it is still null
		// during that first call.
		Mianfeijiangli.intance = this;
	}

	private void OnEnable()
	{
		// A true flag gives the green sprite and the mianfeihuode label; false gives buttonSliced
		// and mingtianzailai.
		this.Button[0].spriteName = ((!Register.intance.viewYoumi[0]) ? "buttonSliced" : "buttonGreen");
		this.Button_name[0].text = ((!Register.intance.viewYoumi[0]) ? Localization.Localize("mingtianzailai") : Localization.Localize("mianfeihuode"));
		this.Button[1].spriteName = ((!Register.intance.viewYoumi[1]) ? "buttonSliced" : "buttonGreen");
		this.Button_name[1].text = ((!Register.intance.viewYoumi[1]) ? Localization.Localize("mingtianzailai") : Localization.Localize("mianfeihuode"));
		this.Button[2].spriteName = ((!Register.intance.viewYoumi[2]) ? "buttonSliced" : "buttonGreen");
		this.Button_name[2].text = ((!Register.intance.viewYoumi[2]) ? Localization.Localize("mingtianzailai") : Localization.Localize("mianfeihuode"));
		this.Button[3].spriteName = ((!Register.intance.viewYoumi[3]) ? "buttonSliced" : "buttonGreen");
		this.Button_name[3].text = ((!Register.intance.viewYoumi[3]) ? Localization.Localize("mingtianzailai") : Localization.Localize("mianfeihuode"));
	}

	/// <summary>
	/// Repeats the painting done in OnEnable, for use while the dialog stays open and viewYoumi
	/// changes.
	/// </summary>
	public void Refresh()
	{
		this.Button[0].spriteName = ((!Register.intance.viewYoumi[0]) ? "buttonSliced" : "buttonGreen");
		this.Button_name[0].text = ((!Register.intance.viewYoumi[0]) ? Localization.Localize("mingtianzailai") : Localization.Localize("mianfeihuode"));
		this.Button[1].spriteName = ((!Register.intance.viewYoumi[1]) ? "buttonSliced" : "buttonGreen");
		this.Button_name[1].text = ((!Register.intance.viewYoumi[1]) ? Localization.Localize("mingtianzailai") : Localization.Localize("mianfeihuode"));
		this.Button[2].spriteName = ((!Register.intance.viewYoumi[2]) ? "buttonSliced" : "buttonGreen");
		this.Button_name[2].text = ((!Register.intance.viewYoumi[2]) ? Localization.Localize("mingtianzailai") : Localization.Localize("mianfeihuode"));
		this.Button[3].spriteName = ((!Register.intance.viewYoumi[3]) ? "buttonSliced" : "buttonGreen");
		this.Button_name[3].text = ((!Register.intance.viewYoumi[3]) ? Localization.Localize("mingtianzailai") : Localization.Localize("mianfeihuode"));
	}

	private void Update()
	{
		// A false flag shrinks the collider to zero so the button cannot be hit, and true restores
		// 165 by 75 by 1. Because this runs every frame, clickability tracks viewYoumi even
		// without Refresh.
		this.Buy[0].GetComponent<BoxCollider>().size = ((!Register.intance.viewYoumi[0]) ? Vector3.zero : new Vector3(165f, 75f, 1f));
		this.Buy[1].GetComponent<BoxCollider>().size = ((!Register.intance.viewYoumi[1]) ? Vector3.zero : new Vector3(165f, 75f, 1f));
		this.Buy[2].GetComponent<BoxCollider>().size = ((!Register.intance.viewYoumi[2]) ? Vector3.zero : new Vector3(165f, 75f, 1f));
		this.Buy[3].GetComponent<BoxCollider>().size = ((!Register.intance.viewYoumi[3]) ? Vector3.zero : new Vector3(165f, 75f, 1f));
	}

	public override void Accept(int value)
	{
		// Values 1 to 4 map to activity ids 3 to 6 (value plus 2), each sent with status 2; any
		// other value does nothing.
		if (value == 1)
		{
			StartCoroutine(Register.intance.requestUpdateActivity_Status(3U, 2U));
		}
		else if (value == 2)
		{
			StartCoroutine(Register.intance.requestUpdateActivity_Status(4U, 2U));
		}
		else if (value == 3)
		{
			StartCoroutine(Register.intance.requestUpdateActivity_Status(5U, 2U));
		}
		else if (value == 4)
		{
			StartCoroutine(Register.intance.requestUpdateActivity_Status(6U, 2U));
		}
	}

	public static Mianfeijiangli intance;

	public UISprite[] Button;

	public UILabel[] Button_name;

	public GameObject[] Buy;
}
