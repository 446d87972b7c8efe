using UnityEngine;

/// <summary>
/// The reward claim box: the amounts of the reward shown, which Register adds once the claim
/// (UIDialogBoxButton_lingqujiangli) is answered.
/// </summary>
public class UIConfirmationBoxsc : UIConfirmationBox {
	public static UIConfirmationBoxsc intance;

	public int item_id;
	public int coins;
	public int arena_scores;
	public int crystals;

	void Awake() {
		intance = this;
	}
}
