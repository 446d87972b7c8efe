/*
 * Hides any listening tutorial panels while this object is enabled and brings them back on
 * disable.
 */
using UnityEngine;

public class TutorialHide : MonoBehaviour {
	



    void OnEnable()
    {
        EventManager.RaiseOnHideTutorial(true);
    }

    void OnDisable()
    {
        EventManager.RaiseOnHideTutorial(false);
    }
}
