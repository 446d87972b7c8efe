// The dialog and popup prefabs that the managers hold (test's dialogs, GlobalMethod's tip,
// TutorialGameObject's tutorials, intro slides and naming panel), the dialogs the lobby's buttons
// open, and the 3-2-1 countdown. Tweens wait to be played; finished tweens send their message.
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
    static void Dialogs(GameObject managers)
    {
        test t = managers.GetComponentInChildren<test>();
        t.Tishiscreen = ConfirmBox("UI Confirmation_sc_test");
        t.Loading_ = Prefab("UI Loading", typeof(Loading_), typeof(TutorialHide));
        t.Loading_.GetComponent<Loading_>().load = Child<UISprite>(t.Loading_, "load").gameObject;
        t.Tishiscreen_onekey = ConfirmBox("UI Tishi Onekey", typeof(OnekeyEnable), typeof(OnekeyAccept));
        t.Tishiscreen_onekey.GetComponent<UIConfirmationBox>().textLabel.text = "Clear this level at once?";
        t.Tishiscreen_onekey.GetComponent<OnekeyEnable>().m_321Anime = Countdown();
        t.ShenQingFHScreen = HelperInvite();
        t.Mianfeijiangli = FreeRewards();
        StoreDialogs(managers);
        t.tourlevelendrecord = TournamentRecord();
        // The relay outlives the helper-invite dialog, which hides as it raises the invite.
        Child<ChuanShuZhongZhuan>(managers, "ChuanShuZhongZhuan");
        managers.GetComponentInChildren<GlobalMethod>().m_TiShiKuang = TiShiKuang();

        TutorialGameObject tg = managers.GetComponentInChildren<TutorialGameObject>();
        tg.m_Tutorial_1 = Tutorial("Tutorial_1", typeof(Tutorial_Main), 3);
        tg.m_Tutorial_2 = Tutorial("Tutorial_2", typeof(Tutorial_Main), 3);
        tg.m_Tutorial_3 = Tutorial("Tutorial_3", typeof(Tutorial_Main), 1);
        tg.m_Tutorial_3_2 = Tutorial("Tutorial_3_2", typeof(Tutorial_3_2), 4);
        tg.m_Tutorial_3_3 = Tutorial("Tutorial_3_3", typeof(Tutorial_Main), 1);
        tg.m_Tutorial_4 = Tutorial("Tutorial_4", typeof(Tutorial_4), 1);
        tg.m_Tutorial_4_2 = Tutorial("Tutorial_4_2", typeof(Tutorial_4_2), 1);
        tg.m_Tutorial_5_1 = Tutorial("Tutorial_5_1", typeof(Tutorial_Main), 1);
        tg.m_Tutorial_8 = Tutorial("Tutorial_8", typeof(Tutorial_Main), 1);
        tg.m_Tutorial_8_2 = Tutorial("Tutorial_8_2", typeof(Tutorial_8), 3);
        tg.m_Tutorial_Tournament = Tutorial("Tutorial_T_1", typeof(Tutorial_Main), 1);
        tg.m_Tutorial_Tournament2 = Tutorial("Tutorial_T_2", typeof(Tutorial_Tournament2), 1);
        tg.m_Tutorial_Tournament3 = Tutorial("Tutorial_T_3", typeof(Tutorial_Main), 1);
        tg.m_Tutorial_Die = Tutorial("Tutorial_Die_1", typeof(Tutorial_Die), 1);
        tg.m_Tutorial_Die_2 = Tutorial("Tutorial_Die_2", typeof(Tutorial_Die_2), 1);
        tg.m_Tutorial_GuoChang = IntroSlides();
        tg.m_QuMingZi = NamingPanel();

        GameObject uiRoot = GameObject.Find(UIRootName);
        uiRoot.AddComponent<UIRoot2dManager>();
    }

    // The lobby's dialog buttons (each opens its dialog through ShowDialogBoxButton) and the lobby's
    // background mask, in a root that goes with the scene.
    static void LobbyDialogs(UIManager ui)
    {
        GameObject root = ui.CreateTemporaryRoot("Lobby Dialogs");
        OpenButton(root, "ShouChong Button", Dialog<ShouChong>("UI ShouChong", "Recharge now for a first-charge gift!", "ChongZhi", "LingQu", "GuanDiao"));
        OpenButton(root, "Mianfei Button", Object.FindObjectOfType<test>().Mianfeijiangli);
        GameObject cheat = Dialog<CheatDialog>("UI Cheat", "You cheated!");
        CheatDialog dialog = cheat.GetComponent<CheatDialog>();
        dialog.payoutAmount = Label(cheat, "Payout", "");
        dialog.strikethroughs = Enumerable.Range(1, 3).Select(i => Inactive(Child<UISprite>(cheat, "Strike " + i).gameObject)).ToArray();
        ChangeText why = Child<ChangeText>(cheat, "Why");
        why.textLabel = cheat.transform.Find("Text").GetComponent<UILabel>();
        why.textString = "The full game is yours; the coins are not.";
        OpenButton(root, "Cheat Button", cheat);
        StoreButtons(root);
        SocialButtons(root);
        GameObject mask = Child<UISprite>(root, "bgMask").gameObject;
        mask.AddComponent<BoxCollider>();
        mask.AddComponent<UIbgMask>();
    }

    static void OpenButton(GameObject parent, string name, GameObject dialog)
    {
        Child<ShowDialogBoxButton>(parent, name).dialogBoxPrefab = dialog;
    }

    static UILabel Label(GameObject parent, string name, string text)
    {
        UILabel label = Child<UILabel>(parent, name);
        label.text = text;
        return label;
    }

    static GameObject Inactive(GameObject go)
    {
        go.SetActive(false);
        return go;
    }

    // A tween that waits to be played; when done it sends its message (if any) to its own object.
    static T Tween<T>(GameObject go, float duration, string whenDone = null) where T : UITweener
    {
        T tween = go.AddComponent<T>();
        tween.duration = duration;
        tween.eventReceiver = whenDone == null ? null : go;
        tween.callWhenFinished = whenDone;
        tween.enabled = false;
        return tween;
    }

    static TweenScale Scale(GameObject go, float from, float to, string whenDone = null)
    {
        TweenScale tween = Tween<TweenScale>(go, 0.2f, whenDone);
        tween.from = Vector3.one * from;
        tween.to = Vector3.one * to;
        return tween;
    }

    static TweenAlpha Fade(GameObject go, float duration, float from, float to, string whenDone = null)
    {
        TweenAlpha tween = Tween<TweenAlpha>(go, duration, whenDone);
        tween.from = from;
        tween.to = to;
        return tween;
    }

    // A text box with a title, a text, an accept button (Accept 0) and a cancel button (Accept 1).
    static GameObject ConfirmBox(string name, params System.Type[] more)
    {
        GameObject go = Prefab(name, new[] { typeof(UIConfirmationBox) }.Concat(more).ToArray());
        UIConfirmationBox box = go.GetComponent<UIConfirmationBox>();
        box.titleLabel = Label(go, "Title", "");
        box.textLabel = Label(go, "Text", "");
        box.acceptLabel = Label(Child<UISprite>(go, "Accept").gameObject, "Label", Localization.Localize("AcceptButton"));
        box.cancelButton = Child<UISprite>(go, "Cancel").gameObject;
        box.cancelLabel = Label(box.cancelButton, "Label", Localization.Localize("CancelButton"));
        return go;
    }

    // A dialog with its text and the buttons whose messages the start sends.
    static GameObject Dialog<T>(string name, string text, params string[] buttons) where T : UIDialogBox
    {
        GameObject go = Prefab(name, typeof(T));
        Label(go, "Text", text);
        foreach (string b in buttons) Child<UISprite>(go, b);
        return go;
    }

    // GlobalMethod's tip: it scales in, hides after a second and destroys itself once scaled out.
    static GameObject TiShiKuang()
    {
        GameObject go = Prefab("TiShiKuang", typeof(CiShuBuZu));
        CiShuBuZu tip = go.GetComponent<CiShuBuZu>();
        tip.m_TS_Show = Scale(go, 0f, 1f);
        tip.m_TS_Hide = Scale(go, 1f, 0f, "DestroyBuHeFa");
        tip.m_GenJieDian = go;
        tip.m_TiShiTitle = Label(go, "Title", "");
        tip.m_TiShiWenZi = Label(go, "Message", "");
        return go;
    }

    // The banned-name message: it scales in; its close button sends HideDialog.
    static GameObject BuHeFa()
    {
        GameObject go = Prefab("BuHeFa", typeof(ShowBuHeFa));
        ShowBuHeFa popup = go.GetComponent<ShowBuHeFa>();
        popup.m_TS_Show = Scale(go, 0f, 1f);
        popup.m_TS_Hide = Scale(go, 1f, 0f, "DestroyBuHeFa");
        popup.m_BuHeFa = go;
        popup.des = Label(go, "Des", "");
        Child<UISprite>(go, "Close");
        return go;
    }

    // The 3-2-1 countdown; its number swings in.
    static GameObject Countdown()
    {
        GameObject go = Prefab("UI 321", typeof(Anime_321));
        UILabel num = Label(go, "Num", "");
        go.GetComponent<Anime_321>().m_Label = num;
        TweenRotationEx swing = num.gameObject.AddComponent<TweenRotationEx>();
        swing.duration = 0.3f;
        swing.from = new Vector3(0f, 0f, -30f);
        swing.mid = new Vector3(0f, 0f, 10f);
        return go;
    }

    // A tutorial: one inactive step per stage, "Tutorial_A-B-C" for the prefab "Tutorial_A_B" (B 1
    // when absent), each with Annie telling the step's text (the step name is its key).
    static GameObject Tutorial(string name, System.Type type, int steps)
    {
        GameObject go = Prefab(name, type);
        string[] parts = name.Substring(9).Split('_');
        string prefix = "Tutorial_" + parts[0] + "-" + (parts.Length > 1 ? parts[1] : "1") + "-";
        for (int i = 1; i <= steps; i++)
        {
            GameObject step = Child(go, prefix + i);
            Narration(step, step.name);
            go.GetComponent<Tutorial_Main>().m_TutorialNumList.Add(Inactive(step));
        }
        return go;
    }

    // Annie (eyes "Yan", mouth "zui") and the label that writes the text one letter at a time.
    static void Narration(GameObject parent, string key)
    {
        AnnieDongHua annie = Child<AnnieDongHua>(parent, "Annie");
        annie.m_ZhanYanDian = new[] { 2.5f, 1.5f, 3f };
        Child<UISprite>(annie.gameObject, "Yan");
        Child<UISprite>(annie.gameObject, "zui");
        WenZiShuChu text = Label(parent, "JieShuo", "").gameObject.AddComponent<WenZiShuChu>();
        text.m_JieShuoNeiRong = key;
        text.m_IgnoreTimeScale = true;
    }

    // The intro slides: three pictures fade in turn; the last one brings the title, which fills,
    // sweeps its light twice and fades. The skip button sends ButtonSkip to "Slides".
    static GameObject IntroSlides()
    {
        GameObject go = Prefab("GuoChang");
        Tutorial_GuoChang slides = Child<Tutorial_GuoChang>(go, "Slides");
        UISprite titleSprite = Child<UISprite>(slides.gameObject, "Title");
        titleSprite.alpha = 0f;
        GameObject title = titleSprite.gameObject;
        slides.mTextureTime = new[] { 3f, 3f, 3f };
        slides.mTextureGroup = new UITexture[3];
        slides.m_TA_TextureGroup = new TweenAlpha[3];
        for (int i = 0; i < 3; i++)
        {
            slides.mTextureGroup[i] = Child<UITexture>(slides.gameObject, "Slide " + (i + 1));
            slides.mTextureGroup[i].alpha = 0f;
            slides.m_TA_TextureGroup[i] = Fade(slides.mTextureGroup[i].gameObject, 1f, 0f, 1f);
        }
        slides.m_TA_TextureGroup[2].eventReceiver = title;
        slides.m_TA_TextureGroup[2].callWhenFinished = "ShowDialog";
        LabelAlpha titleFill = title.AddComponent<LabelAlpha>();
        titleFill.m_TS_Show = Fade(title, 0.5f, 0f, 1f, "ShowNow");
        titleFill.m_TS_Hide = Fade(title, 0.5f, 1f, 0f, "ShowNaming");
        title.AddComponent<IntroEnd>().intro = go;
        titleFill.m_Guang = Child<GuangTweenPosition>(title, "Guang");
        GameObject light = titleFill.m_Guang.gameObject;
        titleFill.m_Guang.m_TP_Guang = new[] { Tween<TweenPosition>(light, 0.4f, "TPPlay"), Tween<TweenPosition>(light, 0.4f) };
        foreach (TweenPosition sweep in titleFill.m_Guang.m_TP_Guang)
        {
            sweep.from = new Vector3(-200f, 0f, 0f);
            sweep.to = new Vector3(200f, 0f, 0f);
        }
        slides.m_Label = Label(slides.gameObject, "Label", "Long ago, a wind-up knight...").gameObject;
        ControlAni sparkle = slides.m_Label.AddComponent<ControlAni>();
        sparkle.tutoliziobj = Prefab("tutolizi", typeof(ParticleSystem));
        sparkle.lifetime = 2f;
        FaTiaoDongHua key = Child<FaTiaoDongHua>(slides.gameObject, "FaTiao");
        key.m_ShunXuGroup = key.m_SpriteGroup = Enumerable.Range(1, 3).Select(i => Inactive(Child<UISprite>(key.gameObject, "Key " + i).gameObject)).ToArray();
        Child<UISprite>(slides.gameObject, "Skip");
        return go;
    }

    // The naming panel: a name (re-rolled by GetName), eight avatars (ButtonSellect), the done
    // button (WanCheng), Annie's narration, and the banned-name popup.
    static GameObject NamingPanel()
    {
        GameObject go = Prefab("QuMingZi", typeof(BaseInformation));
        BaseInformation panel = go.GetComponent<BaseInformation>();
        panel.m_NameLabel = Label(go, "Name", "");
        panel.m_Input = Child<UIInput>(go, "Input");
        panel.m_Input.label = panel.m_NameLabel;
        for (int i = 0; i < 8; i++)
        {
            TouXiangClass avatar = Child<TouXiangClass>(go, "TouXiang " + i);
            avatar.mTouXiangBianHao = i;
            avatar.gameObject.AddComponent<UISprite>().spriteName = "UI_PlayerAvatar_" + (panel.intChangeDic[i] + 1);
        }
        panel.m_XuanZenKuang = Child<UISprite>(go.transform.Find("TouXiang 0").gameObject, "XuanZeKuang").transform;
        panel.m_BuHeFa = BuHeFa();
        Child<UISprite>(go, "WanCheng");
        Child<UISprite>(go, "GetName");
        Narration(go, "jieshuo_quming");
        return go;
    }

    // The helper-invite dialog at a level's end: the helper's name, picture and four items (a tap
    // on one tells its name and level); Accept 0 invites, 1 goes on.
    static GameObject HelperInvite()
    {
        GameObject go = Prefab("UI ShenQing FH", typeof(HPshenqingScreenManager));
        HPshenqingScreenManager dialog = go.GetComponent<HPshenqingScreenManager>();
        dialog.titleLabel = Label(go, "Title", "");
        dialog.descriptionLabel = Label(go, "Description", "Invite your helper as a friend?");
        dialog.playername = Label(go, "Name", "");
        dialog.playertouxiang = Child<UISprite>(go, "TouXiang");
        for (int i = 0; i < 4; i++)
        {
            dialog.itemObjframe[i] = Child<ShowitemFH>(go, "Item " + (i + 1)).gameObject;
            dialog.itemIcon[i] = Child<UISprite>(dialog.itemObjframe[i], "Icon");
            dialog.itemIcon1[i] = Child<UISprite>(dialog.itemObjframe[i], "Icon Small");
        }
        return go;
    }

    // The free rewards: four slots "Buy 1".."Buy 4" (their buttons send Accept 1..4), each with its
    // sprite and label; the close button sends Hide.
    static GameObject FreeRewards()
    {
        GameObject go = Prefab("UI Mianfeijiangli", typeof(Mianfeijiangli));
        Mianfeijiangli dialog = go.GetComponent<Mianfeijiangli>();
        dialog.Buy = new GameObject[4];
        dialog.Button = new UISprite[4];
        dialog.Button_name = new UILabel[4];
        for (int i = 0; i < 4; i++)
        {
            dialog.Button[i] = Child<UISprite>(go, "Buy " + (i + 1));
            dialog.Buy[i] = dialog.Button[i].gameObject;
            dialog.Buy[i].AddComponent<BoxCollider>();
            dialog.Button_name[i] = Label(dialog.Buy[i], "Label", "");
        }
        Child<UISprite>(go, "Close");
        return go;
    }

    // The arena's stage record: the stage count and the score rolling up under ten stars.
    static GameObject TournamentRecord()
    {
        GameObject go = Prefab("UI Tournament Record", typeof(UITournamentlevelend_record));
        // It goes once the score has rolled on and the next stage is loaded.
        go.AddComponent<DieAfterTime>().lifeTime = 4f;
        UITournamentlevelend_record record = go.GetComponent<UITournamentlevelend_record>();
        record.guanxiacount = Label(go, "Stages", "");
        record.recordcount = Label(go, "Record", "");
        record.aniobj = Enumerable.Range(1, 10).Select(i => Inactive(Child<UISprite>(go, "Star " + i).gameObject)).ToArray();
        return go;
    }
}

// The one-key dialog's OK as the scene's button wires it: it buys the clearance (goods 15), time
// held while the server answers; the server's grant ends the level.
public class OnekeyAccept : MonoBehaviour
{
    void Accept(int value)
    {
        if (value == 0) Register.intance.StartCoroutine(Register.intance.requestbuy_Goods(15, 1, "1"));
    }
}

// The intro's end as the scene's event wires it: the naming panel takes the slides' place.
public class IntroEnd : MonoBehaviour
{
    public GameObject intro;

    void ShowNaming()
    {
        TutorialGameObject.Instance.CreatPrefab(TutorialGameObject.Instance.m_QuMingZi);
        Destroy(intro);
    }
}
