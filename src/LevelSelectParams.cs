/*
 * Spawns and drives the level-select button for one level marker in the scene. Start picks a
 * button prefab by level type, places it under its world's UI root and gives it the level's
 * objectives and hint text. LateUpdate then keeps the button over the marker's on-screen position.
 * An outside caller runs UpdateLockStatus with the highest unlocked world to set the button's
 * state from unlock and objective progress, and Clicked turns a press into starting the level or
 * showing a dialog. Both work through the button and objectives that Start creates, so neither
 * does anything useful before Start.
 */
using UnityEngine;

public class LevelSelectParams : MonoBehaviour
{
    public enum LevelType
    {
        Level,
        Knightmare,
        Gate,
        Tournament,
        Construction
    }

    #region Public members

    // Level name matches the index in Data/Levels.txt / the scene to load
    [HideInInspector]
    public string levelName;
    // Which world is this level in? World value is used for making corresponding 
    // stars etc. (its number at the same time as its world order position)
    public int world;
    public string uiTitleText;
    public LevelType levelType;
    public GameObject levelButtonPrefab;
    public GameObject levelButtonConPre;

    /// <summary>
    /// Stays null until Start fills it from ObjectivesManager for levelName.
    /// </summary>
    public ObjectivesManager.ObjectiveType[] Objectives
    {
        get { return objectives; }
    }

    public string LevelName
    {
        set { levelName = value; }
        get { return levelName; }
    }

    // Has this level yet to be unlocked?
    public bool Locked
    {
        // This and the next two properties ask MasterOfUnlocking by levelName on every read and
        // cache nothing, so they always follow current progress.
        get { return MasterOfUnlocking.Instance.GetLocked(levelName); }
    }
    // Whether or not all the requirements above are fulfilled.

    public bool DependentLevelsCompleted
    {
        get { return MasterOfUnlocking.Instance.GetDependentLevelsComplete(levelName); }
    }

    // How many cutscene completions are required for the player to enter?
    public int RequiredCrests
    {
        get { return MasterOfUnlocking.Instance.GetNeedsCrests(levelName); }
    }

    public int RequiredCrests_unlock
    {
        get { return MasterOfUnlocking.Instance.GetNeedsCrests_unlock(levelName); }
    }

    /// <summary>
    /// Write-only. AlignToObject reads it to shrink or grow the button against the camera zoom.
    /// </summary>
    public CameraDrag CameraController
    {
        set { cameraDrag = value; }
    }

    public int World
    {
        set { world = value; }
        get { return world; }
    }

    public bool IsNormalLevel
    {
        get { return levelType == LevelType.Level; }
    }

    public bool IsKnightmare
    {
        get { return levelType == LevelType.Knightmare; }
    }
    public bool IsConstruction
    {
        get { return levelType == LevelType.Construction; }
    }

    public bool IsGate
    {
        get { return levelType == LevelType.Gate; }
    }

    public bool IsTournament
    {
        get { return levelType == LevelType.Tournament; }
    }

    #endregion

    #region Private memnbers

    /// <summary>
    /// The spawned UI object and its LevelSelectLevelButton component are only assigned in Start.
    /// </summary>
    private GameObject spawnedButton;
    private LevelSelectLevelButton button;
    private ObjectivesManager.ObjectiveType[] objectives;
    /// <summary>
    /// Despite its name, this holds the last screen-space position, with z set to 0, that the
    /// button was moved to.
    /// </summary>
    private Vector3 lastPosition3D;
    private Camera uiCamera;
    private bool currentlySelected = false;
    /// <summary>
    /// Together with the next field, this keeps the objective count from the previous
    /// UpdateLockStatus call, so AllQuestsDone fires only when the count goes up.
    /// </summary>
    private int previousObjectivesComplete;
    private int currentObjectivesComplete;
    private CameraDrag cameraDrag;

    #endregion

    #region Public methods

