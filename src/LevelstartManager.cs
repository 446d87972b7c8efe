/*
 * Briefly swaps two start buttons: the coroutines show startlevelButton and hide
 * startlevelButton1, then switch them back after 0.1 s. xiezhuFun adds a 0.4 s delay first, while
 * xiezhuIE1 starts at once and null-checks the buttons after the wait. WaitForSeconds uses scaled
 * time, so with Time.timeScale at 0 the swap doesn't finish.
 */
using UnityEngine;
using System.Collections;

public class LevelstartManager : MonoBehaviour
{
    public GameObject startlevelButton;
    public GameObject startlevelButton1;
    public GameObject xiezhuButton;

    public static LevelstartManager intance;
	// Use this for initialization


	void Start () {
        // intance is set in Start, so a script reading it in its own Awake still sees null or an
        // older instance.
        intance = this;
	}

    public void xiezhuFun()
    {
        StartCoroutine(xiezhuIE());
    }

    public IEnumerator xiezhuIE1()
    {
        startlevelButton.SetActive(true);
        startlevelButton1.SetActive(false);

        yield return new WaitForSeconds(0.1f);

        if (startlevelButton != null)
        {
            startlevelButton.SetActive(false);
        }
        if (startlevelButton1 != null)
        {
            startlevelButton1.SetActive(true);
        }
    }

    IEnumerator xiezhuIE()
    {

        yield return new WaitForSeconds(0.4f);

        startlevelButton.SetActive(true);
        startlevelButton1.SetActive(false);

        yield return new WaitForSeconds(0.1f);

        startlevelButton.SetActive(false);
        startlevelButton1.SetActive(true);
    }
    // Update is called once per frame
    void Update()
    {

    }
}
