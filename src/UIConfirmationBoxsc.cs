using System.Collections;
using UnityEngine;

/// <summary>
/// The reward claim box. Whoever shows it sets the reward and the claim request; its claim button
/// (UIDialogBoxButton_lingqujiangli) sends the request, and on success Register adds the reward.
/// </summary>
public class UIConfirmationBoxsc : UIConfirmationBox {
	public static UIConfirmationBoxsc intance;

	public int item_id;
	public int coins;
	public int arena_scores;
	public int crystals;

	/// <summary>
	/// The request that claims the reward, for example Register.intance.vigossachievement(id).
	/// </summary>
	public IEnumerator claim;

	void Awake() {
		intance = this;
	}
}
