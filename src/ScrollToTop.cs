/*
 * Resets the sibling UIScrollView's position on Start, and again on each enable when resetOnEnable
 * is set.
 */
using UnityEngine;

public class ScrollToTop : MonoBehaviour {
	public bool resetOnEnable;

	void Start () {
		ResetTable();
	}

	void OnEnable() {
		if (resetOnEnable) {
			ResetTable();
		}
	}

	private void ResetTable() {
		UIScrollView scrollView = gameObject.GetComponent<UIScrollView>();
		if (scrollView != null) {
			scrollView.ResetPosition();
		}
	}
}
