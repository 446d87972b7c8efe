/*
 * On Start, spawns tutoliziobj as a child of the scene's Tutorial_GuoChang label at a fixed local
 * offset and gives it a DieAfterTime lasting lifetime.
 */
using UnityEngine;

public class ControlAni : MonoBehaviour {

    public GameObject tutoliziobj;
    GameObject tulizi;
    public float lifetime;

    void Start() {

        tulizi = Instantiate(tutoliziobj) as GameObject;
        tulizi.transform.parent = FindObjectOfType<Tutorial_GuoChang>().m_Label.transform;
        tulizi.transform.localScale = new Vector3(1, 1, 1);
        tulizi.transform.localPosition = new Vector3(-350, 0, -4.333397f);
        tulizi.AddComponent<DieAfterTime>();
        tulizi.GetComponent<DieAfterTime>().lifeTime = lifetime;



    }

}
