/*
 * Dialog whose two actions each hide it and then open a fixed web page in the external browser;
 * Accept reacts only to value 4.
 */
using UnityEngine;

public class Mianfeizuanshi : UIDialogBox
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	public override void Accept(int value)
	{
		if (value == 4)
		{
			Singleton<WindowManager>.Instance.HideDialog(this);
			Application.OpenURL("http://game.xiaomi.com/wap/index.php?c=app&v=detail&app_id=37573&category_id=2000048&item=0");
		}
	}

	public void pressUrl()
	{
		Singleton<WindowManager>.Instance.HideDialog(this);
		Application.OpenURL("http://news.puzzle-studio.example/news/view/id/434");
	}
}
