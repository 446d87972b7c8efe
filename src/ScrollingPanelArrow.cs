/*
 * Steps a ScrollingPanel's selection forward or back while the arrow is held. A press collects the
 * active selectable children sorted by name and scrolls once. Update then keeps scrolling after
 * initialRepeatDelay, and every repeatDelay after that, until release.
 */
using System.Collections.Generic;
using UnityEngine;

public class ScrollingPanelArrow : MonoBehaviour
{
	public ScrollingPanel scrollingPanel;
	public float initialRepeatDelay;
	public float repeatDelay;

	public bool forward = true;
	
	private List<GameObject> selectableChildren = new List<GameObject>();
	private float nextScrollTime;
	private int selectedIndex;
	
	public void OnPress(bool pressed)
	{
		if (!pressed) {
			nextScrollTime = 0f;
		}
		else {
			CollectChildren();
			Scroll();
		}
	}

	public static int SortByName(GameObject a, GameObject b)
	{
		return string.Compare(a.name, b.name);
	}

	private void CollectChildren()
	{
		selectableChildren.Clear();
		ScrollingPanelContents[] pool = scrollingPanel.GetComponentsInChildren<ScrollingPanelContents>();
		for(int i = 0; i < pool.Length; i++) {
			if (pool[i].IsSelectable && pool[i].gameObject.activeInHierarchy) {
				selectableChildren.Add(pool[i].gameObject);
			}
		}
		
		selectableChildren.Sort(SortByName);
		
		// If the panel's selection is not in the list, selectedIndex keeps its previous value,
		// within the list.
		selectedIndex = Mathf.Min(selectedIndex, Mathf.Max(selectableChildren.Count - 1, 0));
		for(int i = 0; i < selectableChildren.Count; i++) {
			if (selectableChildren[i] == scrollingPanel.SelectedChild) {
				selectedIndex = i;
				break;
			}
		}
	}

	private void Scroll() 
	{
		// A nextScrollTime of zero marks the first step of a press. Release resets it to zero,
		// which also stops Update from repeating.
		if (Time.realtimeSinceStartup > nextScrollTime && selectableChildren.Count > 0) {
			if (forward) {
				// The index stops at the list ends instead of wrapping. The end child is still
				// reselected on each repeat.
				if (selectedIndex + 1 < selectableChildren.Count) {
					selectedIndex++;
				}
			} else {
				if (selectedIndex - 1 >= 0) {
					selectedIndex--;
				}
			}
			
			scrollingPanel.SelectChild(selectableChildren[selectedIndex], false);
			if (nextScrollTime == 0) {
				nextScrollTime = Time.realtimeSinceStartup + initialRepeatDelay;
			}
			else {
				nextScrollTime = Time.realtimeSinceStartup + repeatDelay;
			}
		}
	}

	private void Update() {
		if (nextScrollTime > 0) {
			Scroll();
		}
	}
}
