/*
 * A static event hub that lets components signal each other without holding references. Each block
 * pairs a delegate type, a static event and a Raise method. Raising invokes every current
 * subscriber synchronously, in subscription order, and does nothing when there are none. Listeners
 * in the other files subscribe in OnEnable and unsubscribe in OnDisable, so only enabled objects
 * react. Because the events are static, a subscription lasts across scene loads until it is
 * removed.
 */
using UnityEngine;

public class EventManager : MonoBehaviour {
    public delegate void ChangeTutorialStateEventHandler();
    public static event ChangeTutorialStateEventHandler OnChangeTurorialState;
    public static void RaiseOnChangeTurorialState() {
        // The null check is required, because invoking an event with no subscribers throws
        // NullReferenceException. An exception in one handler stops the remaining handlers and
        // reaches the caller.
        if (OnChangeTurorialState != null) {
            OnChangeTurorialState();
        }
    }

    public delegate void ShowTutorialEventHandler();
    public static event ShowTutorialEventHandler OnShowTutorial;
    public static void RaiseOnShowTutorial() {
        if (OnShowTutorial != null) {
            OnShowTutorial();
        }
    }

    public delegate void PlayerDieEventHandler();
    public static event PlayerDieEventHandler OnPlayerDie;
    public static void RaiseOnPlayerDie() {
        if (OnPlayerDie != null) {
            OnPlayerDie();
        }
    }

    public delegate void GuanShouChongEventHandler();
    public static event GuanShouChongEventHandler OnGuanShouChong;
    public static void RaiseOnGuanShouChong() {
        if (OnGuanShouChong != null) {
            OnGuanShouChong();
        }
    }

    public delegate void ChangeShouChongButtonEventHandler();
    public static event ChangeShouChongButtonEventHandler OnChangeShouChongButton;
    public static void RaiseOnChangeShouChongButton() {
        if (OnChangeShouChongButton != null) {
            OnChangeShouChongButton();
        }
    }

    public delegate void ClickButtonEventHandler();
    public static event ClickButtonEventHandler OnClickButton;
    public static void RaiseOnClickButton() {
        if (OnClickButton != null) {
            OnClickButton();
        }
    }

    public delegate void ClickDownArrowEventHandler();
    public static event ClickDownArrowEventHandler OnClickDownArrow;
    public static void RaiseOnClickDownArrow() {
        if (OnClickDownArrow != null) {
            OnClickDownArrow();
        }
    }

    public delegate void EnableDragEventHandler(bool canDrag);
    public static event EnableDragEventHandler OnEnableDrag;
    public static void RaiseOnEnableDrag(bool canDrag) {
        if (OnEnableDrag != null) {
            OnEnableDrag(canDrag);
        }
    }

    public delegate void FourButtonEventHandler(bool canClick);
    public static event FourButtonEventHandler OnFourButton;
    public static void RaiseOnFourButton(bool canClick) {
        if (OnFourButton != null) {
            OnFourButton(canClick);
        }
    }

    /// <summary>
    /// Handled by AnnieDongHua.ShuoHua: true starts toggling the mouth object, and false stops the
    /// toggling and hides it.
    /// </summary>
    public delegate void ShuoHuaEventHandler(bool shuoHua);
    public static event ShuoHuaEventHandler OnShuoHua;
    public static void RaiseOnShuoHua(bool shuoHua) {
        if (OnShuoHua != null) {
            OnShuoHua(shuoHua);
        }
    }


    public delegate void ActiveSetEventHandler(bool activeSet);
    public static event ActiveSetEventHandler OnActiveSet;
    public static void RaiseOnActiveSet(bool activeSet) {
        if (OnActiveSet != null) {
            OnActiveSet(activeSet);
        }
    }
    
    /// <summary>
    /// Handled by Anime_321.DestroyItself, which cancels its countdown, restores Time.timeScale to
    /// 1 and destroys the countdown object.
    /// </summary>
    public delegate void Destroy321EventHandler();
    public static event Destroy321EventHandler OnDestroy321;
    public static void RaiseOnDestroy321() {
        if (OnDestroy321 != null) {
            OnDestroy321();
        }
    }

    /// <summary>
    /// Carries the pressed avatar button; BaseInformation.ButtonSelect needs that button to have a
    /// TouXiangClass component.
    /// </summary>
    public delegate void ButtonSellectEventHandler(GameObject button);
    public static event ButtonSellectEventHandler OnButtonSellect;
    public static void RaiseOnButtonSellect(GameObject button) {
        if (OnButtonSellect != null) {
            OnButtonSellect(button);
        }
    }

    /// <summary>
    /// When this fires, BaseInformation destroys its panel, spawns m_Tutorial_1 and sets the
    /// mGuoChangPlay data to 2.
    /// </summary>
    public delegate void CallBackSuccessEventHandler();
    public static event CallBackSuccessEventHandler OnCallBackSuccess;
    public static void RaiseOnCallBackSuccess() {
        if (OnCallBackSuccess != null) {
            OnCallBackSuccess();
        }
    }

    public delegate void HideTutorialEventHandler(bool m_Hide);
    public static event HideTutorialEventHandler OnHideTutorial;
    public static void RaiseOnHideTutorial(bool m_Hide) {
        if (OnHideTutorial != null) {
            OnHideTutorial(m_Hide);
        }
    }

    public delegate void CloseUIDialogBoxEventHandler(int lastAcceptValue);
    public static event CloseUIDialogBoxEventHandler OnCloseUIDialogBox;
    public static void RaiseOnCloseUIDialogBox(int lastAcceptValue) {
        if (OnCloseUIDialogBox != null) {
            OnCloseUIDialogBox(lastAcceptValue);
        }
    }

    /// <summary>
    /// The string selects the request to send; ChuanShuZhongZhuan ignores every value except
    /// "Friend_invite".
    /// </summary>
    public delegate void FaShuJuEventHandler(string m_Type);
    public static event FaShuJuEventHandler OnFaShuJu;
    public static void RaiseOnFaShuJu(string m_Type) {
        if (OnFaShuJu != null) {
            OnFaShuJu(m_Type);
        }
    }
}
