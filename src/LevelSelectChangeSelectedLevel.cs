using UnityEngine;

/// <summary>
/// The bridge a focus UI uses to move the level select's selection (LevelSelectWorld.FocusUIBridge);
/// the world only holds it.
/// </summary>
public class LevelSelectChangeSelectedLevel : MonoBehaviour {
}
