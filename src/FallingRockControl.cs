using UnityEngine;

/// <summary>
/// Holds a rock up until the player comes within triggerDistance of it along x, then lets it
/// fall. Its warning dust shows only while it still hangs.
/// </summary>
public class FallingRockControl : CheckpointBehavior {
	public float triggerDistance;

	private GameObject player;
	private bool fallen;
	private bool checkpointFallen;

	void Start() {
		player = GameObject.FindWithTag("Player");
		SetFallen(false);
	}

	void Update() {
		if (!fallen && player && Mathf.Abs(player.transform.position.x - transform.position.x) < triggerDistance) {
			SetFallen(true);
		}
	}

	public bool GetShouldShowParticles() {
		return !fallen;
	}

	private void SetFallen(bool fall) {
		fallen = fall;
		if (rigidbody) {
			rigidbody.isKinematic = !fall;
			rigidbody.velocity = Vector3.zero;
		}
	}

	public override void SaveState() {
		checkpointFallen = fallen;
	}

	public override void RestoreState() {
		SetFallen(checkpointFallen);
	}
}
