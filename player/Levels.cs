// The levels: a scene per level of Data/progression, named after it.
using UnityEngine;

public static partial class Scenes
{
    static void RegisterLevels()
    {
    }
}
