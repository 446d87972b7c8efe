using UnityEngine;

/// <summary>
/// The NGUI button LevelSelectParams places over a level. It shows the level's state, grade and
/// quest crests, and passes a tap on to its LevelSelectParams.
/// </summary>
public class LevelSelectLevelButton : MonoBehaviour {
    public enum ButtonState {
        Locked,
        Open,
        Hidden,
        Completed,
        HasGrade
    }

    // The level picked last; entering a level asks the server for this one.
    public static string xuanzelevelName;

    public UILabel titleLabel;
    public UISprite gradeIcon;
    public UISprite[] questIcons;
    public GameObject lockedIcon;
    public GameObject completedIcon;
    public GameObject selectedHighlight;
    public GameObject allQuestsDoneEffect;

    private LevelSelectParams levelParams;
    private string levelName;
    private ButtonState state;

    public ButtonState State {
        get { return state; }
        set {
            state = value;
            gameObject.SetActive(state != ButtonState.Hidden);
            lockedIcon.SetActive(state == ButtonState.Locked);
            gradeIcon.gameObject.SetActive(state == ButtonState.HasGrade || state == ButtonState.Completed);
            completedIcon.SetActive(state == ButtonState.Completed);
        }
    }

    public void Setup(LevelSelectParams levelParams, string hintText, string levelName) {
        this.levelParams = levelParams;
        this.levelName = levelName;
        titleLabel.text = hintText;
    }

    public void SetGrade(InventoryManager.LevelGrade grade) {
        gradeIcon.spriteName = Singleton<UIManager>.Instance.GetGradeIcon(grade);
    }

    /// <summary>
    /// Quests are the level's objectives other than CompleteLevel, in order; a quest beyond the
    /// crests the button has is not shown.
    /// </summary>
    public void SetQuestStatus(int quest, bool complete) {
        int index = -1;
        foreach (ObjectivesManager.ObjectiveType objective in levelParams.Objectives) {
            if (objective != ObjectivesManager.ObjectiveType.CompleteLevel && ++index == quest && quest < questIcons.Length) {
                questIcons[quest].spriteName = Singleton<ObjectivesManager>.Instance.ObjectiveSpriteName(objective, complete, complete);
            }
        }
    }

    public void AllQuestsDone() {
        allQuestsDoneEffect.SetActive(true);
    }

    public void SetSelected(bool selected) {
        selectedHighlight.SetActive(selected);
        if (selected) {
            xuanzelevelName = levelName;
        }
    }

    // The level picked is also the tutorial's level (the start button and the end of the level ask it).
    void OnClick() {
        xuanzelevelName = levelName;
        TutorialGameObject.Instance.TutorialLevelName = levelName;
        levelParams.Clicked();
    }
}
