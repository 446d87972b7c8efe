/*
 * Shows the stage count, then passes 0 and indexadd*50 to test.intance.addcountforAni with the
 * record label; indexadd 3 gives 150.
 */
using UnityEngine;
using System.Collections;
//竞技场最高纪录
public class UITournamentlevelend_record : MonoBehaviour {
	
	public UILabel guanxiacount;
	public UILabel recordcount;
	public GameObject[] aniobj = new GameObject[10];
	public static UITournamentlevelend_record intance;
	// Use this for initialization
	void Start () {
		intance = this;
		guanxiacount.text = TournamentManager.indexadd.ToString();
		recordcount.text = "0";	
		StartCoroutine(test.intance.addcountforAni(0L,(TournamentManager.indexadd*50),recordcount,0));
	}
	public IEnumerator Anitexture(){
		// Turns on all ten objects 0.1 s apart, about 0.9 s in all. It runs only when a caller
		// starts it as a coroutine.
		aniobj[0].SetActive(true);
		for(int i=1;i<10;i++){
			yield return new WaitForSeconds(0.1f);
			aniobj[i].SetActive(true);
		}
		
	}
}
