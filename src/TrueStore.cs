/*
 * Each time it is enabled, it spawns the third-stage tutorial prefab through the UI manager if the
 * saved tutorial state is 3.
 */
using UnityEngine;

public class TrueStore : MonoBehaviour {




    void OnEnable()
    {
        if (Singleton<InventoryManager>.Instance.GetotherData("TutorialState") == 3)
        {
            Singleton<UIManager>.Instance.SpawnPrefab(TutorialGameObject.Instance.m_Tutorial_3_2);
        }
    }
}
