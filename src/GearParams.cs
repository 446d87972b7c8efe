using UnityEngine;

/// <summary>
/// The wind-up gear of the HUD: it turns while running, spins back when wound up, shows the life
/// left as a fill, and has a 3D and a flat 2D look.
/// </summary>
public class GearParams : MonoBehaviour {
	public Transform gear;
	public Transform key;
	public UISprite lifeFill;
	public GameObject gear3D;
	public GameObject gear2D;
	public float turnSpeed = 90.0f;
	public float windUpSpeed = -720.0f;
	public float windUpTime = 0.5f;
	public float keyWindUpTime = 1.0f;
	public Color deathColor = Color.red;

	private bool running = true;
	private float windUpEndTime;

	/// <summary>
	/// Where wind-up effects fly to.
	/// </summary>
	public Vector3 KeyPosition {
		get { return key.position; }
	}

	public void StartGear() {
		running = true;
	}

	public void StopGear() {
		running = false;
	}

	public void SwitchTo2D() {
		gear3D.SetActive(false);
		gear2D.SetActive(true);
	}

	public void SwitchTo3D() {
		gear2D.SetActive(false);
		gear3D.SetActive(true);
	}

	/// <summary>
	/// left is the life still there, 1 full and 0 empty.
	/// </summary>
	public void UpdateWindUpGear(float left) {
		lifeFill.fillAmount = left;
	}

	/// <summary>
	/// A key winds the gear back for longer than a successful action.
	/// </summary>
	public void WindUp(bool fromKey) {
		windUpEndTime = Time.time + (fromKey ? keyWindUpTime : windUpTime);
	}

	/// <summary>
	/// The run-out look after a death from time.
	/// </summary>
	public void SetDeathMode() {
		lifeFill.color = deathColor;
	}

	void Update() {
		if (running) {
			float speed = Time.time < windUpEndTime ? windUpSpeed : turnSpeed;
			gear.Rotate(0.0f, 0.0f, speed * Time.deltaTime);
		}
	}
}
