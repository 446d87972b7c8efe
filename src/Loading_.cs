/*
 * Spins the assigned load object 10 degrees about z every frame, so its speed follows the frame
 * rate.
 */
using UnityEngine;

public class Loading_ : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
		this.load.transform.Rotate(0f, 0f, -10f);
	}

	public GameObject load;
}
