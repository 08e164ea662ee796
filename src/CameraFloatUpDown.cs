/*
 * Makes the object drift around its start: it eases toward a random point within 1.5 units per
 * axis of the start and toward a slightly jittered facing, and picks new ones once it is within
 * 0.5 units.
 */
using UnityEngine;

public class CameraFloatUpDown : MonoBehaviour {
		
	void Start() {
		startPosition = transform.position;
		targetPos = transform.position;
		
		startDirection = transform.forward;
		targetDirection = startDirection;
	}
	
	private Vector3 startPosition;
	private Vector3 startDirection;
	private Vector3 targetPos;
	private Vector3 targetDirection;
	
	void FixedUpdate () {
				
		// The step that picks new targets does not move the object.
		if(Vector3.Distance(transform.position, targetPos) < (0.5f)) {
			
			targetPos = startPosition + new Vector3(
				(Random.value - 0.5f) * 3.0f, 
				(Random.value - 0.5f) * 3.0f,
				(Random.value - 0.5f) * 3.0f	);
			
			targetDirection = startDirection + new Vector3(
				(Random.value - 0.5f) * 0.1f, 
				(Random.value - 0.5f) * 0.1f,
				(Random.value - 0.5f) * 0.1f	);
		}
		else {
			
			transform.position = Vector3.Slerp(transform.position, targetPos, Time.deltaTime * 0.3f);
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(targetDirection), Time.deltaTime * 0.2f);
		}
	}
}