    /// <summary>
    /// Checks the level type first, then Locked. Gate example: RequiredCrests 10, 7 objectives
    /// complete, world 2 and highest 3 gives Locked with a hint. With 10 complete it gives Open.
    /// With world 4 it gives Hidden.
    /// </summary>
    public void UpdateLockStatus(int highestUnlockedWorld)
    {
        // button is only set in Start, so a call made before Start changes nothing.
        if (button)
        {
            if (levelType == LevelType.Gate)
            {
                if (RequiredCrests > ObjectivesManager.Instance.ObjectivesComplete
                    && world <= highestUnlockedWorld)
                {
                    button.State = LevelSelectLevelButton.ButtonState.Locked;

                    // Set up button text...
                    string hintText = string.Empty;
                    if (levelType == LevelType.Gate)
                    {
                        hintText = "解锁全部关卡";
                    }
                    button.Setup(this, hintText, levelName);
                }
                else if (RequiredCrests <= ObjectivesManager.Instance.ObjectivesComplete
                    && world <= highestUnlockedWorld)
                {
                    button.State = LevelSelectLevelButton.ButtonState.Open;
                }
                else
                {
                    button.State = LevelSelectLevelButton.ButtonState.Hidden;
                }
            }
            else if (levelType == LevelType.Construction)
            {//施工关卡   

                // A Construction level is shown as Locked once its CompleteLevel objective is done
                // and stays Hidden until then.
                if (ObjectivesManager.Instance.IsObjectiveCompleted(levelName, ObjectivesManager.ObjectiveType.CompleteLevel))
                {
                    button.State = LevelSelectLevelButton.ButtonState.Locked;
                }
                else
                {
                    button.State = LevelSelectLevelButton.ButtonState.Hidden;
                }
            }
            else if (Locked)
            {
                // A locked level is hidden if its world is past the highest unlocked one, or if it
                // needs crests (RequiredCrests above 0) and the global count is short. A
                // requirement of 0 never hides it on crests.
                if (world > highestUnlockedWorld
                    || RequiredCrests > 0 && RequiredCrests > ObjectivesManager.Instance.ObjectivesComplete)
                {
                    button.State = LevelSelectLevelButton.ButtonState.Hidden;
                }
                else if (levelType == LevelType.Knightmare && !DependentLevelsCompleted)
                {
                    button.State = LevelSelectLevelButton.ButtonState.Hidden;
                }
                else
                {
                    button.State = LevelSelectLevelButton.ButtonState.Locked;
                }
            }
            else
            {
                if (levelType == LevelType.Tournament)
                {
                    button.State = LevelSelectLevelButton.ButtonState.Open;
                }
                else
                {
                    // Keeps the last count before it is worked out again below.
                    previousObjectivesComplete = currentObjectivesComplete;

                    // Completed needs both an S grade and every objective done. An S grade with
                    // objectives still open only reaches HasGrade.
                    bool levelCompletedWithSRank = InventoryManager.Instance.GetLevelGrade(levelName) == InventoryManager.LevelGrade.S &&
                        ObjectivesManager.Instance.GetNumberObjectivesCompleteForLevel(levelName) == ObjectivesManager.Instance.GetNumberObjectivesForLevel(levelName);

                    bool gotObjectiveCompleteLevel = false;


                    if (ObjectivesManager.Instance.IsObjectiveCompleted(levelName, ObjectivesManager.ObjectiveType.CompleteLevel))
                    {
                        button.SetGrade(InventoryManager.Instance.GetLevelGrade(levelName));
                        gotObjectiveCompleteLevel = true;
                    }

                    if (levelCompletedWithSRank)
                    {
                        button.State = LevelSelectLevelButton.ButtonState.Completed;
                    }
                    else if (gotObjectiveCompleteLevel)
                    {
                        button.State = LevelSelectLevelButton.ButtonState.HasGrade;
                    }
                    else
                    {
                        button.State = LevelSelectLevelButton.ButtonState.Open;

                    }

                    // Set up the in game objective status of this level...
                    int currentObjective = 0;
                    currentObjectivesComplete = 0;
                    if (gotObjectiveCompleteLevel)
                    {
                        currentObjectivesComplete++;
                    }

                    for (int i = 0; i < objectives.Length; i++)
                    {
                        if (objectives[i] != ObjectivesManager.ObjectiveType.CompleteLevel)
                        {
                            bool objectiveComplete =
                                ObjectivesManager.Instance.IsObjectiveCompleted(levelName, objectives[i]);

                            button.SetQuestStatus(currentObjective, objectiveComplete);
                            currentObjective++;
                            if (objectiveComplete)
                            {
                                currentObjectivesComplete++;
                            }
                        }
                    }

                    // Example: 3 objectives, previous count 2, now 3, so AllQuestsDone fires. A
                    // later call, still at 3, has a previous count of 3 and does not fire again.
                    // Both counts start at 0, so a fully finished level fires on its first update.
                    if (currentObjectivesComplete == objectives.Length
                        && currentObjectivesComplete > previousObjectivesComplete)
                    {
                        button.AllQuestsDone();
                    }
                }
            }
        }
    }

