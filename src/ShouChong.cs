/*
 * A dialog with two paths. One button hides it and then opens the shop. The other starts a request
 * coroutine through Register, and when the claim event arrives while the dialog is enabled, it
 * sets the first-charge state to 2, updates the button, and hides with a success notice. Follow-up
 * actions are queued on HideCompleteCallBack, run once from Close, and then cleared.
 */
using UnityEngine;

public class ShouChong : UIDialogBox
{
    delegate void CallBack();
    CallBack HideCompleteCallBack;

    public override void OnEnable()
    {
        EventManager.OnGuanShouChong += LingQuChengGong;
    }
    public override void OnDisable()
    {
        EventManager.OnGuanShouChong -= LingQuChengGong;
    }

    public void WoYaoChongZhi()
    {
        HideCompleteCallBack += QieHuanJieMian;

        Hide();
    }

    public void WoYaoLingQu()
    {
        StartCoroutine(Register.intance.requestUpdateActivity_Status(1, 2));
    }
    public void LingQuChengGong()
    {
        GlobalMethod.Instance.m_ShouChongState = 2;
        EventManager.RaiseOnChangeShouChongButton();
        HideCompleteCallBack += LingQu;

        Hide();
    }

    void LingQu()
    {
        GlobalMethod.Instance.CreateTiShiKuang(Localization.Localize("RavenNewRavens"), "恭喜你，领取成功！");
    }


    void QieHuanJieMian()
    {
        Register.intance.buy_what = "Zuanshi";
        Register.intance.refreshstart = true;
        test.intance.showShop(1);
    }

    public void GuanDiao()
    {
        Hide();
    }

    protected override void Close()
    {
        base.Close();
        if (HideCompleteCallBack != null)
        {
            HideCompleteCallBack();
            HideCompleteCallBack = null;
        }
    }
}
