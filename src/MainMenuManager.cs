/*
 * Builds and runs a three-screen menu (main, setup and stats) out of UIToolkit elements that Start
 * creates on menuToolkit. Apart from the three state buttons, which fadeInSetup rebuilds, every
 * element lives for the whole scene. Screens are switched by enabling or disabling elements and
 * fading their alpha. A touch handler fades out the current screen, and a coroutine waits 0.31 s
 * before fading in the next. The stats numbers are drawn separately in OnGUI while showStatsGUI is
 * set, and settings, totals and the pop-up schedule go through PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using System;
using PreviewLabs;
using PlayerPrefs = PreviewLabs.PlayerPrefs;
public class MainMenuManager : MonoBehaviour {

	/// <summary>
	/// Every button, state button and the slider below is created on this toolkit in Start.
	/// </summary>
	public UIToolkit menuToolkit;
	public UIToolkit levelToolkit;
	
	/// <summary>
	/// Display-only image, kept disabled; it is faded out while the setup screen is open and faded
	/// back in by DelaySetupDisable.
	/// </summary>
	UIButton title;
	UIButton playButton;
	UIButton statsButton;
	UIButton setupButton;
	UIButton moreGamesButton;
	
	UIButton facebookButton;
	UIButton twitterButton;
	UIButton googleButton;
	UIButton adsButton;
	
	/// <summary>
	/// Setup-screen elements start fully transparent and disabled, and only fadeInSetup makes them
	/// visible.
	/// </summary>
	UIButton setupTitle;
	UIButton credits;
	UIButton obrazoButton;
	UIButton thanks;
	UIButton unityButton;
	UIButton primeButton;
	UIButton matthewButton;
	UIButton menuButtonSetup;
	UIButton menuButtonStats;
	
	/// <summary>
	/// The image order of these comes from the stored prefs in setupStateButtons, and fadeInSetup
	/// destroys and recreates them each time the setup screen opens.
	/// </summary>
	UIStateButton soundButton;
	UIStateButton musicButton;
	UIStateButton controlsButton;
	
	UIButton statsTitle;
	
	/// <summary>
	/// OnGUI draws the crash and flight-time labels only while this is true; fadeInStats sets it
	/// and fadeOutStats clears it.
	/// </summary>
	bool showStatsGUI;
	/// <summary>
	/// These four styles are null until the first OnGUI call builds them.
	/// </summary>
	GUIStyle statsStyle;
	GUIStyle statsStyleBlack;
	GUIStyle numberStyle;
	GUIStyle numberStyleBlack;
	public Font statsFont;
	int totalCrashes;
	int totalLandings;
	
	UISlider sensSlider;
	UIButton sliderTitle;
	
	float totalFlightTime;
	float totalDamage;
	float screenRatio;

	/// <summary>
	/// Despite the name, this holds the Time.time at which the next pop-up is due; Update compares
	/// it against the clock every frame.
	/// </summary>
	float popUpShownAtTime;
	
	/// <summary>
	/// Scale applied to every element so their size follows screen width; Start computes it before
	/// creating anything.
	/// </summary>
	Vector3 scaleVector = Vector3.one;
	
	bool doOnceOnStartGUI = true;
	/// <summary>
	/// Latest slider value; it reaches PlayerPrefs only in OnDisable.
	/// </summary>
	float sliderSensitivity = 0.7f;
	
	/// <summary>
	/// Time.time before which another Escape press does nothing.
	/// </summary>
	float timeBetweenBackButton;
	
	void OnGUI()
	{
		// GUI.skin can only be read inside OnGUI, so the styles are copied from it here on the
		// first call instead of in Start.
		if(doOnceOnStartGUI)
		{
			doOnceOnStartGUI = false;
			statsStyle = new GUIStyle(GUI.skin.label);
			statsStyle.alignment = TextAnchor.MiddleCenter;
			// Font size follows screen width. At 1280 px, labels get (int)(1280/35) = 36 and
			// numbers get (int)(1280/45) = 28.
			statsStyle.fontSize = (int)(Screen.width/35f);
			statsStyle.normal.textColor = Color.white;
			statsStyle.font = statsFont;
		
			statsStyleBlack = new GUIStyle(GUI.skin.label);
			statsStyleBlack.alignment = TextAnchor.MiddleCenter;
			statsStyleBlack.fontSize = (int)(Screen.width/35f);
			statsStyleBlack.normal.textColor = Color.black;
			statsStyleBlack.font = statsFont;
			
			numberStyle = new GUIStyle(GUI.skin.label);
			numberStyle.alignment = TextAnchor.MiddleCenter;
			numberStyle.fontSize = (int)(Screen.width/45f);
			numberStyle.normal.textColor = Color.white;
			numberStyle.font = statsFont;
		
			numberStyleBlack = new GUIStyle(GUI.skin.label);
			numberStyleBlack.alignment = TextAnchor.MiddleCenter;
			numberStyleBlack.fontSize = (int)(Screen.width/45f);
			numberStyleBlack.normal.textColor = Color.black;
			numberStyleBlack.font = statsFont;
		}

		
		if(showStatsGUI)
		{
			// The black copies are drawn first, offset by 0.0015 of the width and 0.002 of the
			// height, so the white copies drawn afterwards sit on top of them with a dark edge.
			// Swapping the two blocks would hide the white text. Format "n0" prints the count with
			// group separators and no decimals.
			GUI.Label(new Rect(Screen.width*.7315f,Screen.height*.522f,Screen.width*.2f, Screen.width*.04f), "CRASHES", statsStyleBlack);
			GUI.Label(new Rect(Screen.width*.7315f,Screen.height*.582f,Screen.width*.2f, Screen.width*.04f), totalCrashes.ToString("n0"), numberStyleBlack);
			
			GUI.Label(new Rect(Screen.width*.7315f,Screen.height*.642f,Screen.width*.2f, Screen.width*.04f), "FLIGHT TIME", statsStyleBlack);
			GUI.Label(new Rect(Screen.width*.7315f,Screen.height*.702f,Screen.width*.2f, Screen.width*.04f), FormatTime(totalFlightTime), numberStyleBlack);
			
			GUI.Label(new Rect(Screen.width*.73f,Screen.height*.52f,Screen.width*.2f, Screen.width*.04f), "CRASHES", statsStyle);
			GUI.Label(new Rect(Screen.width*.73f,Screen.height*.58f,Screen.width*.2f, Screen.width*.04f), totalCrashes.ToString("n0"), numberStyle);
			
			GUI.Label(new Rect(Screen.width*.73f,Screen.height*.64f,Screen.width*.2f, Screen.width*.04f), "FLIGHT TIME", statsStyle);
			GUI.Label(new Rect(Screen.width*.73f,Screen.height*.70f,Screen.width*.2f, Screen.width*.04f), FormatTime(totalFlightTime), numberStyle);
		}
	}
	
	string FormatTime(float time)
	{		
		// The value is truncated to whole seconds, then split. For example, 3725.9 becomes 3725,
		// which gives 3725/3600 = 1, 3725/60%60 = 2 and 3725%60 = 5, so the result is "01:02:05".
		// Hours above 99 simply print more digits.
		return ((int)time/3600).ToString("00") + ":" + ((int)time/60%60).ToString("00") + ":" + ((int)time%60).ToString("00");
		
	}
	
	void Start () 
	{
		screenRatio = Screen.width/(float)Screen.height;
		
		// Below 2048 px wide, scale is measured against 1280, and from 2048 up against 2560. So
		// 1920 gives 1.5, while 2048 gives 0.8.
		if(Screen.width < 2048)
			scaleVector = new Vector3(Screen.width/1280f, Screen.width/1280f, 1);
		else
			scaleVector = new Vector3(Screen.width/2560f, Screen.width/2560f, 1);
			
		
		// Rewrites Controls with its own stored value, defaulting to true, so the key exists from
		// the first run; later reads of it pass no default.
		PlayerPrefs.SetBool("Controls", PlayerPrefs.GetBool("Controls", true));
		PlayerPrefs.Flush();

		// Each main-screen element is created disabled, and fadeInMain at the end of Start enables
		// the touchable ones.
		title = UIButton.create(menuToolkit, "GameTitle.png", "GameTitle.png",0, 0);
		title.scale = scaleVector;
		title.positionFromTop( 0.145f, -0.15f);

		
		title.disabled = true;
		
		playButton = UIButton.create(menuToolkit, "PlayUp.png", "PlayUp.png", 0, 0);
		playButton.scale = scaleVector;
		playButton.highlightedTouchOffsets = new UIEdgeOffsets(10);
		playButton.positionFromTopRight(0.3f ,0.04f);
		playButton.onTouchUpInside += onLevelButtonTouched;
		
		playButton.disabled = true;
		
		statsButton = UIButton.create(menuToolkit, "StatsUp.png", "StatsUp.png", 0, 0);
		statsButton.scale = scaleVector;
		statsButton.highlightedTouchOffsets = new UIEdgeOffsets(10);
		statsButton.positionFromTopRight(0.46f, 0.04f);
		statsButton.onTouchUpInside += onStatsButtonTouched;
		
		statsButton.disabled = true;
		
		setupButton = UIButton.create(menuToolkit, "OptionsUp.png", "OptionsUp.png", 0, 0);
		setupButton.scale = scaleVector;
		setupButton.highlightedTouchOffsets = new UIEdgeOffsets(10);
		setupButton.positionFromTopRight(0.62f, 0.04f);
		setupButton.onTouchUpInside += onSetupButtonTouched;
		
		setupButton.disabled = true;
		
		moreGamesButton = UIButton.create(menuToolkit, "MoreGamesUp.png", "MoreGamesUp.png", 0, 0);
		moreGamesButton.scale = scaleVector;
		moreGamesButton.highlightedTouchOffsets = new UIEdgeOffsets(10);
		moreGamesButton.positionFromTopRight(0.78f, 0.04f);
		moreGamesButton.onTouchUpInside += onMoreAppsTouched;
		
		moreGamesButton.disabled = true;
		
		facebookButton = UIButton.create(menuToolkit, "facebookUp.png", "facebookDown.png", 0,0 );
		facebookButton.scale = scaleVector;
		facebookButton.highlightedTouchOffsets = new UIEdgeOffsets(30);
		facebookButton.positionFromBottomLeft(0.02f,0.18f);
		facebookButton.onTouchUpInside += onFacebookTouched; 
		
		facebookButton.disabled = true;
		
		twitterButton = UIButton.create(menuToolkit, "twitterUp.png", "twitterDown.png", 0,0 );
		twitterButton.scale = scaleVector;
		twitterButton.highlightedTouchOffsets = new UIEdgeOffsets(30);
		twitterButton.positionFromBottomLeft(0.02f, 0.307f);
		twitterButton.onTouchUpInside += onTwitterTouched; 
		
		twitterButton.disabled = true;
		
		googleButton = UIButton.create(menuToolkit, "googleUp.png", "googleDown.png", 0,0 );
		googleButton.scale = scaleVector;
		googleButton.highlightedTouchOffsets = new UIEdgeOffsets(30);
		googleButton.positionFromBottomLeft(0.02f, 0.43f);
		googleButton.onTouchUpInside += onGooglePlusTouched;
		
		googleButton.disabled = true;
		
		setupStateButtons();
		
		setupTitle = UIButton.create(menuToolkit, "title.png", "title.png", 0, 0);
		setupTitle.scale = scaleVector;
		setupTitle.positionFromTop(0.2f, 0);
		// A zero-length alphaTo makes the element invisible at once, and it stays so until its
		// screen fades in.
		UIObjectAnimation.alphaTo(setupTitle, 0.0F, 0.0F, Easing.Linear.easeOut);
		
		setupTitle.disabled = true;
		
		
		
		credits = UIButton.create(menuToolkit,"credits.png", "credits.png", 0, 0);
		credits.scale = scaleVector;
		credits.positionFromTopRight(0.35f, 0.07f);
		UIObjectAnimation.alphaTo(credits, 0.0F, 0.0F , Easing.Linear.easeOut);
		credits.disabled = true;
		
		obrazoButton = UIButton.create(menuToolkit, "obrazo.png", "obrazo.png", 0,0 );
		obrazoButton.scale = scaleVector;
		obrazoButton.highlightedTouchOffsets = new UIEdgeOffsets(10);
		obrazoButton.positionFromTopRight(0.47f, 0.165f);
		obrazoButton.onTouchUpInside += onOBRAZOTouched;
		UIObjectAnimation.alphaTo(obrazoButton, 0.0F, 0.0F, Easing.Linear.easeOut);
		obrazoButton.disabled = true;
		
		thanks = UIButton.create(menuToolkit, "thanks.png", "thanks.png", 0, 0);
		thanks.scale = scaleVector;
		thanks.highlightedTouchOffsets = new UIEdgeOffsets(30);
		thanks.positionFromTopRight(0.57f, 0.03f);
		UIObjectAnimation.alphaTo(thanks, 0.0F, 0.0F, Easing.Linear.easeOut);
		thanks.disabled = true;
		
		unityButton = UIButton.create(menuToolkit, "unity.png", "unity.png", 0,0 );
		unityButton.scale = scaleVector;
		unityButton.highlightedTouchOffsets = new UIEdgeOffsets(30);
		unityButton.positionFromTopRight(0.64f, 0.27f);
		unityButton.onTouchUpInside += onUnityTouched;
		UIObjectAnimation.alphaTo(unityButton, 0.0F, 0.0F,Easing.Linear.easeOut);
		unityButton.disabled = true;
		
		matthewButton = UIButton.create(menuToolkit, "musicBy.png", "musicBy.png", 0, 0);
		matthewButton.scale = scaleVector;
		matthewButton.highlightedTouchOffsets = new UIEdgeOffsets(30);
		matthewButton.positionFromTopRight(0.68f, 0.08f);
		matthewButton.onTouchUpInside += onMatthewTouched;
		UIObjectAnimation.alphaTo(matthewButton, 0.0F, 0.0F, Easing.Linear.easeOut);
		matthewButton.disabled = true;
		
		adsButton = UIButton.create(menuToolkit, "removeAdsDown.png", "removeAdsDown.png", 0, 0);
		adsButton.scale = scaleVector;
		adsButton.highlightedTouchOffsets = new UIEdgeOffsets(30);
		adsButton.positionFromBottomLeft(0.01f, 0.01f);
		adsButton.onTouchUpInside += onMoreAppsTouched;
		UIObjectAnimation.alphaTo(adsButton, 0.0F, 0.0F, Easing.Linear.easeOut);
		adsButton.disabled = true;
		
		menuButtonSetup = UIButton.create(menuToolkit, "menuDown.png", "menuDown.png", 0, 0);
		menuButtonSetup.scale = scaleVector;
		menuButtonSetup.highlightedTouchOffsets = new UIEdgeOffsets(30);
		menuButtonSetup.positionFromBottomRight(0.01f, 0.01f);
		menuButtonSetup.onTouchUpInside += onMenuSetupButtonTouched;
		UIObjectAnimation.alphaTo(menuButtonSetup, 0.0F, 0.0F, Easing.Linear.easeOut);
		menuButtonSetup.disabled = true;
		
		sliderTitle = UIButton.create(menuToolkit, "sliderTitle.fw.png", "sliderTitle.fw.png", 0, 0);
		sliderTitle.scale = scaleVector*0.625f;
		sliderTitle.positionFromTopLeft(0.7f, 0.18f);
		UIObjectAnimation.alphaTo(sliderTitle, 0.0f, 0.0f, Easing.Linear.easeOut);
		sliderTitle.disabled = true;
		
		// The slider starts from the stored sensitivity, or 0.7 when nothing has been saved.
		sliderSensitivity = PlayerPrefs.GetFloat("TiltSensitivity", 0.7f);
		
		sensSlider = UISlider.create(menuToolkit, "sliderTop.fw.png", "sliderBg.fw.png", 0,0, UISliderLayout.Horizontal, 2, true);
		sensSlider.highlightedTouchOffsets = new UIEdgeOffsets(200, 200, 200, 200);
		// The handler only copies the value into sliderSensitivity, so nothing is saved until
		// OnDisable.
		sensSlider.onChange += (sender, val) => {
			UpdateSensitivity(val);
		};
		
		sensSlider.scale = scaleVector*0.625f;
		sensSlider.positionFromTopLeft(0.75f, 0.12f ); 
		sensSlider.value = sliderSensitivity;
		UIObjectAnimation.alphaTo(sensSlider, 0.0f, 0.0f, Easing.Linear.easeOut);
		sensSlider.disabled = true;
		
		statsTitle = UIButton.create(menuToolkit, "pilotStats.fw.png", "pilotStats.fw.png", 0, 0);
		statsTitle.scale = scaleVector;
		statsTitle.positionFromTopRight(0.35f, 0.02f);
		statsTitle.disabled = true;
		UIObjectAnimation.alphaTo(statsTitle, 0f, 0.0f, Easing.Linear.easeOut);
		
		// Read once per scene load. Only totalCrashes and totalFlightTime are shown in OnGUI.
		totalLandings = PlayerPrefs.GetInt("TotalLandings");
		totalCrashes = PlayerPrefs.GetInt("TotalCrashes");
		totalFlightTime = PlayerPrefs.GetFloat("TotalTime");
		totalDamage = PlayerPrefs.GetFloat("TotalDamage");
		
		menuButtonStats = UIButton.create(menuToolkit, "menuDown.png", "menuDown.png", 0, 0);
		menuButtonStats.scale = scaleVector;
		menuButtonStats.highlightedTouchOffsets = new UIEdgeOffsets(30);
		menuButtonStats.positionFromBottomRight(0.01f, 0.01f);
		menuButtonStats.onTouchUpInside += onMenuStatsButtonTouched;
		UIObjectAnimation.alphaTo(menuButtonStats, 0.0F, 0.0F, Easing.Linear.easeOut);
		menuButtonStats.disabled = true;
		
		// These calls replace the positions given at creation, moving the four main buttons 0.05
		// further down; statsTitle receives the same position it already had.
		playButton.positionFromTopRight(0.35f,0.04f);
		statsButton.positionFromTopRight(0.51f, 0.04f);
		setupButton.positionFromTopRight(0.67f, 0.04f);
		moreGamesButton.positionFromTopRight(0.83f, 0.04f);
		statsTitle.positionFromTopRight(0.35f, 0.02f);
		fadeInMain();
		
		
		// PopUpShowAt stores a Time.time value. If it has already passed, the pop-up shows now and
		// the next one is set 180 s ahead; otherwise the stored time is kept as the deadline for
		// Update.
		if((PlayerPrefs.GetFloat("PopUpShowAt") <= Time.time))
		{
			FindObjectOfType<GoogleAdsOBRAZO>().ShowPopUp();
			PlayerPrefs.SetFloat("PopUpShowAt", Time.time + 180);
			PlayerPrefs.Flush();
			popUpShownAtTime = Time.time + 180;
		}
		else
		{
			popUpShownAtTime = PlayerPrefs.GetFloat("PopUpShowAt");
		}
	}
	
	void Update()
	{
		// Fires each time the deadline passes. For example, a deadline of 200 shows the pop-up at
		// the first frame after 200 s and moves the deadline to about 380.
		if(popUpShownAtTime < Time.time)
		{
			FindObjectOfType<GoogleAdsOBRAZO>().ShowPopUp();
			PlayerPrefs.SetFloat("PopUpShowAt", Time.time + 180);
			PlayerPrefs.Flush();
			popUpShownAtTime = Time.time + 180;
		}
		
		// After a press, any further Escape press is ignored for 3 s.
		if(Input.GetKeyDown(KeyCode.Escape) && Time.time > timeBetweenBackButton)
		{
			timeBetweenBackButton = Time.time + 3.0f;
			Application.Quit();
		}
		
	}
	
	void setupStateButtons()
	{
		
		//controls
		string[] controlsUp = {"tiltOnUp.png", "touchOnUp.png"};
		// Both lists hold the same names in the same order and are flipped together, so each index
		// keeps matching images.
		string[] controlsDown = {"tiltOnUp.png", "touchOnUp.png"};
		// With Controls stored as true, both arrays become {"touchOnUp.png", "tiltOnUp.png"}
		// before the button is built.
		setupStateStringArrays("Controls", controlsUp, controlsDown);
		controlsButton = UIStateButton.create(menuToolkit,controlsUp,controlsDown,0 ,0 );
		controlsButton.scale = scaleVector;
		controlsButton.highlightedTouchOffsets = new UIEdgeOffsets(30);
		controlsButton.positionFromTopLeft(.34f, 0.15f);
		controlsButton.onTouchUpInside += onControlsSwitch;
		UIObjectAnimation.alphaTo(controlsButton, 0.0F, 0.0F, Easing.Linear.easeOut);
		// Called from Start and again from fadeInSetup; each time the three buttons come out
		// disabled and transparent.
		controlsButton.disabled = true;	
		
		//music
		string[] musicUp = {"musicOnUp.png", "musicOffUp.png"};
		string[] musicDown = {"musicOnUp.png", "musicOffUp.png"};
		setupStateStringArrays("Music", musicUp, musicDown);
		musicButton = UIStateButton.create(menuToolkit,musicUp,musicDown,0 ,0 );
		musicButton.scale = scaleVector;
		musicButton.highlightedTouchOffsets = new UIEdgeOffsets(30);
		musicButton.positionFromTopLeft(.46f, 0.15f);
		musicButton.onTouchUpInside += onMuteMusic;
		UIObjectAnimation.alphaTo(musicButton, 0.0F, 0.0F, Easing.Linear.easeOut);
		musicButton.disabled = true;	
		
		//sound
		string[] soundUp = {"soundOnUp.png", "soundOffUp.png"};
		string[] soundDown = {"soundOnUp.png", "soundOffUp.png"};
		setupStateStringArrays("Sound", soundUp, soundDown);
		soundButton = UIStateButton.create(menuToolkit,soundUp,soundDown,0 ,0 );
		soundButton.scale = scaleVector;
		soundButton.highlightedTouchOffsets = new UIEdgeOffsets(30);
		soundButton.positionFromTopLeft(.58f, 0.15f);
		soundButton.onTouchUpInside += onMuteSound;
		UIObjectAnimation.alphaTo(soundButton, 0.0F, 0.0F, Easing.Linear.easeOut);
		soundButton.disabled = true;	

	}
	
	/// <summary>
	/// Reverses both arrays in place when the stored flag for key is true, so the button's first
	/// image stands for the other option. For example, Music stored true puts musicOffUp.png first;
	/// a false flag leaves the caller's order. Because the arrays are changed in place, the caller
	/// sees the new order.
	/// </summary>
	void setupStateStringArrays(string key, string[] Ups, string[]Downs)
	{
			bool state = PlayerPrefs.GetBool(key); 
			if(state)
			{
				flipStringArray(Ups);
				flipStringArray(Downs);
			}
	}
	
	/// <summary>
	/// Copies the array and then refills it back to front, so {a, b} becomes {b, a}. An empty array
	/// is left as it is.
	/// </summary>
	void flipStringArray(string[] A)
	{
		string[] tempArray = new string[A.Length];
		A.CopyTo(tempArray, 0);
		for(int i = 0; i < A.Length; i++)
		{
			A[i] = tempArray[tempArray.Length-1-i];
		}
	}
	
	public void fadeOutMain()
	{
		
		// Disabling comes first, so the buttons ignore touches during the 0.3 s fade to zero
		// alpha.
		playButton.disabled = true;
		statsButton.disabled = true;
		setupButton.disabled = true;
		moreGamesButton.disabled = true;
		twitterButton.disabled = true;
		facebookButton.disabled = true;
		googleButton.disabled = true;
		
		UIObjectAnimation.alphaFromTo(statsButton, 0.3F,  1F, 0.0F, Easing.Linear.easeOut);
		UIObjectAnimation.alphaFromTo(playButton, 0.3F, 1F, 0.0F, Easing.Linear.easeOut);
		UIObjectAnimation.alphaFromTo(setupButton, 0.3F, 1F, 0.0F, Easing.Linear.easeOut);
		UIObjectAnimation.alphaFromTo(moreGamesButton, 0.3F, 1F, 0.0F, Easing.Linear.easeOut);
		UIObjectAnimation.alphaFromTo(facebookButton, 0.3F, 1F, 0.0F, Easing.Linear.easeOut);
		UIObjectAnimation.alphaFromTo(twitterButton, 0.3F, 1F, 0.0F, Easing.Linear.easeOut);
		UIObjectAnimation.alphaFromTo(googleButton, 0.3F, 1F, 0.0f, Easing.Linear.easeOut);
	}
	/// <summary>
	/// Called from Start and by mainMenu. The buttons are enabled before fading, so they already
	/// respond to touches during the fade-in.
	/// </summary>
	public void fadeInMain()
	{
		
		playButton.disabled = false;
		statsButton.disabled = false;
		setupButton.disabled = false;
		moreGamesButton.disabled = false;
		twitterButton.disabled = false;
		facebookButton.disabled = false;
		googleButton.disabled = false;
		UIObjectAnimation.alphaFromTo(statsButton, 0.3F, 0F, 1F, Easing.Linear.easeIn);
		UIObjectAnimation.alphaFromTo(playButton,0.3F, 0F, 1F, Easing.Linear.easeIn);
		UIObjectAnimation.alphaFromTo(setupButton, 0.3F, 0F, 1F, Easing.Linear.easeIn);
		UIObjectAnimation.alphaFromTo(moreGamesButton, 0.3F, 0F, 1F, Easing.Linear.easeIn);
		UIObjectAnimation.alphaFromTo(facebookButton, 0.3F, 0F, 1F, Easing.Linear.easeIn);
		UIObjectAnimation.alphaFromTo(twitterButton, 0.3F, 0F, 1F, Easing.Linear.easeIn);
		UIObjectAnimation.alphaFromTo(googleButton, 0.3F, 0F, 1F, Easing.Linear.easeIn);
	}
	
	/// <summary>
	/// The state buttons stay enabled here until DelaySetupDisable runs. credits, thanks and
	/// setupTitle are never enabled, so they only fade.
	/// </summary>
	public void fadeOutSetup()
	{
		obrazoButton.disabled = true;
		unityButton.disabled = true;
		matthewButton.disabled = true;
		menuButtonSetup.disabled = true;
		adsButton.disabled = true;
		sliderTitle.disabled = true;
		sensSlider.disabled = true;
		
		
		UIObjectAnimation.alphaFromTo(setupTitle, 0.3f, 1.0F, 0.0f, Easing.Linear.easeOut);
		UIObjectAnimation.alphaFromTo(controlsButton, 0.3f, 1F, 0F, Easing.Linear.easeOut);
		UIObjectAnimation.alphaFromTo(musicButton, 0.3f, 1F, 0F, Easing.Linear.easeOut);
		UIObjectAnimation.alphaFromTo(soundButton, 0.3f, 1F, 0F, Easing.Linear.easeOut);
		UIObjectAnimation.alphaFromTo(credits, 0.3f, 1F, 0F, Easing.Linear.easeOut);
		UIObjectAnimation.alphaFromTo(obrazoButton, 0.3f, 1F, 0F, Easing.Linear.easeOut);
		UIObjectAnimation.alphaFromTo(thanks, 0.3f, 1.0f,0f, Easing.Linear.easeOut);
		UIObjectAnimation.alphaFromTo(unityButton, 0.3f, 1.0f, 0f, Easing.Linear.easeOut);
		UIObjectAnimation.alphaFromTo(matthewButton, 0.3f, 1.0f, 0f, Easing.Linear.easeOut);
		UIObjectAnimation.alphaFromTo(adsButton, 0.3f, 1f, 0.0f, Easing.Linear.easeOut);
		UIObjectAnimation.alphaFromTo(menuButtonSetup, 0.3f, 1.0f, 0.0f, Easing.Linear.easeOut);
		UIObjectAnimation.alphaFromTo(sliderTitle, 0.3f, 1.0f, 0.0f, Easing.Linear.easeOut);
		UIObjectAnimation.alphaFromTo(sensSlider, 0.3f, 1.0f, 0.0f, Easing.Linear.easeOut);
		

		
		StartCoroutine(DelaySetupDisable());
	}

	/// <summary>
	/// Runs after the 0.3 s fade. It disables the state buttons and brings back the title that
	/// fadeInSetup hid.
	/// </summary>
	IEnumerator DelaySetupDisable()
	{	
		yield return new WaitForSeconds(0.3f);
		controlsButton.disabled = true;
		musicButton.disabled = true;
		soundButton.disabled = true;
		
		UIObjectAnimation.alphaFromTo(title, 0.3f, 0.0f, 1.0f, Easing.Linear.easeIn);
	}	
	
	public void fadeInSetup()
	{
		// Builds the state buttons again from the current prefs, so their first image matches the
		// stored setting each time the setup screen opens. The last ones are destroyed first, so
		// they don't pile up in the toolkit.
		controlsButton.destroy();
		musicButton.destroy();
		soundButton.destroy();
		setupStateButtons();
		// The recreated buttons come back disabled and transparent from setupStateButtons, so they
		// are enabled and faded in here with the others.
		controlsButton.disabled = false;
		musicButton.disabled = false;
		soundButton.disabled = false;
		obrazoButton.disabled = false;
		unityButton.disabled = false;
		matthewButton.disabled = false;
		menuButtonSetup.disabled = false;
		adsButton.disabled = false;
		sliderTitle.disabled = false;
		sensSlider.disabled = false;
		
		// The title drops to zero alpha in 0.01 s, which is almost instant, so it is gone before
		// the setup title fades in.
		UIObjectAnimation.alphaFromTo(title, 0.01f, 1f,0.0f, Easing.Linear.easeOut);
		UIObjectAnimation.alphaFromTo(setupTitle, 0.3f, 0.0f, 1.0f, Easing.Linear.easeIn);
		UIObjectAnimation.alphaFromTo(controlsButton, 0.3f, 0F, 1F, Easing.Linear.easeIn);
		UIObjectAnimation.alphaFromTo(musicButton, 0.3f, 0F, 1F, Easing.Linear.easeIn);
		UIObjectAnimation.alphaFromTo(soundButton, 0.3f, 0F, 1F, Easing.Linear.easeIn);
		UIObjectAnimation.alphaFromTo(credits, 0.3f, 0F, 1F, Easing.Linear.easeIn);
		UIObjectAnimation.alphaFromTo(obrazoButton, 0.3f, 0F, 1F, Easing.Linear.easeIn);
		UIObjectAnimation.alphaFromTo(thanks, 0.3f, 0.0f, 1.0f, Easing.Linear.easeIn);
		UIObjectAnimation.alphaFromTo(unityButton, 0.3f, 0.0f, 1.0f, Easing.Linear.easeIn);
		UIObjectAnimation.alphaFromTo(matthewButton, 0.3f, 0.0f, 1.0f, Easing.Linear.easeIn);
		UIObjectAnimation.alphaFromTo(adsButton, 0.3f, 0f, 1.0f, Easing.Linear.easeIn);
		UIObjectAnimation.alphaFromTo(menuButtonSetup, 0.3f, 0.0f, 1.0f, Easing.Linear.easeIn);
		UIObjectAnimation.alphaFromTo(sliderTitle, 0.3f, 0.0f, 1.0f, Easing.Linear.easeIn);
		UIObjectAnimation.alphaFromTo(sensSlider, 0.3f, 0.0f, 1.0f, Easing.Linear.easeIn);
	}
	
	public void fadeOutStats()
	{
		
		// Cleared first, so the OnGUI numbers vanish at once while the images fade.
		showStatsGUI = false;
		menuButtonStats.disabled = true;
		adsButton.disabled = true;
		UIObjectAnimation.alphaFromTo(statsTitle, 0.3f, 1.0f, 0.0f, Easing.Linear.easeOut);
		UIObjectAnimation.alphaFromTo(adsButton, 0.3f, 1.0f, 0.0f, Easing.Linear.easeOut);
		UIObjectAnimation.alphaFromTo(menuButtonStats, 0.3f, 1f, 0.0f, Easing.Linear.easeOut);
		
	}
	
	public void fadeInStats()
	{
		
		menuButtonStats.disabled = false;
		adsButton.disabled = false;
		UIObjectAnimation.alphaFromTo(statsTitle, 0.3f, 0.0f, 1.0f, Easing.Linear.easeIn);
		UIObjectAnimation.alphaFromTo(adsButton, 0.3f, 0.0f, 1.0f, Easing.Linear.easeIn);
		UIObjectAnimation.alphaFromTo(menuButtonStats, 0.3f, 0f, 1f, Easing.Linear.easeIn);
		// Set last, so the numbers appear together with the fading images.
		showStatsGUI = true;
		
	}
	
	/// <summary>
	/// Fades the main screen and stores 2 under LoadLevel before starting the asynchronous load of
	/// the scene named LoadScene.
	/// </summary>
	void onLevelButtonTouched(UIButton sender)
	{
			audio.Play();
			
			fadeOutMain();
			GA.API.Design.NewEvent("Menu:Play");
			PlayerPrefs.SetInt("LoadLevel", 2);
			Application.LoadLevelAsync("LoadScene");
		
	}
	
	void onSetupButtonTouched(UIButton sender)
	{
		
		audio.Play();
		GA.API.Design.NewEvent("Menu:Setup");
		fadeOutMain();
		
		// Every screen change follows this pattern: fade out now, then a coroutine fades in the
		// next screen once the old fade has ended.
		StartCoroutine(setupMenu());
	}
	
	void onStatsButtonTouched(UIButton sender)
	{
		
		audio.Play();
		GA.API.Design.NewEvent("Menu:Stats");
		fadeOutMain();
		
		StartCoroutine(statsMenu());
	}
	
	void onMenuSetupButtonTouched(UIButton sender)
	{
		audio.Play();
		
		GA.API.Design.NewEvent("Menu:SetupMenu");
		
		fadeOutSetup();
		
		// adsButton is shared with the stats screen; fadeOutSetup has already disabled and faded
		// it.
		StartCoroutine(mainMenu());
	}
	
	void onMenuStatsButtonTouched(UIButton sender)
	{
		audio.Play();
		
		GA.API.Design.NewEvent("Menu:StatsMenu");
		
		fadeOutStats();
		
		StartCoroutine(mainMenu());
	}
	
	IEnumerator setupMenu()
	{
		// 0.31 s is just longer than the 0.3 s fade-out, so the two screens never fade at the same
		// time.
		yield return new WaitForSeconds(0.31f);
		
		fadeInSetup();
	}
	
	IEnumerator statsMenu()
	{
		yield return new WaitForSeconds(0.31f);
		
		fadeInStats();
	}
	
	/// <summary>
	/// Shared by the return buttons of both the setup and stats screens.
	/// </summary>
	IEnumerator mainMenu()
	{
		yield return new WaitForSeconds(0.31f);
		fadeInMain();

	}
	
	void onFacebookTouched(UIButton sender)
	{
		// Two events are sent, then Application.OpenURL opens the page.
		GA.API.Design.NewEvent("Menu:Facebook");
		GA.API.Design.NewEvent("Social:Facebook");
		audio.Play();
		Application.OpenURL("https://www.facebook.com/ExampleStudio");
	}
	
	void onGooglePlusTouched(UIButton sender)
	{
		GA.API.Design.NewEvent("Menu:Google");
		GA.API.Design.NewEvent("Social:Google");
		audio.Play();
		Application.OpenURL("https://plus.google.com/b/100000000000000000000/100000000000000000000");
	}
	
	void onTwitterTouched(UIButton sender)
	{
		GA.API.Design.NewEvent("Menu:Twitter");
		GA.API.Design.NewEvent("Social:Twitter");
		audio.Play();
		Application.OpenURL("https://twitter.com/ExampleStudio");
	}
	
	void onUnityTouched(UIButton sender)
	{
		audio.Play();
		
		GA.API.Design.NewEvent("Sponsors:Unity");
		
		Application.OpenURL ("http://unity3d.com/");
	}
	
	void onMatthewTouched(UIButton sender)
	{
		audio.Play();
		
		GA.API.Design.NewEvent("Sponsors:Composer");
		
		Application.OpenURL("http://www.composer.example/");
	}
	
	void onOBRAZOTouched(UIButton sender)
	{
		audio.Play();
		
		GA.API.Design.NewEvent("Sponsors:MelbeRex");
		
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
	}
	
	/// <summary>
	/// Flips the stored Controls flag and flushes it. On the next visit to the setup screen,
	/// setupStateButtons rebuilds the button's image order from the new value.
	/// </summary>
	void onControlsSwitch(UIButton sender)
	{
		audio.Play();
		
		GA.API.Design.NewEvent("Settings:Controls");
		
		bool state = PlayerPrefs.GetBool("Controls");
		if(!state)
		{
			PlayerPrefs.SetBool("Controls", true);
		}
		else
		{
			PlayerPrefs.SetBool("Controls", false);
		}
		PlayerPrefs.Flush();
	}
	
	void onMuteMusic(UIButton sender)
	{
		audio.Play();
		
		GA.API.Design.NewEvent("Settings:Mute");
	
		// The receiver's method is looked up by name at run time on the object tagged MainCamera,
		// so renaming toggleMusic there breaks this call without any compile error.
		GameObject.FindGameObjectWithTag("MainCamera").SendMessage("toggleMusic");
	}
	
	void onMuteSound(UIButton sender)
	{
		audio.Play();
		
		GA.API.Design.NewEvent("Settings:Sound");
		GameObject.FindGameObjectWithTag("MainCamera").SendMessage("toggleSound");
	}
	
	/// <summary>
	/// adsButton uses this handler as well as moreGamesButton.
	/// </summary>
	void onMoreAppsTouched(UIButton sender)
	{
		audio.Play();
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
	}
	
	void UpdateSensitivity(float val)
	{
		sliderSensitivity = val;
	}
	
	/// <summary>
	/// The slider value is written only here, when the component is disabled, so a change is lost
	/// if this never runs.
	/// </summary>
	void OnDisable()
	{
		PlayerPrefs.SetFloat("TiltSensitivity", sliderSensitivity);
		PlayerPrefs.Flush();
	}
}
