/*
 * Extends or retracts four air-brake models by playing their legacy animations forward or
 * backward, and shows the four wing objects only while the brakes are out. Start hides the wing
 * objects and caches each clip name. TriggerAirBrake toggles through AirBrake and returns the new
 * state.
 */
using UnityEngine;

public class AirBrakes747 : MonoBehaviour {
	
	public GameObject aB1Left;
	public GameObject aB2Left;
	public GameObject aB1Right;
	public GameObject aB2Right;
	
	public GameObject aBWing1Left;
	public GameObject aBWing2Left;
	public GameObject aBWing1Right;
	public GameObject aBWing2Right;
	
	private string aB1LeftAniName;
	private string aB2LeftAniName;
	private string aB1RightAniName;
	private string aB2RightAniName;
	
	private bool aBIsOn = false;
	
	public AudioClip airBrakeSound;
		
	void Start() {
		
		aBWing1Left.SetActive(false);
		aBWing2Left.SetActive(false);
		aBWing1Right.SetActive(false);
		aBWing2Right.SetActive(false);
		
		// A component's name is its GameObject's name, so each object's Animation must hold a clip
		// named like the object itself.
		aB1LeftAniName = aB1Left.animation.name;
		aB2LeftAniName = aB2Left.animation.name;
		aB1RightAniName = aB1Right.animation.name;
		aB2RightAniName = aB2Right.animation.name;
	}
	
	public bool TriggerAirBrake() {
		
		AirBrake();
		
		return aBIsOn;
	}
	
	void AirBrake() {
		if (aBIsOn) {
			aBIsOn = false;
			
			// Retracting starts the clip at its last frame with speed -1, so it plays from the end
			// back to the start.
			aB1Left.animation[aB1LeftAniName].time = aB1Left.animation[aB1LeftAniName].length;
			aB1Left.animation[aB1LeftAniName].speed = -1.0f;
			
			aB2Left.animation[aB2LeftAniName].time = aB2Left.animation[aB2LeftAniName].length;
			aB2Left.animation[aB2LeftAniName].speed = -1.0f;
			
			aB1Right.animation[aB1RightAniName].time = aB1Right.animation[aB1RightAniName].length;
			aB1Right.animation[aB1RightAniName].speed = -1.0f;
			
			aB2Right.animation[aB2RightAniName].time = aB2Right.animation[aB2RightAniName].length;
			aB2Right.animation[aB2RightAniName].speed = -1.0f;
			
			aB1Left.animation.CrossFade(aB1LeftAniName);
			aB2Left.animation.CrossFade(aB2LeftAniName);
			aB1Right.animation.CrossFade(aB1RightAniName);
			aB2Right.animation.CrossFade(aB2RightAniName);
			
			// Wing objects follow the state: inactive while the brakes are in.
			aBWing1Left.SetActive(false);
			aBWing2Left.SetActive(false);
			aBWing1Right.SetActive(false);
			aBWing2Right.SetActive(false);
		}
		
		else {
			aBIsOn = true;
			
			// Extending only sets the speed to 1; CrossFade then plays the clip forward.
			aB1Left.animation[aB1LeftAniName].speed = 1.0f;
			aB2Left.animation[aB2LeftAniName].speed = 1.0f;
			aB1Right.animation[aB1RightAniName].speed = 1.0f;
			aB2Right.animation[aB2RightAniName].speed = 1.0f;
			
			aB1Left.animation.CrossFade(aB1LeftAniName);
			aB2Left.animation.CrossFade(aB2LeftAniName);
			aB1Right.animation.CrossFade(aB1RightAniName);
			aB2Right.animation.CrossFade(aB2RightAniName);
			
			aBWing1Left.SetActive(true);
			aBWing2Left.SetActive(true);
			aBWing1Right.SetActive(true);
			aBWing2Right.SetActive(true);
		}
	}
}
