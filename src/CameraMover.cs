using UnityEngine;

/*
 * Mover for Boat Camera in the Menu.
 * Works while Pausing.
*/
public class CameraMover : MonoBehaviour {

	Vector3 initialPosition;
	Quaternion initRot;

	// initializing, 75 cam position (lower and nearer)
	void Start(){
		initialPosition = transform.position;
		initRot = transform.rotation;
		// The pose is saved before this offset, so paused drift returns to it from 50 units down
		// and 75 along forward.
		transform.position = transform.position - new Vector3(0,50,0) + transform.forward*75;
	}

	void Update(){
		if (GameUIManager.pausedMode) {
			transform.position = Vector3.Lerp (transform.position, initialPosition, 0.3f * Time.deltaTime);
			transform.rotation = Quaternion.Slerp(transform.rotation, initRot, 0.1f * Time.deltaTime);
		}
	}
}
