/*
 * A button target that raises the select event, passing its own game object.
 */
using UnityEngine;

public class TouXiangClass : MonoBehaviour {

    public int mTouXiangBianHao;


    public void ButtonSellect()
    {
        EventManager.RaiseOnButtonSellect(this.gameObject);
    }
}
