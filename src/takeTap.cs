/*
 * Runs a tutorial stop: when a collider tagged frontcollider enters this trigger, it hides the
 * pause button, shows a dialog whose text depends on this object's name, and freezes the game with
 * Time.timeScale set to 0. Start fills the dialog strings and looks up the UI objects by their
 * scene names. OnEnable refreshes the drone reference each time the trigger is activated again.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Core;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class takeTap : MonoBehaviour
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
	
	public virtual void Start()
	{
		// The UiManager and InGameUI lookups both rely on an object named exactly "UIManager".
		uiMan = (UiManager) GameObject.Find("UIManager").GetComponent(typeof(UiManager));
		drone = (droneScript) uiMan.drone.transform.root.gameObject.GetComponent(typeof(droneScript));
		dialog = "These golden objects are the 'Ark cells'.";
		dialogB = "Arks you teleport to Earth is shown there.";
		dialogC = "you can slide through small objects.";
		dialogD = "The Ammo destroys most obstacles";
		inGameUI = (InGameUI) GameObject.Find("UIManager").GetComponent(typeof(InGameUI));
		// GameObject.Find returns null for inactive objects, so this can be null if the panel is
		// hidden when Start runs.
		gameScreen = GameObject.Find("GameScreen/Panel");
	}
	
	public virtual void OnTriggerEnter(Collider oth)
	{
		if (oth.gameObject.tag == "frontcollider")
		{
			// The lookup for the pause button may fail. The dialog and the pause still go ahead.
			try
			{
				((GameScreen) gameScreen.GetComponent(typeof(GameScreen))).pauseButtonActive(false);
			}
			catch (Exception _)
			{
			}
			// The dialog text depends on the trigger object's exact name. An unrecognised name
			// shows the Ark cell text.
			if (gameObject.name == "CubeEMP")
			{
				tutorialDialog.SetActive(true);
				((Text) tutorialDialog.transform.Find("Text").GetComponent(typeof(Text))).text = dialogB;
				((Animator) coinCollection.GetComponent(typeof(Animator))).SetBool("Highlight", true);
			}
			else
				if (gameObject.name == "CubeTapToContinue")
				{
					tutorialDialog.SetActive(true);
					((Text) tutorialDialog.transform.Find("Text").GetComponent(typeof(Text))).text = dialogC;
					((GameScreen) gameScreen.GetComponent(typeof(GameScreen))).duckActionAllowed.SetActive(true);
				}
				else
				{
					tutorialDialog.SetActive(true);
					((Text) tutorialDialog.transform.Find("Text").GetComponent(typeof(Text))).text = dialog;
				}
			// Every matching trigger pauses the game, whichever dialog branch ran.
			Time.timeScale = 0;
			// Nothing in this class clears isPlaying or restores timeScale, so resuming has to
			// happen elsewhere.
			isPlaying = true;
			drone.Tlorr = 5;
			sC.swipeleft();
			inGameUI.TutorialPause = true;
		}
	}
	
	public virtual void OnEnable()
	{
		// This repeats the lookup from Start because Start runs once, while OnEnable runs on every
		// activation and, on the first one, before Start.
		uiMan = (UiManager) GameObject.Find("UIManager").GetComponent(typeof(UiManager));
		drone = (droneScript) uiMan.drone.transform.root.gameObject.GetComponent(typeof(droneScript));
	}
	
	public virtual void Main()
	{
	}
}
