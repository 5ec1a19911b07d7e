/*
 * Pauses play for a helmet tutorial when an object tagged "frontcollider" enters this trigger. On
 * contact it hides the pause button, shows the tutorial dialog, stops scaled time, plays the swipe
 * sound, sets InGameUI.TutorialPause and sets drone.Tlorr. nextText advances the dialog and shows
 * the double-tap prompt. OnEnable looks up the drone again and clears the dialog counter and
 * timer.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Core;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class takePower : MonoBehaviour
{
	public GameObject Direction;
	public float timeAtLastFrame;
	public float timeAtCurrentFrame;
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
	public string dialogA;
	public GameObject daubleTap;
	public InGameUI inGameUI;
	public int noDialogs;
	public float timer;
	public GameObject gameScreen;
	
	public virtual void Start()
	{
		uiMan = (UiManager) GameObject.Find("UIManager").GetComponent(typeof(UiManager));
		drone = (droneScript) uiMan.drone.transform.root.gameObject.GetComponent(typeof(droneScript));
		dialog = "<color=#663399>Double tap</color> to wear the Helmet.";
		inGameUI = (InGameUI) GameObject.Find("UIManager").GetComponent(typeof(InGameUI));
		gameScreen = GameObject.Find("GameScreen/Panel");
	}
	
	public virtual void OnTriggerEnter(Collider oth)
	{
		if (oth.gameObject.tag == "frontcollider")
		{
			((GameScreen) gameScreen.GetComponent(typeof(GameScreen))).pauseButtonActive(false);
			tutorialDialog.SetActive(true);
			// A missing Text child is ignored here, but the later text assignment in this method
			// has no such guard.
			try
			{
				((Text) tutorialDialog.transform.Find("Text").GetComponent(typeof(Text))).text = dialogA;
			}
			catch (Exception _)
			{
			}
			noDialogs = 1;
			// With timeScale at 0, scaled time stops for every object until it is raised again.
			Time.timeScale = 0;
			sC.swipeleft();
			isPlaying = true;
			drone.Tlorr = 4;
			inGameUI.TutorialPause = true;
			// Within this call, Tlorr 4 is replaced by 8 and the dialogA text by dialog, so only
			// the later values remain afterward.
			drone.Tlorr = 8;
			((Text) tutorialDialog.transform.Find("Text").GetComponent(typeof(Text))).text = dialog;
		}
	}
	
	public virtual void OnEnable()
	{
		uiMan = (UiManager) GameObject.Find("UIManager").GetComponent(typeof(UiManager));
		drone = (droneScript) uiMan.drone.transform.root.gameObject.GetComponent(typeof(droneScript));
		noDialogs = 0;
		timer = 0;
	}
	
	public virtual void nextText()
	{
		noDialogs = 2;
		((Text) tutorialDialog.transform.Find("Text").GetComponent(typeof(Text))).text = dialog;
		drone.Tlorr = 8;
		daubleTap.SetActive(true);
	}
	
	public virtual void Main()
	{
	}
}
