using UnityEngine;

public class BrakeAuto : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Set once at start, so this wheel stays braked unless other code changes brakeTorque.
		GetComponent<WheelCollider>().brakeTorque = 5000;
	}
}
