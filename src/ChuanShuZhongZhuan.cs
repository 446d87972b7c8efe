/*
 * Handles OnFaShuJu while enabled: only "Friend_invite" records itself in Register.intance.where
 * and starts the friend-invite request for Player_assist.useridnow.
 */
using UnityEngine;

public class ChuanShuZhongZhuan : MonoBehaviour {
    void OnEnable() {
        EventManager.OnFaShuJu += FaShuJu;
    }
    void OnDisable() {
        EventManager.OnFaShuJu -= FaShuJu;
    }

    void FaShuJu(string m_Type) {
        if (m_Type == "Friend_invite") {
            Register.intance.where = m_Type;
            StartCoroutine(Friend_.RequestFriend_invite(Player_assist.useridnow, "1"));
        }
    }
}
