/*
 * Each frame, raises a multiplier from 1 by rate per second and passes it to the player's
 * KnightMotion, which is found once by tag.
 */
using UnityEngine;

public class KnightAccelerator : MonoBehaviour {
    public float rate;

    private KnightMotion playerMotion;
    private float speed = 1.00f;


    private void Start() {
        playerMotion = null;
        GameObject player = GameObject.FindWithTag ("Player");
        if (player) {
            playerMotion = player.GetComponent<KnightMotion>();
        }
    }

    private void Update() {
        if (rate > 0f && playerMotion != null) {
            // With rate 0.5, the multiplier reaches 2 after two seconds.
            speed += Time.deltaTime * rate;
            playerMotion.SetSpeedMultiplier (speed);
        }
    }
}
