using UnityEngine;

/// <summary>
/// Level details dialog that lists the level's objectives and grade, then starts the level or its
/// intro cutscene on close.
/// </summary>
public class LevelSelectScreen : UIDialogBox
{

    #region Members

    public UILabel titleText;
    public UILevelStartSelection[] stars;
    public GameObject foundHat;
    public UISprite levelGradeIcon;
    public float delayBetweenShowingUnlockFX;

    private string currentLevelFileName;

    #endregion
    /// <summary>
    /// Null until the first Start runs; the most recently started dialog replaces it.
    /// </summary>
    public static LevelSelectScreen instance;
    private void Start()
    {
        instance = this;
    }
    /// <summary>
    /// Public entry for closing with a result value; 0 starts the level.
    /// </summary>
    public void GogoLevelnow(int value)
    {
        this.CloseWithValue(value);
    }
    protected override void CloseWithValue(int value)
    {//当战斗场景选完后 进入该方法 value等于零代表进进入战斗  
        base.CloseWithValue(value);

        // Any value other than 0, or a close before Setup, returns to level select.
        if (value == 0 && currentLevelFileName != null)
        {
            // Check if there's a cutscene to play
            string cutsceneLevel = MasterOfUnlocking.Instance.GetCutscene(currentLevelFileName);
            // Is this level just for cutscene?
            if (!ObjectivesManager.Instance.IsObjectiveCompleted(
                currentLevelFileName, ObjectivesManager.ObjectiveType.CompleteLevel) &&
                cutsceneLevel != null)
            {

                // Pass the current level to GameProgression to pass into the cutscene player
                GameProgression.Instance.PendingLevel = currentLevelFileName;

                // Play the cutscene
                GameProgression.Instance.GoToLevel(cutsceneLevel);
                Debug.Log("GoTocutscene:                     " + cutsceneLevel);
            }
            else
            {
                // Load the level
                GameProgression.Instance.GoToLevel(currentLevelFileName);
                Debug.Log("GoTocurrentLevelFileName:                     " + currentLevelFileName);
            }

        }
        else
        {
             GameProgression.Instance.GoToLevelSelect();
        }
    }

    /// <summary>
    /// Fills one star per objective. Objectives beyond stars.Length are not shown, and extra stars
    /// are hidden.
    /// </summary>
    public void Setup(string levelName, bool forceSelection, ObjectivesManager.ObjectiveType selection)
    {
        string level = levelName;
        bool atLeastOneShown = false;

        titleText.text = Localization.Localize(level);

        ObjectivesManager.ObjectiveType[] objectives = ObjectivesManager.Instance.GetObjectivesForLevel(level);
        for (int i = 0; i < stars.Length; i++)
        {

            if (i < objectives.Length)
            {

                stars[i].gameObject.SetActive(true);

                ObjectivesManager.ObjectiveType thisStar = objectives[i];
                bool hasStar = ObjectivesManager.Instance.IsObjectiveCompleted(level,
                    objectives[i]);
                bool selected = false;
                // With forceSelection, the star matching selection is selected. Otherwise the
                // first incomplete objective is selected, once.
                if (forceSelection && thisStar == selection
                    || !forceSelection && !hasStar && !atLeastOneShown)
                {
                    // If you're forcing the selection only show the one in frame
                    selected = true;
                    atLeastOneShown = true;

                    // Set up focusable for TV
                    if (PlatformTools.Instance.IsTV())
                    {
                        Focusable focusable = stars[i].gameObject.GetComponent<Focusable>();
                        if (focusable)
                        {
                            focusable.Focus(Focusable.Direction.None);
                        }
                    }
                }

                // Special case:  If you have the completion star and it's not the first star
                bool isLevelCutscene = false;
                if (ObjectivesManager.Instance.IsObjectiveCompleted(levelName,
                    ObjectivesManager.ObjectiveType.CompleteLevel)
                    || objectives[i] == ObjectivesManager.ObjectiveType.CompleteLevel)
                {
                    isLevelCutscene = true;
                }

                // The completion star only shows as earned with an S grade. Selection above used
                // the real completion state.
                if (thisStar == ObjectivesManager.ObjectiveType.CompleteLevel
                    && InventoryManager.Instance.GetLevelGrade(level) != InventoryManager.LevelGrade.S)
                {
                    hasStar = false;
                }

                // Only do fancy intro if:
                // This isn't the level complete star
                // This is the level complete star but haven't seen it before
                // This is the level complete star but more than one objective completed for this 
                //  level
                if (i == 0 ||
                    !ObjectivesManager.Instance.IsObjectiveCompleted(levelName,
                    ObjectivesManager.ObjectiveType.CompleteLevel) ||
                    LevelSelectManager.Instance.GetHasShownLevelFX(levelName) ||
                    ObjectivesManager.Instance.GetNumberObjectivesCompleteForLevel(levelName) > 1)
                {
                    stars[i].UpdateStatus(thisStar, hasStar, isLevelCutscene, selected);
                }
                else
                {
                    // Stagger example: delay 0.5 gives star 2 a delay of 1.0.
                    stars[i].StartCrestChange(thisStar, selected, delayBetweenShowingUnlockFX * i);
                    if (i == (Mathf.Min(objectives.Length, stars.Length) - 1))
                    {
                        // Make sure we only show a the animation once
                        LevelSelectManager.Instance.AddLevelAsShown(levelName);
                    }
                }
            }
            else
            {
                stars[i].gameObject.SetActive(false);
            }

        }

        // Select the first star if not at least one star is highlighted
        if (!atLeastOneShown)
        {
            bool hasStar = true;

            if (InventoryManager.Instance.GetLevelGrade(levelName) != InventoryManager.LevelGrade.S)
            {
                hasStar = false;
            }

            stars[0].UpdateStatus(ObjectivesManager.ObjectiveType.CompleteLevel,
                hasStar, true, true);
            // Setup autofocus for TV
            if (PlatformTools.Instance.IsTV())
            {
                Focusable focusable = stars[0].gameObject.GetComponent<Focusable>();
                if (focusable)
                {
                    focusable.Focus(Focusable.Direction.None);
                }
            }
        }

        // Hidden first so a dialog reused for another level drops the old grade. Grade U never
        // shows an icon.
        levelGradeIcon.gameObject.SetActive(false);

        // Show the level rank
        if (ObjectivesManager.Instance.IsObjectiveCompleted(level,
            ObjectivesManager.ObjectiveType.CompleteLevel))
        {
            InventoryManager.LevelGrade grade = InventoryManager.Instance.GetLevelGrade(level);
            if (grade != InventoryManager.LevelGrade.U)
            {
                levelGradeIcon.gameObject.SetActive(true);
                levelGradeIcon.spriteName = UIManager.Instance.GetGradeIcon(grade);
            }
        }

        if (ObjectivesManager.Instance.IsObjectiveCompleted
            (level, ObjectivesManager.ObjectiveType.GotSecret))
        {
            foundHat.SetActive(true);
        }
        else
        {
            foundHat.SetActive(false);
        }

        // Stored last; CloseWithValue uses it to pick the level to load.
        currentLevelFileName = level;
    }
}
