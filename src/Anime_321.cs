using UnityEngine;

/// <summary>
/// Shows a 3, 2, 1 countdown while Time.timeScale is held at 0.
/// </summary>
public class Anime_321 : MonoBehaviour {
    public UILabel m_Label;
    int m_Num = 3;

    void OnEnable() {
        EventManager.OnDestroy321 += DestroyItself;
    }
    void OnDisable() {
        EventManager.OnDestroy321 -= DestroyItself;
    }
    // Use this for initialization
    void Start() {
        Time.timeScale = 0;
        AnimeGo();
    }

    //动画
    private void AnimeGo() {
        if (m_Num >= 1) {
            m_Num--;
            m_Label.text = (m_Num + 1).ToString();
            MyInvoke.Instance.Invoke(new CallBack(AnimeGo), 1, true);
        } else {
            DestroyItself();
        }
    }
    //销毁
    private void DestroyItself() {
        // Restores time scale both at the normal end and on an early OnDestroy321, which also
        // cancels the count still queued.
        MyInvoke.Instance.CancelInvoke(new CallBack(AnimeGo));
        Time.timeScale = 1;
        Destroy(gameObject);
    }
}
