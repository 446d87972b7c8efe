using UnityEngine;

/// <summary>
/// A checkpoint on the track. The knight passing it sets the checkpoint (when the player has
/// checkpoints on); FHtipsobj's "Label" shows the restarts left.
/// </summary>
public class BarStation : MonoBehaviour {
    public static BarStation instance;

    public GameObject FHtipsobj;

    private bool reached;

    void Awake() {
        instance = this;
    }

    void OnTriggerEnter(Collider other) {
        if (!reached && other.CompareTag("Player") && Singleton<InventoryManager>.Instance.GetCheckpointsOn()) {
            reached = true;
            test.intance.checkpointaddfun();
        }
    }

    public void checkpointFun() {
        Singleton<CheckpointRegistry>.Instance.SetCheckpoint();
        int left = test.intance.haoyouxiezhuT ? TimeManager.intance.Xiezhucishu : TimeManager.intance.Fuhuocishu;
        FHtipsobj.transform.FindChild("Label").gameObject.GetComponent<UILabel>().text = "X" + left;
    }
}
