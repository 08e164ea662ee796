/*
 * Holds the aircraft still before takeoff, runs a start countdown, then pushes it up to a launch
 * speed. With tilt controls, OnGUI moves a crosshair by the accelerometer over a fixed annulus and
 * counts down only while the device is held level enough; with touch controls the count runs
 * freely. When the count ends, LaunchAircraft releases the freeze and starts AccelerateAircraft.
 * On reaching speed, AccelerateAircraft tells EndGame to resume, disables this component and
 * resets the fields, so that enabling it again repeats the start.
 */
using UnityEngine;
using System.Collections;

public class AlignToStart : MonoBehaviour {
	
	public float initialSpeed = 5.0f;
	
	public Font countFont;
	private GUIStyle countDownStyle;
	private GUIStyle countDownEdgeStyle;
	
	private Vector3 initialPos;
	private Quaternion initialRot;
	
	private int countDownToStart = 4;
	private float timeCountDown;
	
	private bool showGUI = true;
	
	public Texture annulusTexture;
	public Texture crossHairTexture;
	
	Rect movableRect;
	private bool doOnceOnStartGUI = true;
	private float centerMoveableX;
	private float centerMoveableY;
	private float centerStaticX;
	private float centerStaticY;
	private float centerCountdownX;
	private float centerCountdownY;
	private float screenRatio;
	
    private bool freeze = true;

	void Start(){
        // Done once in Start: the default 5.0 becomes about 2.63, the speed AccelerateAircraft
        // stops at.
        initialSpeed /= 1.9f;
		screenRatio = (float)Screen.width / Screen.height;
		
		// Each square is sized by screen width and centred on the screen; on 1920x1080 the 153.6
		// px crosshair sits at (883.2, 463.2) and the 672 px annulus at (624, 204).
		centerMoveableX = Screen.width * 0.50f - Screen.width * 0.08f * 0.5f;
		centerMoveableY = Screen.height * 0.50f - Screen.width * 0.08f * 0.5f;
		centerStaticX = Screen.width * 0.50f - Screen.width * 0.35f * 0.5f;
		centerStaticY = Screen.height * 0.50f - Screen.width * 0.35f * 0.5f;
		
		centerCountdownX = Screen.width * 0.50f - Screen.width * 0.08f * 0.5f;
		
		// 16:9 screens (1.775, give or take 0.15) put the countdown at 74% of the screen height,
		// 3:2 screens (1.5, give or take 0.15) at 72%, and any other ratio at 69%.
		if(Mathf.Abs(screenRatio - 1.775f) <= 0.15f) {
			centerCountdownY = Screen.height * 0.74f - Screen.width * 0.08f * 0.5f;
		}
		else if (Mathf.Abs(screenRatio - 1.5f) <= 0.15) {
			centerCountdownY = Screen.height * 0.72f - Screen.width * 0.08f * 0.5f;
		}
		else {
			centerCountdownY = Screen.height * 0.69f - Screen.width * 0.08f * 0.5f;
		}
	}

	
	// keep aircraft frozen in position until it is launched. 
	// This is just a way to indicate to the player
	// that it is time to take off
	void Update () {
		
        if (freeze)
        {
            rigidbody.velocity = Vector3.zero;
            rigidbody.angularVelocity = Vector3.zero;
        }
	}
	
	private void LaunchAircraft() {
        freeze = false;
		StartCoroutine(AccelerateAircraft());
	}
	
	/// <summary>
	/// Adds 0.5 along the nose per wait, skipping paused frames, until speed passes initialSpeed;
	/// from rest with nothing else acting, 2.5 is still under 2.63, so it takes six pushes to reach
	/// 3.0.
	/// </summary>
	private IEnumerator AccelerateAircraft() {
		
		float countAccel = 0.5f;
		
		while (rigidbody.velocity.magnitude <= initialSpeed) {
			
			if (!GameUIManager.pausedMode) {
				rigidbody.velocity += (transform.forward) * countAccel;
			}
			
			yield return new WaitForSeconds(Time.deltaTime);			
		}
		
		
		GetComponent<EndGame>().SendMessage("ResumeStopChecker");
		
		this.enabled = false;
		
		countDownToStart = 4;
		showGUI = true;
        freeze = true;
		doOnceOnStartGUI = true;
		
		yield return null;
		
	}
		
