using System.Collections;
using UnityEngine;

/// <summary>
/// One objective crest on the level start dialog. Tapping an open crest picks its objective for
/// the run.
/// </summary>
public class UILevelStartSelection : MonoBehaviour {
    public UISprite icon;
    public GameObject completeMark;
    public GameObject selectedMark;
    public GameObject unlockEffect;

    private ObjectivesManager.ObjectiveType objective;
    private bool open;

    /// <summary>
    /// isLevelCutscene: the crest can be played, as CompleteLevel always can and the others once
    /// the level is complete.
    /// </summary>
    public void UpdateStatus(ObjectivesManager.ObjectiveType type, bool hasStar, bool isLevelCutscene, bool selected) {
        objective = type;
        open = isLevelCutscene;
        icon.spriteName = Singleton<ObjectivesManager>.Instance.ObjectiveSpriteName(type, isLevelCutscene, hasStar);
        completeMark.SetActive(hasStar);
        SetSelected(selected);
    }

    /// <summary>
    /// Shows the crest closed, then opens it after delay seconds.
    /// </summary>
    public void StartCrestChange(ObjectivesManager.ObjectiveType type, bool selected, float delay) {
        UpdateStatus(type, false, false, selected);
        StartCoroutine(OpenCrest(delay));
    }

    private IEnumerator OpenCrest(float delay) {
        yield return new WaitForSeconds(delay);
        UpdateStatus(objective, false, true, selectedMark.activeSelf);
        unlockEffect.SetActive(true);
    }

    void OnClick() {
        if (open) {
            foreach (UILevelStartSelection crest in transform.parent.GetComponentsInChildren<UILevelStartSelection>()) {
                crest.SetSelected(crest == this);
            }
        }
    }

    private void SetSelected(bool selected) {
        selectedMark.SetActive(selected);
        if (selected) {
            Singleton<ObjectivesManager>.Instance.SelectedObjective = objective;
        }
    }
}
