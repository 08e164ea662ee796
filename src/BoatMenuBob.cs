/*
 * Bobs the object up and down around its start height on a cosine wave, easing toward each frame's
 * target.
 */
using UnityEngine;

public class BoatMenuBob : MonoBehaviour {

	Vector3 initialPos;
	Vector3 offset;
	float t;

	void Start () {
		initialPos = transform.position;
		offset = initialPos;
		// Random phase keeps several bobbing objects out of step.
		t = (Random.value)*50f;
	}

	void Update () {
		offset.y = Mathf.Cos(t*0.5f)*1 + initialPos.y;

		if (t < 1000)
			t += 0.05f;
		else
			t = 0;

		transform.position = Vector3.Lerp(transform.position, offset, Time.deltaTime);
	}
}
