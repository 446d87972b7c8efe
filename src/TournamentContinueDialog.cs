using UnityEngine;

/// <summary>
/// Offered when the knight dies in the arena: 0 buys a revive and continues, any other value ends
/// the run.
/// </summary>
public class TournamentContinueDialog : UIDialogBox {
	public static TournamentContinueDialog intance;

	// Revives bought since the last run ended; the server prices each by its number.
	private int revives;

	/// <summary>
	/// 0 asks the server for the next revive; Jingjichang.vigossRevive calls testAccept when it is
	/// granted, and the dialog stays open otherwise.
	/// </summary>
	public override void Accept(int value) {
		if (value == 0) {
			intance = this;
			StartCoroutine(Jingjichang.vigossRevive(revives + 1));
		} else {
			base.Accept(value);
		}
	}

	public void testAccept() {
		revives++;
		base.Accept(0);
	}

	protected override void CloseWithValue(int value) {
		if (value == 0) {
			Singleton<GameFlowController>.Instance.TriggerRestart();
		} else {
			revives = 0;
			Singleton<TournamentManager>.Instance.QuitTournament();
		}
	}
}
