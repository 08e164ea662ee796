using UnityEngine;

/// <summary>
/// Toggles four flap models toward a lowered pose and shows or hides a matching aerofoil object for
/// each flap.
/// </summary>
public class AirBrakeL13 : MonoBehaviour {
	
	public Transform flapRightTModel;
	public Transform flapRightBModel;
	public Transform flapLeftTModel;
	public Transform flapLeftBModel;
	
	public GameObject flapsAerofoilRightT;
	public GameObject flapsAerofoilRightB;
	public GameObject flapsAerofoilLeftT;
	public GameObject flapsAerofoilLeftB;
	
	private float currentFlapSettingRT= 0.0f;
	private float currentFlapSettingRB = 0.0f;
	private float currentFlapSettingLT = 0.0f;
	private float currentFlapSettingLB = 0.0f;
	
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
	
	/// <summary>
	/// Rest rotations are captured here, so the flap models must already be in their raised pose
	/// when the scene starts.
	/// </summary>
	void Start() {
		
		initalRotRightT = flapRightTModel.localRotation;
		initalRotRightB = flapRightBModel.localRotation;
		initalRotLeftT = flapLeftTModel.localRotation;
		initalRotLeftB = flapLeftBModel.localRotation;
	}
	
	/// <summary>
	/// Returns the state after toggling, so the caller can show whether the flaps are now on or
	/// off.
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
			
			// setOnce is raised by each toggle, so the flap offset is worked out only on the first
			// frame after it. Without the flag, flapsDownAngleInRad would be added on every frame
			// and the target would keep growing.
			if (setOnce == true) {
				setOnce = false;
				currentFlapSettingRT = currentTargetRightT.x + flapsDownAngleInRad;
				currentFlapSettingRB = currentTargetRightB.x + flapsDownAngleInRad;
				currentFlapSettingLT = currentTargetLeftT.x + flapsDownAngleInRad;
				currentFlapSettingLB = currentTargetLeftB.x + flapsDownAngleInRad;
			}
		}
		else {
			currentTargetRightT = flapRightTModel.localRotation;
			currentTargetRightB = flapRightBModel.localRotation;
			currentTargetLeftT = flapLeftTModel.localRotation;
			currentTargetLeftB = flapLeftBModel.localRotation;
			
			if (setOnce == true) {
				setOnce = false;
				// With the flaps off, the target's x component goes back to 0.
				currentFlapSettingRT = 0.0f;
				currentFlapSettingRB = 0.0f;
				currentFlapSettingLT = 0.0f;
				currentFlapSettingLB = 0.0f;
			}
			
		}
		
		currentTargetRightT.x = currentFlapSettingRT;
		currentTargetRightB.x = currentFlapSettingRB;
		currentTargetLeftT.x = currentFlapSettingLT;
		currentTargetLeftB.x = currentFlapSettingLB;
		
		// Unity clamps the Slerp factor to the range 0 to 1. Time.time*0.003 counts from game
		// start, so at 10 s each frame moves 3% of the way, and after about 333 s the flaps jump
		// straight to their target.
		flapRightTModel.localRotation = Quaternion.Slerp(flapRightTModel.localRotation, currentTargetRightT, Time.time*0.003f);
		flapRightBModel.localRotation = Quaternion.Slerp(flapRightBModel.localRotation, currentTargetRightB, Time.time*0.003f);
		flapLeftTModel.localRotation = Quaternion.Slerp(flapLeftTModel.localRotation, currentTargetLeftT, Time.time*0.003f);
		flapLeftBModel.localRotation = Quaternion.Slerp(flapLeftBModel.localRotation, currentTargetLeftB, Time.time*0.003f);
	}
	
	private void FlapsSwitch() {
		
		if(flapsAreOn) {
			flapsAreOn = false;
			
			setOnce = true;
			
			currentTargetRightT = initalRotRightT;
			currentTargetRightB = initalRotRightB;
			currentTargetLeftT = initalRotLeftT;
			currentTargetLeftB = initalRotLeftB;
			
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
