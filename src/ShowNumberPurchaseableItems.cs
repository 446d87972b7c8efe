using UnityEngine;

/// <summary>
/// A count badge on a button; the level select's MEIRIHUODONG shows the rewards ready to collect.
/// </summary>
public class ShowNumberPurchaseableItems : MonoBehaviour {
	public UILabel amountLabel;
}
