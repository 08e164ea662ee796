/*
 * Toggles four flap models between their rest pose and a pose tilted down by flapsDownAngleInRad,
 * switching four aerofoil objects on or off with them. TriggerAirBrake flips the state through
 * FlapsSwitch and returns it. FlapsSwitch raises setOnce, and on the next frame Update stores the
 * new setting. Update then builds each target from the rest rotations captured in Start and eases
 * the models toward it.
 */
using UnityEngine;

public class AirBrakeL13 : MonoBehaviour {
	
	public Transform flapRightTModel;
	public Transform flapRightBModel;
	public Transform flapLeftTModel;
	public Transform flapLeftBModel;
	
	public GameObject flapsAerofoilRightT;
	public GameObject flapsAerofoilRightB;
	public GameObject flapsAerofoilLeftT;
	public GameObject flapsAerofoilLeftB;
	
	/// <summary>
	/// Flap angles in radians: 0 at rest, flapsDownAngleInRad while the flaps are on. Update
	/// changes them only on the frame after a toggle, so they hold between toggles.
	/// </summary>
	private float currentFlapSettingRT= 0.0f;
	private float currentFlapSettingRB = 0.0f;
	private float currentFlapSettingLT = 0.0f;
	private float currentFlapSettingLB = 0.0f;
	
	/// <summary>
	/// Local rotations the flaps had when Start ran; every target is built on them, so the flap
	/// angle is measured from the modelled pose.
	/// </summary>
	private Quaternion initalRotRightT;
	private Quaternion initalRotRightB;
	private Quaternion initalRotLeftT;
	private Quaternion initalRotLeftB;
	
	// measured in RAD.
	public float flapsDownAngleInRad = 0.35f;
	
	private Quaternion downOrientRightT;
	private Quaternion downOrientRightB;
	private Quaternion downOrientLeftT;
	private Quaternion downOrientLeftB;
	
	private Quaternion currentTargetRightT;
	private Quaternion currentTargetRightB;
	private Quaternion currentTargetLeftT;
	private Quaternion currentTargetLeftB;
	
	private bool flapsAreOn = false;
	
	public AudioClip flapsSound;
	
	private float flapsApplied = 0.0f;
	
	private bool setOnce = false;
	
	void Start() {
		
		initalRotRightT = flapRightTModel.localRotation;
		initalRotRightB = flapRightBModel.localRotation;
		initalRotLeftT = flapLeftTModel.localRotation;
		initalRotLeftB = flapLeftBModel.localRotation;
	}
	
	/// <summary>
	/// Returns the state after the toggle: true means the flaps are now going down and the
	/// aerofoils are active.
	/// </summary>
	public bool TriggerAirBrake() {
		FlapsSwitch();
		return flapsAreOn;
	}
	
	void Update() {
		
		if(flapsAreOn) {
			currentTargetRightT = flapRightTModel.localRotation;
			currentTargetRightB = flapRightBModel.localRotation;
			currentTargetLeftT = flapLeftTModel.localRotation;
			currentTargetLeftB = flapLeftBModel.localRotation;
			
			// setOnce is raised by each toggle, so the flap setting is made only on the first
			// frame after it.
			if (setOnce == true) {
				setOnce = false;
				currentFlapSettingRT = flapsDownAngleInRad;
				currentFlapSettingRB = flapsDownAngleInRad;
				currentFlapSettingLT = flapsDownAngleInRad;
				currentFlapSettingLB = flapsDownAngleInRad;
			}
		}
		else {
			currentTargetRightT = flapRightTModel.localRotation;
			currentTargetRightB = flapRightBModel.localRotation;
			currentTargetLeftT = flapLeftTModel.localRotation;
			currentTargetLeftB = flapLeftBModel.localRotation;
			
			if (setOnce == true) {
				setOnce = false;
				// With the flaps off, the flap angle goes back to 0: the target is the rest rotation.
				currentFlapSettingRT = 0.0f;
				currentFlapSettingRB = 0.0f;
				currentFlapSettingLT = 0.0f;
				currentFlapSettingLB = 0.0f;
			}
			
		}
		
		// Example: the default 0.35 rad times Rad2Deg is about 20 degrees for Quaternion.Euler,
		// which takes degrees; the same angle is used for all four flaps.
		currentTargetRightT = initalRotRightT * Quaternion.Euler(currentFlapSettingRT * Mathf.Rad2Deg, 0, 0);
		currentTargetRightB = initalRotRightB * Quaternion.Euler(currentFlapSettingRB * Mathf.Rad2Deg, 0, 0);
		currentTargetLeftT = initalRotLeftT * Quaternion.Euler(currentFlapSettingLT * Mathf.Rad2Deg, 0, 0);
		currentTargetLeftB = initalRotLeftB * Quaternion.Euler(currentFlapSettingLB * Mathf.Rad2Deg, 0, 0);
		
		// The targets turn the rest rotations about the flap's x axis by the setting, in radians.
		// Each frame moves a share of the way that grows with the frame's length, so the flaps
		// close about 95% of the gap each second, whenever they are toggled.
		flapRightTModel.localRotation = Quaternion.Slerp(flapRightTModel.localRotation, currentTargetRightT, Time.deltaTime*3f);
		flapRightBModel.localRotation = Quaternion.Slerp(flapRightBModel.localRotation, currentTargetRightB, Time.deltaTime*3f);
		flapLeftTModel.localRotation = Quaternion.Slerp(flapLeftTModel.localRotation, currentTargetLeftT, Time.deltaTime*3f);
		flapLeftBModel.localRotation = Quaternion.Slerp(flapLeftBModel.localRotation, currentTargetLeftB, Time.deltaTime*3f);
	}
	
	/// <summary>
	/// Flips the state and raises setOnce so that Update picks the matching setting on its next
	/// frame; the rotation itself follows over the frames after that.
	/// </summary>
	private void FlapsSwitch() {
		
		if(flapsAreOn) {
			flapsAreOn = false;
			
			setOnce = true;
			
			currentTargetRightT = initalRotRightT;
			currentTargetRightB = initalRotRightB;
			currentTargetLeftT = initalRotLeftT;
			currentTargetLeftB = initalRotLeftB;
			
			// The aerofoil objects follow the state at once, while the models are still easing
			// toward their targets.
			flapsAerofoilRightT.SetActive(false);
			flapsAerofoilRightB.SetActive(false);
			flapsAerofoilLeftT.SetActive(false);
			flapsAerofoilLeftB.SetActive(false);
		}
		else {
			flapsAreOn = true;
			
			setOnce = true;
			
			currentTargetRightT = downOrientRightT;
			currentTargetRightB = downOrientRightB;
			currentTargetLeftT = downOrientLeftT;
			currentTargetLeftB = downOrientLeftB;
			
			flapsAerofoilRightT.SetActive(true);
			flapsAerofoilRightB.SetActive(true);
			flapsAerofoilLeftT.SetActive(true);
			flapsAerofoilLeftB.SetActive(true);
		}
	}
}
