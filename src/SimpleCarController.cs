/*
 * Each fixed step turns the object about its vertical axis at the rate last set, in degrees per
 * second: 90 held for 0.5 s gives 45.
 */
using UnityEngine;

public class SimpleCarController : MonoBehaviour {
	public float turningSpeed = 90f;

	private float steering;

	void FixedUpdate () {
		transform.Rotate (0, steering * Time.fixedDeltaTime, 0);
	}

	public void turnLeft () {
		steering = -turningSpeed;
	}

	public void turnRight () {
		steering = turningSpeed;
	}

	public void stopTurning () {
		steering = 0;
	}
}