    public void Clicked()
    {
        // A Gate click only acts while the gate is Locked. Clicking an unlocked gate does nothing.
        if (levelType == LevelType.Gate)
        {//如果点击到齿轮关卡
            if (Locked)
            {//齿轮关卡被锁 弹出布料购买布料界面
                UIDialogBox dialog;
                GameObject dialogObj = UIManager.Instance.SpawnPrefab(test.intance.WukongTaozhuang);
                dialog = dialogObj.GetComponent<UIDialogBox>();
                WindowManager.Instance.ShowDialog(dialog);
            }
        }
        else if (levelType == LevelType.Tournament)
        {
            Debug.Log("=======================================================================");
        }
        else if (levelType == LevelType.Construction)
        {
            // The coming-soon confirmation only opens while the Construction button is not Hidden.
            if (button.State != LevelSelectLevelButton.ButtonState.Hidden)
            {
                GameObject prefab = UIManager.Instance.SpawnPrefab(UIManager.Instance.confirmBoxPrefab);
                UIConfirmationBox tempDialog = prefab.GetComponent<UIConfirmationBox>();
                if (tempDialog != null)
                {
                    tempDialog.SetUp("ComingSoonExplanation", "AcceptButton");
                    WindowManager.Instance.ShowDialog(tempDialog);
                }
            }
        }
        else if (!Locked)
        {//不锁
            // Starts the level through the current world and plays the confirm sound.
            LevelSelectManager.Instance.CurrentWorld.StartLevel(levelName);
            UISoundPlayer.Instance.PlayConfirm();
        }
        else
        {//如果是锁
            // Every locked click plays the cancel sound before the matching dialog is chosen.
            UISoundPlayer.Instance.PlayCancel();
            if (!InventoryManager.Instance.GetUnlockedFullGame()
                && MasterOfUnlocking.Instance.RequiresGameUnlock(levelName))
            {//如果没有解锁游戏的话 解锁游戏
                UIManager.Instance.ShowGameUnlockDialog(null);
            }
            else
            {
                // Always true here, because Construction levels return in the branch above.
                if (levelType != LevelType.Construction)
                {
                    if (MasterOfUnlocking.Instance.GetNeedSRanks(levelName))//该关卡需要玩家到达S等级的话
                    {
                        // This compares the GameObject's name, not levelName, to choose the hint
                        // key. A level that needs an S rank under any other name shows no dialog.
                        if (name == "43. Knightmare 1")
                        {
                            GlobalMethod.Instance.CreateTiShiKuang("解锁条件：",
                                Localization.Localize("UnlockWithSRank"));
                        }
                        else if (name == "44. Knightmare 2")
                        {
                            GlobalMethod.Instance.CreateTiShiKuang("解锁条件：",
                                Localization.Localize("UnlockWithSRank2"));
                        }
                        else if (name == "45. Knightmare 3")
                        {
                            GlobalMethod.Instance.CreateTiShiKuang("解锁条件：",
                                Localization.Localize("UnlockWithSRank3"));
                        }
                    }
                    else//既不需要解锁游戏也不需要S等级的话
                    {
                        // Used when the lock is not caused by the full-game unlock or by an S-rank
                        // requirement.
                        GameObject prefab = UIManager.Instance.SpawnPrefab(UIManager.Instance.confirmBoxPrefab);
                        UIConfirmationBox tempDialog = prefab.GetComponent<UIConfirmationBox>();
                        if (tempDialog != null)
                        {
                            tempDialog.SetUp("UnlockPrevChapter", "AcceptButton", null, "LevelLockedTitle");
                            WindowManager.Instance.ShowDialog(tempDialog);
                        }
                    }
                }
            }
        }
    }

