using UnityEngine;

/// <summary>
/// Holds the coins, fairies and bowling pins collected in the level, and shows on the HUD the count
/// that the selected objective tracks.
/// </summary>
public class TrackObjectives : Singleton<TrackObjectives> {
	private int coinCount;
	private int fairyCount;
	private int bowlingCount;
	private int total;

	/// <summary>
	/// Puts the selected objective on the HUD with the level's total of what it counts.
	/// </summary>
	void Start() {
		ObjectivesManager.ObjectiveType objective = Singleton<ObjectivesManager>.Instance.SelectedObjective;
		HitRecord.HitType counted = objective == ObjectivesManager.ObjectiveType.Fairy ? HitRecord.HitType.Fairy
			: objective == ObjectivesManager.ObjectiveType.Bowling ? HitRecord.HitType.Bowling : HitRecord.HitType.Coin;
		total = 0;
		foreach (HitObject hit in FindObjectsOfType<HitObject>()) {
			if (hit.hitType == counted) {
				total++;
			}
		}
		Singleton<HUDManager>.Instance.SetObjective(objective);
		Singleton<HUDManager>.Instance.SetTotalCollects(total, objective != ObjectivesManager.ObjectiveType.Tournament);
	}

	/// <summary>
	/// A counted objective (Coins, RedCoins, Fairy, Bowling) is met when all that the level holds
	/// were collected; any other is met by the finish itself.
	/// </summary>
	public bool Collected(ObjectivesManager.ObjectiveType objective) {
		bool counted = objective == ObjectivesManager.ObjectiveType.Coins || objective == ObjectivesManager.ObjectiveType.RedCoins
			|| objective == ObjectivesManager.ObjectiveType.Fairy || objective == ObjectivesManager.ObjectiveType.Bowling;
		return !counted || CountOf(objective) >= total;
	}

	public void SetCoinCount(int count) {
		coinCount = count;
		ShowCount();
	}

	public void SetFairyCount(int count) {
		fairyCount = count;
		ShowCount();
	}

	public void SetBowlingCount(int count) {
		bowlingCount = count;
		ShowCount();
	}

	/// <summary>
	/// HUDManager leaves out the objectives it shows no count for.
	/// </summary>
	private void ShowCount() {
		if (!Singleton<HUDManager>.Exists) {
			return;
		}
		Singleton<HUDManager>.Instance.UpdateCollected(CountOf(Singleton<ObjectivesManager>.Instance.SelectedObjective));
	}

	/// <summary>
	/// Fairy and Bowling count their own pickups, every other objective the coins.
	/// </summary>
	private int CountOf(ObjectivesManager.ObjectiveType objective) {
		if (objective == ObjectivesManager.ObjectiveType.Fairy) {
			return fairyCount;
		} else if (objective == ObjectivesManager.ObjectiveType.Bowling) {
			return bowlingCount;
		}
		return coinCount;
	}
}
