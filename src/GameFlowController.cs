using UnityEngine;

/// <summary>
/// Pauses and resumes play, and restarts the level through the checkpoint registry.
/// </summary>
public class GameFlowController : Singleton<GameFlowController> {
    private bool paused;

    public bool Paused {
        get { return paused; }
    }

    public void Pause() {
        // Going to the background while paused opens no second pause dialog.
        if (paused) {
            return;
        }
        paused = true;
        Time.timeScale = 0;
        Singleton<MusicController>.Instance.PauseMusic();
        if (Singleton<HUDManager>.Exists) {
            Singleton<HUDManager>.Instance.Pause(true);
        }
    }

    public void Unpause() {
        paused = false;
        Time.timeScale = 1;
        Singleton<MusicController>.Instance.ResumeMusic();
        if (Singleton<HUDManager>.Exists) {
            Singleton<HUDManager>.Instance.Pause(false);
        }
    }

    /// <summary>
    /// Back to the last checkpoint, or to the level's start when none was reached.
    /// </summary>
    public void TriggerRestart() {
        test.deadtimes++;
        Unpause();
        Singleton<CheckpointRegistry>.Instance.RestoreCheckpoint();
        if (Singleton<HUDManager>.Exists) {
            Singleton<HUDManager>.Instance.Restart();
        }
    }

    /// <summary>
    /// Before any checkpoint the registry still holds the level's start; after one the level is
    /// loaded again.
    /// </summary>
    public void TriggerRestartFromStart() {
        if (Singleton<CheckpointRegistry>.Instance.CheckpointSet) {
            Singleton<GameProgression>.Instance.ResetLevel(false);
        } else {
            TriggerRestart();
        }
    }
}
