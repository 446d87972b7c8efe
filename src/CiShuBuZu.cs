/*
 * A popup with title and message labels that calls HideDialog one second after Start.
 */
using UnityEngine;

public class CiShuBuZu : TanChuKuang {
    public UILabel m_TiShiWenZi;
    public UILabel m_TiShiTitle;

    public override void Start() {
        base.Start();
        Invoke("HideDialog", 1);
    }
}
