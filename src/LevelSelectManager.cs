using System.Collections;
using UnityEngine;

/// <summary>
/// Reaches the level select's world, keeps its lock state current, and remembers which levels have
/// shown their crest effects.
/// </summary>
public class LevelSelectManager : Singleton<LevelSelectManager> {
    private LevelSelectWorld world;

    /// <summary>
    /// The world of the level select that is loaded; found again after each load.
    /// </summary>
    public LevelSelectWorld CurrentWorld {
        get {
            if (!world) {
                world = (LevelSelectWorld)FindObjectOfType(typeof(LevelSelectWorld));
            }
            return world;
        }
    }

    public bool GetHasShownLevelFX(string levelName) {
        return Singleton<InventoryManager>.Instance.GetEventString(levelName + "_shownFX");
    }

    public void AddLevelAsShown(string levelName) {
        Singleton<InventoryManager>.Instance.SetEventString(levelName + "_shownFX", true);
    }

    /// <summary>
    /// Recounts the crests and updates every level's lock state, a frame later so that the level
    /// buttons exist.
    /// </summary>
    public IEnumerator ReFresh() {
        yield return null;
        Singleton<ObjectivesManager>.Instance.UpdateStatistics();
        if (CurrentWorld) {
            CurrentWorld.UpdateLockStatus();
        }
    }

    // A level select just loaded gets its lock state.
    void Update() {
        if (!world && CurrentWorld) {
            StartCoroutine(ReFresh());
        }
    }
}
