// The dialog and popup prefabs that the managers hold.
using UnityEngine;

public static partial class Scenes
{
    static void Dialogs(GameObject managers)
    {
        test t = managers.GetComponentInChildren<test>();
        t.Tishiscreen = Prefab("UI Tishi", typeof(UIConfirmationBox));
        t.Loading_ = Prefab("UI Loading", typeof(Loading_));
        managers.GetComponentInChildren<GlobalMethod>().m_TiShiKuang = Prefab("TiShiKuang", typeof(CiShuBuZu));
    }
}