	void OnGUI() {
		// GUI.skin is only usable inside OnGUI, so the styles are built on the first call; font
		// size is width/25, which gives 76 on a 1920 wide screen.
		if(doOnceOnStartGUI) {
			doOnceOnStartGUI = false;
			countDownStyle = new GUIStyle(GUI.skin.label);
			countDownStyle.alignment = TextAnchor.MiddleCenter;
			countDownStyle.fontSize = (int)(Screen.width/25.0f);
			countDownStyle.normal.textColor = Color.white;
			countDownStyle.font = countFont;
		
			countDownEdgeStyle = new GUIStyle(GUI.skin.label);
			countDownEdgeStyle.alignment = TextAnchor.MiddleCenter;
			countDownEdgeStyle.fontSize = (int)(Screen.width/25.0f);
			countDownEdgeStyle.normal.textColor = Color.blue;
			countDownEdgeStyle.font = countFont;
		
			movableRect = new Rect(centerMoveableX,centerMoveableY,Screen.width * 0.08f,Screen.width*0.08f);
		}
		
		
		if(!GameUIManager.pausedMode) {
		
			if(showGUI) {
				
				if(GameUIManager.touchControls == false) {
					
					movableRect.x = centerMoveableX + Input.acceleration.x * Screen.width * 0.3f;
					movableRect.y = centerMoveableY - (Input.acceleration.z - Input.acceleration.y) * Screen.height * 0.3f;
				
					GUI.DrawTexture(movableRect, crossHairTexture);
					GUI.DrawTexture(new Rect(centerStaticX, centerStaticY,Screen.width * 0.35f,Screen.width*0.35f), annulusTexture);
				
					// Level enough means |x| under 0.35 and |z - y| under 0.5; leaving that range
					// sets the count back to 3 each frame, holding it there.
					if(Mathf.Abs(Input.acceleration.x) < 0.35f) {
						if(Mathf.Abs(Input.acceleration.z - Input.acceleration.y)<0.5f) {
							GUI.Label(new Rect(centerCountdownX, centerCountdownY, Screen.width * 0.0825f,Screen.width*0.083f), countDownToStart.ToString(), countDownEdgeStyle);
							GUI.Label(new Rect(centerCountdownX, centerCountdownY, Screen.width * 0.08f,Screen.width*0.08f), countDownToStart.ToString(), countDownStyle);
							
							// timeCountDown holds the next tick time. Each tick lowers the count;
							// the tick that finds 1 launches, so from 3 the launch comes two
							// seconds after the first tick.
							if(timeCountDown < Time.time) {
								timeCountDown = Time.time + 1.0f;
								if(countDownToStart == 1) {
									LaunchAircraft();
									showGUI = false;
								} 
								countDownToStart --;
							}
						}
						else {
							countDownToStart = 3;
						}
					}
					else {
						countDownToStart = 3;
					}
				
				}
				else {
						GUI.Label(new Rect(centerCountdownX, centerCountdownY, Screen.width * 0.0825f,Screen.width*0.083f), countDownToStart.ToString(), countDownEdgeStyle);
						GUI.Label(new Rect(centerCountdownX, centerCountdownY, Screen.width * 0.08f,Screen.width*0.08f), countDownToStart.ToString(), countDownStyle);
							
							if(timeCountDown < Time.time) {
								timeCountDown = Time.time + 1.0f;
								if(countDownToStart == 1) {
									LaunchAircraft();
									showGUI = false;
								} 
								countDownToStart --;
							}
				
				}
			} 
		}
		else {
			countDownToStart = 3;
		}
	
	}
}
