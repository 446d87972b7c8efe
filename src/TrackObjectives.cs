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
		switch (objective) {
			case ObjectivesManager.ObjectiveType.Coins:
			case ObjectivesManager.ObjectiveType.RedCoins:
				return coinCount >= total;
			case ObjectivesManager.ObjectiveType.Fairy:
				return fairyCount >= total;
			case ObjectivesManager.ObjectiveType.Bowling:
				return bowlingCount >= total;
			default:
				return true;
		}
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
	/// Fairy and Bowling show their own counts, every other objective the coins; HUDManager leaves
	/// out the objectives it shows no count for.
	/// </summary>
	private void ShowCount() {
		if (!Singleton<HUDManager>.Exists) {
			return;
		}
		int count = coinCount;
		ObjectivesManager.ObjectiveType objective = Singleton<ObjectivesManager>.Instance.SelectedObjective;
		if (objective == ObjectivesManager.ObjectiveType.Fairy) {
			count = fairyCount;
		} else if (objective == ObjectivesManager.ObjectiveType.Bowling) {
			count = bowlingCount;
		}
		Singleton<HUDManager>.Instance.UpdateCollected(count);
	}
}