    public void SetSelected(bool selected)
    {
        // The flag is kept so Start can apply it if the button is not spawned yet.
        currentlySelected = selected;

        if (button != null)
        {
            button.SetSelected(selected);
        }
    }

    #endregion

    #region Private methods

    private void Start()
    {
        // The local world hides the field, so this.world is needed to pick the UI root.
        GameObject world = LevelSelectUIController.Instance.GetWorldUIRoot(this.world);

        objectives = ObjectivesManager.Instance.GetObjectivesForLevel(levelName);
        // Construction levels use a separate button prefab.
        if (levelType == LevelType.Construction)
        {
            spawnedButton = NGUITools.AddChild(world, levelButtonConPre);
        }
        else
        {
            spawnedButton = NGUITools.AddChild(world, levelButtonPrefab);
        }

        button = spawnedButton.GetComponentInChildren<LevelSelectLevelButton>();
        // The camera is found from the spawned button's layer. AlignToObject uses it to turn
        // screen positions into UI world positions.
        uiCamera = NGUITools.FindCameraForLayer(spawnedButton.layer);

        if (button)
        {
            // Set up button text...
            string hintText = uiTitleText;
            if (levelType == LevelType.Gate)
            {
                // A Gate's hint shows the global completed count over its unlock requirement, for
                // example "7/10". It uses GetNeedsCrests_unlock, while UpdateLockStatus compares
                // against RequiredCrests.
                hintText = ObjectivesManager.Instance.ObjectivesComplete.ToString() + "/" + MasterOfUnlocking.Instance.GetNeedsCrests_unlock(levelName).ToString();
            }
            button.Setup(this, hintText, levelName);
            button.SetSelected(currentlySelected);
        }
    }

    private void LateUpdate()
    {
        // Running in LateUpdate puts the button over the marker after cameras and objects have
        // moved in Update.
        AlignToObject();
    }

    private void AlignToObject()
    {
        // Projects the marker through the main camera and drops depth, so only the 2D screen
        // position is compared and used.
        Vector3 screenPos = UnityEngine.Camera.main.WorldToScreenPoint(gameObject.transform.position);
        screenPos.z = 0;

        // Skips the move when the screen position is within 0.001 of the last one it moved to.
        if (!Mathfx.Approx(lastPosition3D, screenPos, 0.001f))
        {
            lastPosition3D = screenPos;

            if (uiCamera)
            {
                Vector3 pos = uiCamera.ScreenToWorldPoint(screenPos);
                spawnedButton.transform.position = pos;
                if (cameraDrag)
                {
                    // The scale is the inverse of the zoom, so ZoomLevel 2 gives half size and 0.5
                    // gives double.
                    spawnedButton.transform.localScale = Vector3.one / cameraDrag.ZoomLevel;
                }
            }
        }
    }
    #endregion
}
