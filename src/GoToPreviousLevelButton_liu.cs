/*
 * Button handler that asks ClickFocusManager to accept a click on its own collider and, only if
 * accepted, sends GameProgression back one level.
 */
using UnityEngine;

public class GoToPreviousLevelButton_liu : MonoBehaviour
{
	private void Start()
	{
		GoToPreviousLevelButton_liu.intance = this;
	}

	public void Goback()
	{
		if (!Singleton<ClickFocusManager>.Instance.ProposeClick(gameObject.collider))
		{
			return;
		}
		Singleton<GameProgression>.Instance.GoToPreviousLevel();
	}

	public static GoToPreviousLevelButton_liu intance;
}
