/*
 * Grants tournament lives when the completed-objective count reaches configured tiers. Tier
 * thresholds and the life amount are reloaded from ConfigManager at Awake and again on every
 * config change.
 */
using UnityEngine;

public class RewardManager: MonoBehaviour {

	// Gameplay objects
	private int[] rewardTiers = {20, 50, 100, 150};  // number of objectives completed
	private int rewardAmountQuests = 5;

	public RewardManager(){
	}

	void Awake () {
		Singleton<ConfigManager>.Instance.ConfigChangedEvent += ConfigChanged;
		ConfigChanged();
	}

	public bool CheckForReward(System.Action dialogDismissedCallback) {
		bool hasReward = false;
		int completed = Singleton<ObjectivesManager>.Instance.ObjectivesComplete;
		for (int i = 0; i < rewardTiers.Length; ++i){
			// At most one tier pays out per call because of the break. With tiers 20 and 50 both
			// newly reached, the first call awards tier 0 and a second call awards tier 1. The
			// QUEST_REWARD_i event flag keeps any tier from paying twice.
			if (completed >= rewardTiers[i] &&
				!Singleton<InventoryManager>.Instance.GetEventString("QUEST_REWARD_" + i)) {
				Singleton<InventoryManager>.Instance.SetEventString("QUEST_REWARD_" + i, true);
				Singleton<InventoryManager>.Instance.BuyTournamentLives(rewardAmountQuests, 0);
				hasReward = true;
				break;
			}
		}
		return hasReward;
	}

	private void ShowReward(System.Action dialogDismissedCallback, int rewardAmount) {
	}

	private void ConfigChanged() {
		for (int i = 0; i < rewardTiers.Length; ++i){
			// The current value is passed as the fallback, so a key the config lacks keeps the
			// previous threshold.
			rewardTiers[i] = Singleton<ConfigManager>.Instance.GetValue("progression.tournament.rewardTier" + i, rewardTiers[i]);
		}
		rewardAmountQuests = Singleton<ConfigManager>.Instance.GetValue("progression.tournament.rewardAmountQuests", rewardAmountQuests);
	}

}
