using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Moves between scenes. A level is the scene named after it (the keys of Data/progression); the
/// level select is the scene "Startup" that the loading screen opens.
/// </summary>
public class GameProgression : Singleton<GameProgression> {
    public const string LevelSelectScene = "Startup";
    public const string StoreScene = "Store";

    // The equipped shield, and the item function counts the pause HUD shows; the level select
    // clears the counts.
    public static string itemNameshild;
    public static int timeAndfun;
    public static int timeAndfunbody;
    public static int timeAndfunshild;
    public static int timeAndfunweapon;

    private string previousLevel;
    private int loadFrame = -1;

    /// <summary>
    /// The level a cutscene hands over to.
    /// </summary>
    public string PendingLevel { get; set; }

    public string GetCurrentLevel() {
        return Application.loadedLevelName;
    }

    /// <summary>
    /// Starts a run of the level: no deaths yet, and the shield is the one equipped now. A level
    /// outside the tournament costs a point of level stamina (the tournament's is spent on entry).
    /// </summary>
    public void GoToLevel(string level) {
        test.deadtimes = 0;
        if (IsGameplayLevel(level) && !Singleton<TournamentManager>.Instance.TournamentActive) {
            TimeManager.tilizhi_PVE--;
        }
        foreach (KeyValuePair<string, bool> item in Singleton<InventoryManager>.Instance.GetOwnedItems()) {
            if (item.Value && item.Key.Contains("shield")) {
                itemNameshild = item.Key;
            }
        }
        Load(level);
    }

    public void GoToLevelSelect() {
        Load(LevelSelectScene);
    }

    public void GoToPreviousLevel() {
        Load(previousLevel ?? LevelSelectScene);
    }

    /// <summary>
    /// Back to the last checkpoint, or the level loaded again from its start; either counts as a
    /// death of the run.
    /// </summary>
    public void ResetLevel(bool fromCheckpoint) {
        if (fromCheckpoint) {
            Singleton<GameFlowController>.Instance.TriggerRestart();
        } else {
            test.deadtimes++;
            Load(GetCurrentLevel());
        }
    }

    /// <summary>
    /// Application.LoadLevel swaps the scene at the end of the frame it is called in.
    /// </summary>
    public bool LoadInProgress() {
        return loadFrame == Time.frameCount;
    }

    public bool IsGameplayLevel(string level) {
        return Singleton<MasterOfUnlocking>.Instance.GetObjectives(level) != null;
    }

    public bool IsCutsceneLevel(string level) {
        foreach (string name in Singleton<MasterOfUnlocking>.Instance.GetAllLevelNames()) {
            if (level == Singleton<MasterOfUnlocking>.Instance.GetCutscene(name)) {
                return true;
            }
        }
        return false;
    }

    public bool IsStore(string level) {
        return level == StoreScene;
    }

    private void Load(string level) {
        if (level != Application.loadedLevelName) {
            previousLevel = Application.loadedLevelName;
        }
        loadFrame = Time.frameCount;
        // A pause, a dialog or the tournament's intermission may have stopped time.
        if (Singleton<GameFlowController>.Exists) {
            Singleton<GameFlowController>.Instance.Unpause();
        }
        Time.timeScale = 1;
        // The music fades out unless the next scene plays the same; the next one's starts with the run.
        Singleton<MusicController>.Instance.EndMusic(level);
        Singleton<MusicController>.Instance.LoadMusic(level);
        Application.LoadLevel(level);
    }
}
