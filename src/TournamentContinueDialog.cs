using UnityEngine;

/// <summary>
/// Offered when the knight dies in the arena: 0 buys a revive and continues, any other value ends
/// the run.
/// </summary>
public class TournamentContinueDialog : UIDialogBox {
	public static TournamentContinueDialog intance;

	/// <summary>
	/// 0 asks the server for the run's next revive (LevelEnd.dijicifuhuo, which prices it);
	/// Jingjichang.requestRevive calls testAccept when it is granted, and the dialog stays open
	/// otherwise.
	/// </summary>
	public override void Accept(int value) {
		if (value == 0) {
			intance = this;
			StartCoroutine(Jingjichang.requestRevive(LevelEnd.dijicifuhuo));
		} else {
			base.Accept(value);
		}
	}

	/// <summary>
	/// Pays the granted revive in crystals and continues.
	/// </summary>
	public void testAccept() {
		Singleton<InventoryManager>.Instance.Buycontinue(1, GM.intance.TourFuhuo[LevelEnd.dijicifuhuo]);
		LevelEnd.dijicifuhuo++;
		base.Accept(0);
	}

	protected override void CloseWithValue(int value) {
		if (value == 0) {
			Singleton<GameFlowController>.Instance.TriggerRestart();
		} else {
			Singleton<TournamentManager>.Instance.QuitTournament();
		}
	}
}
