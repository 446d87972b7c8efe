using UnityEngine;

/// <summary>
/// Runs the tournament: a list of levels drawn from GM's Tourmentlevelindex rows, played one after
/// another. indexadd counts the stages cleared, 50 points each.
/// </summary>
public class TournamentManager : Singleton<TournamentManager> {
    public static int indexadd;

    // The stages begun so far; set to 0 before the first PlayNextLevel.
    public int TournamentIndex;

    // Offered when the knight dies in a stage (TournamentContinueDialog).
    public GameObject continueDialog;

    private bool tournamentActive;
    private bool dead;

    public bool TournamentActive {
        get { return tournamentActive; }
    }

    /// <summary>
    /// At index 0 a new tournament draws its level list. The list holds level numbers, counted
    /// from 1 in Data/progression's order. After the last stage the tournament ends.
    /// </summary>
    public void PlayNextLevel() {
        if (TournamentIndex == 0) {
            tournamentActive = true;
            indexadd = 0;
            GM.intance.randomFunindex(GM.intance.TourindexKey);
        }
        if (TournamentIndex >= GM.intance.TourindexList.Count) {
            QuitTournament();
            return;
        }
        string level = Singleton<MasterOfUnlocking>.Instance.GetAllLevelNames()[GM.intance.TourindexList[TournamentIndex] - 1];
        TournamentIndex++;
        Singleton<ObjectivesManager>.Instance.SelectedObjective = ObjectivesManager.ObjectiveType.Tournament;
        Singleton<GameProgression>.Instance.GoToLevel(level);
    }

    /// <summary>
    /// Sends the score; the server's answer calls EndTournament_show.
    /// </summary>
    public void QuitTournament() {
        StartCoroutine(Jingjichang.requestEndLevel(indexadd * 50, (uint)indexadd));
    }

    public void EndTournament_show() {
        tournamentActive = false;
        TournamentIndex = 0;
        Singleton<GameProgression>.Instance.GoToLevelSelect();
    }

    /// <summary>
    /// A death in a stage offers the continue dialog, once a death.
    /// </summary>
    void Update() {
        GameObject player = tournamentActive ? GameObject.FindWithTag("Player") : null;
        KnightMotion knight = player == null ? null : player.GetComponent<KnightMotion>();
        bool died = knight != null && knight.Style == KnightMotion.MovementStyle.Death;
        if (died && !dead) {
            GameObject go = Singleton<UIManager>.Instance.SpawnPrefab(continueDialog);
            Singleton<WindowManager>.Instance.ShowDialog(go.GetComponent<UIDialogBox>());
        }
        dead = died;
    }
}
