/*
 * Drives the loading screen while the Startup scene loads. loadassets resets the progress counters
 * and starts StartLoadingStartup, which holds scene activation and lets the shown percentage climb
 * one step per frame toward the load progress. It then runs the bar to 100 and activates the
 * scene, and LoadAssetProgress does the same climb for a WWW download within a given range.
 * SetLoadingPercentage draws each step on the bar, marker and label.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using System.Security.Cryptography;
using System.Text;

public class Load1 : MonoBehaviour {
    public byte[] key;
    string BundleURL_en;
    string BundleURL_player;
	string BundleURL_progress;
	string BundleURL_goods;
	string BundleURL_items;
	string BundleURL_comm;
    string BundleURL_scence;
    string BundleURL1;
    string BundleURL_files;
	string BundleURL_font;

	string URL_version;
    public string url = "http://203.0.113.10:8007";

    public TextAsset versionfile;
    private string SceneURL = "file:///G:/scene1.unity3d";

    public static Load1 intance;
    public object FilesObj;
    public object FilesObj_player;
    public object FilesObj_en;
	public object filesObj_commsetting;
	public object filesObj_gmprogression;
    public object filesObj_goods;
    public UISprite m_JinDuTiao;
    public UILabel m_JinDuShuZi;
    public Transform m_XiaoFaTiao;
    public string[] m_JieShuoNeiRong;
    /// <summary>
    /// displayProgress is the value drawn and toProgress the target; both fields are shared by the
    /// two coroutines.
    /// </summary>
    int displayProgress = 0;
	int toProgress = 0;

    void Awake()
    {
        intance = this;
    }
   
    
	void Start ()
	{
        using (var UnityPlayerclass1 = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject mActivity = UnityPlayerclass1.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                // Calls the Java method UCInit on the current Android activity.
                mActivity.Call("UCInit");
            }
        }
        // key holds the bytes of the device's unique identifier in the platform default encoding.
        key = System.Text.Encoding.Default.GetBytes(SystemInfo.deviceUniqueIdentifier);
	}
	
	public void loadassets(string msg)
	{
        displayProgress = 0;
        toProgress = 0;
        int index = UnityEngine.Random.Range(0, m_JieShuoNeiRong.Length);
        #region  这是同一个场景加载资源  用的协程
        StartCoroutine(StartLoadingStartup());
        #endregion
    }

    public IEnumerator LoadAssetProgress(WWW m_Asset, int fromPercentage, int toPercentage)
    {

        while (!m_Asset.isDone)
        {
            // Maps download progress into the given range, e.g. 0.5 between 20 and 60 gives 40;
            // the loop ends on isDone without raising the bar to toPercentage.
            toProgress = (int)(m_Asset.progress * (toPercentage - fromPercentage)) + fromPercentage;
            while (displayProgress < toProgress)
            {
                ++displayProgress;
                SetLoadingPercentage(displayProgress);
                yield return new WaitForEndOfFrame();
            }
            yield return 1;
        }
    }
	/// <summary>
	/// 添加同一场景内，显示加载完成，动画滚动。
	/// </summary>
	IEnumerator StartLoadingStartup()
	{
        AsyncOperation op = Application.LoadLevelAsync("Startup");
        op.allowSceneActivation = false;
        // With allowSceneActivation false, Unity stops load progress at 0.9, so this waits for
        // that point rather than for 1.
        while (op.progress < 0.85f)
        {
            toProgress = (int)(op.progress * 100);
            while (displayProgress < toProgress)
            {

                displayProgress += 1;
                SetLoadingPercentage(displayProgress);
                yield return new WaitForEndOfFrame();
            }
            yield return 1;
        }
        // The remaining steps up to 100 still take one frame each, and the scene activates only
        // after the bar is full.
        toProgress = 100;
        while (displayProgress < toProgress)
        {
            displayProgress += 1;
            SetLoadingPercentage(displayProgress);
            yield return new WaitForEndOfFrame();
        }
        op.allowSceneActivation = true; 

	}
	
	private void SetLoadingPercentage(int _DisPlayProgress)
	{
		float progress = _DisPlayProgress / 100f;
		m_JinDuTiao.fillAmount = progress;
		// The marker's x runs from -460 at 0% to 493 at 100%, e.g. 50% puts it at 16.5.
		float pos = Mathf.Lerp(-460, 493, progress);
		m_XiaoFaTiao.localPosition = new Vector3(pos, -130, 0);
		m_JinDuShuZi.text = _DisPlayProgress + "%";
	}
}
