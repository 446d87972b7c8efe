using UnityEngine;

/// <summary>
/// Records the achievements found during play.
/// </summary>
public class AchievementUnlocker : Singleton<AchievementUnlocker> {
    /// <summary>
    /// The level's secret (its hat) counts as found at once, whether or not the level is finished.
    /// </summary>
    public void GotSecret(string levelName, bool found) {
        if (found) {
            Singleton<InventoryManager>.Instance.SetLevelObjectiveComplete(levelName, ObjectivesManager.ObjectiveType.GotSecret);
        }
    }
}
