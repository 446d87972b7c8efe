/*
 * Plays a timed picture sequence. Pictures fade in one at a time by enabling their alpha tweens,
 * and each next one waits for the delay stored for the picture just shown. ButtonSkip spawns the
 * first tutorial, saves the sequence as played, and destroys the parent object.
 */
using UnityEngine;

public class Tutorial_GuoChang : MonoBehaviour {
    public UITexture[] mTextureGroup;

    public float[] mTextureTime;

    public TweenAlpha[] m_TA_TextureGroup;

    public int m_NowPicNum = 0;

    public GameObject m_Label;

	// Use this for initialization
	void Start () {
        AnimeStart();
	}


    void AnimeStart()
    {
        // The scale follows the aspect ratio: a 1920 by 1080 screen gives 1.778 × 0.45, about 0.8.
        float _size = (float)Screen.width / (float)Screen.height * 0.45f;
        gameObject.transform.localScale = new Vector3(_size, _size, 1);
        m_NowPicNum = 0;
        TextureChange();
    }
    void TextureChange()
    { 
        if (m_NowPicNum < m_TA_TextureGroup.Length)
        {
            m_TA_TextureGroup[m_NowPicNum].enabled = true;
            m_NowPicNum++;
            // mTextureTime needs an entry for every tween; index m_NowPicNum - 1 is the picture
            // just enabled.
            Invoke("TextureChange", mTextureTime[m_NowPicNum-1]);
        }
    }

    public void ButtonSkip()
    {
        Singleton<UIManager>.Instance.SpawnPrefab(TutorialGameObject.Instance.m_Tutorial_1);
        Singleton<InventoryManager>.Instance.SetotherData("mGuoChangPlay", 2);
        Destroy(transform.parent.gameObject);
    }
}
