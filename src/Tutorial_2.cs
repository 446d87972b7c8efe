using UnityEngine;

/// <summary>
/// Step switching is inherited from Tutorial_Main.
/// </summary>
public class Tutorial_2 : Tutorial_Main {
	
	// Update is called once per frame
	void Update () {
        if (mNowStateNum == 1)
        {
            if (Input.GetMouseButtonDown(0))
            {
            }
        }
	}
}
