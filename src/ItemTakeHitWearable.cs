using UnityEngine;

/// <summary>
/// A worn item that takes a hit for the knight. useover is set once a wearable has taken its hit;
/// the level select clears it for the next level.
/// </summary>
public class ItemTakeHitWearable : MonoBehaviour
{
    public static bool useover;
}
