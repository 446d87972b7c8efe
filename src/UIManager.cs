using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Spawns the UI under the UI root and shows the common dialogs. Each prefab has one live copy,
/// "NAME(Clone)" under the root, reused by every later spawn in the scene.
/// </summary>
public class UIManager : Singleton<UIManager> {
	public const string UIRootName = "UI Root Default (2D)(Clone)";

	public GameObject confirmBoxPrefab;
	public GameObject levelStartPrefab;

	/// <summary>
	/// On while a game controller drives the game instead of the touch screen; HUDManager then
	/// hides the touch buttons.
	/// </summary>
	public bool ControllerMode;

	private bool inputEnabled = true;
	private List<GameObject> temporaryRoots = new List<GameObject>();

	private Transform UIRoot {
		get { return GameObject.Find(UIRootName).transform; }
	}

	/// <summary>
	/// Answers the prefab's copy under the UI root, made on first use, and activates it. A copy goes
	/// with this scene's UIManager, as the temporary roots do.
	/// </summary>
	public GameObject SpawnPrefab(GameObject prefab) {
		Transform root = UIRoot;
		Transform existing = root.Find(prefab.name + "(Clone)");
		GameObject go = existing != null ? existing.gameObject : NGUITools.AddChild(root.gameObject, prefab);
		if (existing == null) {
			temporaryRoots.Add(go);
		}
		go.SetActive(true);
		return go;
	}

	/// <summary>
	/// Shows the confirmation box; the callback gets 0 for accept and 1 for cancel.
	/// </summary>
	public void ShowDialog(string text, string acceptText, string cancelText = null, string titleText = null, Action<int> callback = null) {
		UIConfirmationBox box = SpawnPrefab(confirmBoxPrefab).GetComponent<UIConfirmationBox>();
		box.SetUp(text, acceptText, cancelText, titleText, callback);
		Singleton<WindowManager>.Instance.ShowDialog(box);
	}

	/// <summary>
	/// Asks to unlock the full game; accepting unlocks it.
	/// </summary>
	public void ShowGameUnlockDialog(Action<int> callback) {
		ShowDialog("UnlockFullGameText", "AcceptButton", "CancelButton", "UnlockFullGameTitle", delegate(int value) {
			if (value == 0) {
				Singleton<GameUnlockManager>.Instance.UnlockFullGame();
			}
			if (callback != null) {
				callback(value);
			}
		});
	}

	/// <summary>
	/// Shows the level start dialog; closing it with 0 starts the level.
	/// </summary>
	public void ShowLevelStart(string levelName, bool forceSelection, ObjectivesManager.ObjectiveType selection) {
		LevelSelectScreen screen = SpawnPrefab(levelStartPrefab).GetComponent<LevelSelectScreen>();
		screen.Setup(levelName, forceSelection, selection);
		Singleton<WindowManager>.Instance.ShowDialog(screen);
	}

	/// <summary>
	/// A root under the UI root that goes with this scene's UIManager, before the next scene is
	/// built.
	/// </summary>
	public GameObject CreateTemporaryRoot(string rootName) {
		GameObject go = new GameObject(rootName);
		go.transform.parent = UIRoot;
		go.transform.localPosition = Vector3.zero;
		go.transform.localScale = Vector3.one;
		temporaryRoots.Add(go);
		return go;
	}

	void OnDestroy() {
		foreach (GameObject go in temporaryRoots) {
			DestroyImmediate(go);
		}
	}

	/// <summary>
	/// The sprite of a level grade, for example "gradeS".
	/// </summary>
	public string GetGradeIcon(InventoryManager.LevelGrade grade) {
		return "grade" + grade;
	}

	public void DisableInput() {
		inputEnabled = false;
	}

	public void EnableInput() {
		inputEnabled = true;
	}

	public bool GetInputEnabled() {
		return inputEnabled;
	}
}
