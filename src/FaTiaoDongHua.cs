/*
 * Loops forever through m_ShunXuGroup. Every 0.2 s it hides all of m_SpriteGroup and then shows
 * the next m_ShunXuGroup element, starting a fresh coroutine after the last one. A shown element
 * is hidden again only if it also belongs to m_SpriteGroup.
 */
using UnityEngine;
using System.Collections;

public class FaTiaoDongHua : MonoBehaviour {
    public GameObject[] m_ShunXuGroup;
    public GameObject[] m_SpriteGroup;
    int m_Num;

    // Use this for initialization
    void Start() {
        StartCoroutine(DongHua());
    }
    IEnumerator DongHua() {
        for (int i = 0; i < m_ShunXuGroup.Length; i++) {
            yield return new WaitForSeconds(0.2f);
            for (int j = 0; j < m_SpriteGroup.Length; j++) {
                m_SpriteGroup[j].SetActive(false);
            }
            m_ShunXuGroup[i].SetActive(true);
        }
        StartCoroutine(DongHua());
    }

    void SetNum() {
        if (m_Num < m_ShunXuGroup.Length - 1) {
            m_Num++;
        } else {
            m_Num = 0;
        }
    }
}
