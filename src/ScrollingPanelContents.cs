/*
 * Forwards press and drag events on a content object to the nearest ScrollingPanel above it. It
 * also flags whether the object counts as a selectable child for snapping and arrow stepping.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ScrollingPanelContents : MonoBehaviour 
{
	public ScrollingPanel scrollingPanel;
	public bool includeAsSelectableChild;

	public bool IsSelectable { get { return includeAsSelectableChild; } }

	private void FindPanel() 
	{
		// The panel is found on the first event and cached.
		if(scrollingPanel == null) {
			scrollingPanel = NGUITools.FindInParents<ScrollingPanel>(gameObject);
			if(!scrollingPanel) {
				Logger.Error("ScrollingPanelContent must be a child of a ScrollingPanel!");
			}
		}
	}

	void OnPress (bool pressed) 
	{
		FindPanel();
		if(gameObject.activeInHierarchy && scrollingPanel) {
			scrollingPanel.Press(pressed);
		}
	}

	void OnDrag (Vector2 delta) 
	{
		FindPanel();
		if(gameObject.activeInHierarchy && scrollingPanel) {
			scrollingPanel.Drag(delta);
		}
	}
}
