/*
 * Shows the Reward_PVP jifen, gold and zuanshi values for the rank written after the prefix
 * hguizetext in its GameObject name, e.g. hguizetext3 reads reward_tourRank[3].
 */
using UnityEngine;

public class GuizeRewadShow : MonoBehaviour {

	public UILabel jifen;
	public UILabel jinbi;
	public UILabel zuanshi;
    void Start()
    {
        string name ="hguizetext";
        int currentlevel = int.Parse(transform.name.Substring(name.Length));
        jifen.text = GM.intance.reward_tourRank[currentlevel].jifen.ToString();
        jinbi.text = GM.intance.reward_tourRank[currentlevel].gold.ToString();
        zuanshi.text = GM.intance.reward_tourRank[currentlevel].zuanshi.ToString();
    }
}
