/*
 * Pauses play for a tutorial step when an object tagged "frontcollider" enters this trigger, and
 * later opens the tutorial profile screen. On contact it hides the pause button, stops scaled
 * time, plays the swipe sound, sets InGameUI.TutorialPause and sets drone.Tlorr. Only the object
 * named "CubeAmmo" shows the coin dialog, and only while displayNo is 0. Once displayNo reaches 1,
 * Update hides the dialog and opens the profile screen one time.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Core;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class takeTapFTUEProfileScreen : MonoBehaviour
{
	public GameObject Direction;
	public float timeAtLastFrame;
	public float timeAtCurrentFrame;
	public float deltaTime;
	public AnimationState currentState;
	public bool isPlaying;
	public float startTIme;
	public float accumTime;
	public droneScript drone;
	public GameObject pause;
	public SoundController sC;
	public UiManager uiMan;
	public GameObject tutorialDialog;
	public string dialog;
	public string dialogB;
	public string dialogC;
	public string dialogD;
	public GameObject coinCollection;
	public InGameUI inGameUI;
	public GameObject gameScreen;
	public int displayNo;
	public bool FTUEProfileScreenDisplayed;
	
	public virtual void Start()
	{
		uiMan = (UiManager) GameObject.Find("UIManager").GetComponent(typeof(UiManager));
		drone = (droneScript) uiMan.drone.transform.root.gameObject.GetComponent(typeof(droneScript));
		dialog = "That’s enough coins. Let’s go shopping!";
		inGameUI = (InGameUI) GameObject.Find("UIManager").GetComponent(typeof(InGameUI));
		gameScreen = GameObject.Find("GameScreen/Panel");
	}
	
	public virtual void OnTriggerEnter(Collider oth)
	{
		if (oth.gameObject.tag == "frontcollider")
		{
			// Errors while hiding the pause button, such as a missing gameScreen, are ignored so
			// that the pause still goes ahead.
			try
			{
				((GameScreen) gameScreen.GetComponent(typeof(GameScreen))).pauseButtonActive(false);
			}
			catch (Exception _)
			{
			}
			if (gameObject.name == "CubeAmmo" && displayNo == 0)
			{
				tutorialDialog.SetActive(true);
				((Text) tutorialDialog.transform.Find("Text").GetComponent(typeof(Text))).text = dialog;
			}
			Time.timeScale = 0;
			isPlaying = true;
			drone.Tlorr = 5;
			sC.swipeleft();
			inGameUI.TutorialPause = true;
		}
	}
	
	public virtual void Update()
	{
		// Uses realtimeSinceStartup because the timeScale of 0 set on contact stops scaled time.
		// Since timeAtLastFrame starts at 0 unless set in the inspector, the first delta spans the
		// whole time since startup.
		timeAtCurrentFrame = Time.realtimeSinceStartup;
		deltaTime = timeAtCurrentFrame - timeAtLastFrame;
		timeAtLastFrame = timeAtCurrentFrame;
		if (displayNo == 1 && !FTUEProfileScreenDisplayed)
		{
			tutorialDialog.SetActive(false);
			((GameScreen) gameScreen.GetComponent(typeof(GameScreen))).ShowTutorialProfileScreen();
			// The flag limits the profile screen to one opening per enable; OnEnable clears it
			// together with displayNo.
			FTUEProfileScreenDisplayed = true;
		}
	}
	
	public virtual void OnEnable()
	{
		uiMan = (UiManager) GameObject.Find("UIManager").GetComponent(typeof(UiManager));
		drone = (droneScript) uiMan.drone.transform.root.gameObject.GetComponent(typeof(droneScript));
		displayNo = 0;
		FTUEProfileScreenDisplayed = false;
	}
	
	public virtual void Main()
	{
	}
}
