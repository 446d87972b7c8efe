using System.Collections;
using UnityEngine;

/// <summary>
/// The finish of a level. Reaching it (or buying the one-key clearance) reports the end to the
/// server, whose answer runs CompleteLevel to record the result.
/// </summary>
public class LevelEnd : MonoBehaviour {
    public static LevelEnd instance;
    // The revive of this run that is offered next, which sets its price; 1 when the level select
    // opens.
    public static int dijicifuhuo = 1;

    public float returnDelay = 3f;

    private bool finished;

    void Awake() {
        instance = this;
    }

    void OnTriggerEnter(Collider other) {
        if (other.CompareTag("Player")) {
            Finish();
        }
    }

    public void OneKeyclearance() {
        Finish();
    }

    /// <summary>
    /// Reports the finished level: a stage of the arena while a tournament runs, otherwise the
    /// level with its coins and the objective played for.
    /// </summary>
    public void levelendshow() {
        TournamentManager tournament = Singleton<TournamentManager>.Instance;
        if (tournament.TournamentActive) {
            Register.intance.StartCoroutine(Register.intance.requestArena_Chapter_Finish(tournament.TournamentIndex));
        } else {
            int level = test.intance.levelID_forline[Singleton<GameProgression>.Instance.GetCurrentLevel()];
            Register.intance.StartCoroutine(Register.intance.requestcomEndLevel(level, KnightInventory.intance.CoinCount, (uint)Singleton<ObjectivesManager>.Instance.SelectedObjectiveNum));
        }
    }

    /// <summary>
    /// A tournament stage counts up and shows the stage record, which plays the next stage. A level
    /// records the level as done, and its objective when met (a counted one needs all that the
    /// level holds), and the grade when better (S without a death, then A, B, C), then returns to
    /// the level select.
    /// </summary>
    public IEnumerator CompleteLevel() {
        if (Singleton<TournamentManager>.Instance.TournamentActive) {
            TournamentManager.indexadd++;
            yield return test.intance.showRecourdTournamentScreen();
            yield break;
        }
        string level = Singleton<GameProgression>.Instance.GetCurrentLevel();
        InventoryManager inventory = Singleton<InventoryManager>.Instance;
        inventory.SetLevelObjectiveComplete(level, ObjectivesManager.ObjectiveType.CompleteLevel);
        ObjectivesManager.ObjectiveType objective = Singleton<ObjectivesManager>.Instance.SelectedObjective;
        if (Singleton<TrackObjectives>.Instance.Collected(objective)) {
            inventory.SetLevelObjectiveComplete(level, objective);
        }
        InventoryManager.LevelGrade grade = (InventoryManager.LevelGrade)Mathf.Min(test.deadtimes, (int)InventoryManager.LevelGrade.C);
        if (grade < inventory.GetLevelGrade(level)) {
            inventory.SetLevelGrade(level, grade);
        }
        Singleton<ObjectivesManager>.Instance.UpdateStatistics();
        yield return new WaitForSeconds(returnDelay);
        Singleton<GameProgression>.Instance.GoToLevelSelect();
    }

    private void Finish() {
        if (finished) {
            return;
        }
        finished = true;
        KnightInventory.intance.StopLifeCountdown();
        if (Singleton<HUDManager>.Exists) {
            Singleton<HUDManager>.Instance.LevelEnd();
        }
        test.intance.levelcomefffun();
        // After a run with a friend's help, the player may first send that friend a request.
        if (test.intance.haoyouxiezhuT) {
            test.intance.showLevelendShenFH();
        } else {
            levelendshow();
        }
    }
}
