// The level select: the content of "Startup" besides the managers.
using UnityEngine;

public static partial class Scenes
{
    static void LevelSelect()
    {
    }
}
