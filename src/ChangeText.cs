using UnityEngine;

// changes the label's text when clicked
public class ChangeText : MonoBehaviour {
	public UILabel textLabel;
	public string textString;
	
	void OnClick() {
		// can focus...
		if(!Singleton<ClickFocusManager>.Instance.ProposeClick(gameObject.collider)) return;
		
		textLabel.text = textString;
	}
}
