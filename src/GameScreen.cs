/*
 * Drives the in-game HUD. Each frame it projects the scooter mesh into canvas coordinates and
 * refreshes the distance, run coin and helmet texts. On enable it hides the tutorial dialogs and
 * subscribes to mission events so completions show a popup. Its other methods are button handlers
 * for the tutorial and helmet flow. Several of them resume play by restoring Time.timeScale and
 * calling into droneScript.
 */
using System;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using Core;
using Core.Missions;
using GameAnalyticsSDK;
using UnityEngine;
using UnityEngine.UI;
using UnityScript.Lang;

[System.Serializable]
public class GameScreen : MonoBehaviour
{
	public RectTransform UI_Element;

	public GameObject WorldObject;

	public RectTransform CanvasRect;

	public Vector2 WorldObject_ScreenPosition;

	public Vector2 ViewportPosition;

	public UiManager UiMan;

	public List<GameObject> arkPool;

	public GameObject Skipintro;

	public GameObject tutorialDialogImage;

	public GameObject powerUpsDialogImage1;

	public GameObject powerUpsDialogImage2;

	public GameObject directions;

	public GameObject saveme;

	public GameObject pauseButton;

	public GameObject helmetBuyPopUp;

	public Text gameScreenDist;

	public Text gameScreenCoin;

	public InGameUI inGameUI;

	public UiManager uiManager;

	public GameObject tutorialDialog;

	public GameObject jumpActionAllowed;

	public GameObject duckActionAllowed;

	public GameObject tutorial_Profile_Screen;

	public GameObject tutorial_ProfileScreen_Camera;

	public GameObject tutorial_ProfileScreen_Character;

	public GameObject gameScreen_CoinCount;

	public GameObject gameScreen_Distance;

	public GameObject tutorialScreen_CoinCount;

	public GameObject tutorialScreen_HeartCount;

	public GameObject helmetCount;

	public GameObject gameScreen_helmetCount;

	public GameObject helmetSelectionModel;

	public GameObject friendsImage;

	public GameObject missionStatus;

	public GameObject taskCompletionPopUp;

	public Text taskDescription;

	public GameObject[] selDrone;

	public GameObject[] selScooter;

	public GameObject[] selHelmet;

	public GameObject HelmetTab;

	public GameScreen()
	{
		// The ark list is created in the constructor so it exists before Unity serialization or
		// Start runs.
		arkPool = new List<GameObject>();
	}

	/// <summary>
	/// Start caches the canvas, the HUD texts and the UIManager components that Update and the
	/// button handlers use.
	/// </summary>
	public virtual void Start()
	{
		CanvasRect = (RectTransform)transform.parent.GetComponent(typeof(RectTransform));
		UiMan = (UiManager)GameObject.Find("UIManager").GetComponent(typeof(UiManager));
		gameScreenDist = (Text)transform.Find("Distance/Text").GetComponent(typeof(Text));
		gameScreenCoin = (Text)transform.Find("CoinCount/Text").GetComponent(typeof(Text));
		inGameUI = GameObject.Find("UIManager").GetComponent<InGameUI>();
		uiManager = GameObject.Find("UIManager").GetComponent<UiManager>();
	}

	public virtual void Update()
	{
		ViewportPosition = Camera.main.WorldToViewportPoint(WorldObject.transform.position);
		// Viewport coordinates run from 0 to 1 and are scaled by the canvas size, then shifted by
		// a full canvas size. For example, a viewport x of 0.5 on a 1080-wide canvas gives 540 -
		// 1080 = -540.
		WorldObject_ScreenPosition = new Vector2(ViewportPosition.x * CanvasRect.sizeDelta.x - CanvasRect.sizeDelta.x * 1f, ViewportPosition.y * CanvasRect.sizeDelta.y - CanvasRect.sizeDelta.y * 1f);
		// The distance shown is droneScript's dist parsed to an integer and multiplied by ten.
		gameScreenDist.text = (UnityBuiltins.parseInt(UiMan.droneScriptInstance.dist) * 10).ToString();
		// This shows the coins collected in the current run, not the wallet total.
		gameScreenCoin.text = Singleton<Metrics>.Instance.OneTimeCoinsCollected.ToString();
		((Text)helmetCount.GetComponent(typeof(Text))).text = RuntimeServices.op_Addition("X ", Singleton<Wallet>.Instance.HelmetCount.ToString());
	}

	public virtual void OnEnable()
	{
		UiMan = (UiManager)GameObject.Find("UIManager").GetComponent(typeof(UiManager));
		WorldObject = UiMan.drone.transform.Find("Scooter_Mesh").gameObject;
		powerUpsDialogImage1.SetActive(false);
		powerUpsDialogImage2.SetActive(false);
		Skipintro.SetActive(false);
		directions.SetActive(false);
		tutorialDialogImage.SetActive(false);
		// A tutorial pref of 0 is the value SkipTutorial writes. In that case the helmet counter
		// is shown; otherwise it stays hidden.
		if (PlayerPrefs.GetInt("tutorial") == 0)
		{
			gameScreen_helmetCount.SetActive(true);
		}
		else
		{
			gameScreen_helmetCount.SetActive(false);
		}
		// Added on every enable and removed in OnDisable, so the notices come only while the HUD
		// shows.
		MissionManager.Instance.OnTaskComplete += HandleOnTaskComplete;
		MissionManager.Instance.OnMissionComplete += HandleOnMissionComplete;
	}

	public virtual void OnDisable()
	{
		MissionManager.Instance.OnTaskComplete -= HandleOnTaskComplete;
		MissionManager.Instance.OnMissionComplete -= HandleOnMissionComplete;
	}

	/// <summary>
	/// The handlers only fill and show the shared popup; hiding it is left to the popup itself.
	/// </summary>
	public virtual void HandleOnTaskComplete(Task task)
	{
		taskCompletionPopUp.SetActive(true);
		taskDescription.text = task.Description;
	}

	public virtual void HandleOnMissionComplete(Mission mission)
	{
		taskCompletionPopUp.SetActive(true);
		// Mission ids are zero-based, so id 0 is shown as "Quest 1".
		taskDescription.text = RuntimeServices.op_Addition("Quest ", (mission.id + 1).ToString());
	}

	/// <summary>
	/// Marks the tutorial as done, closes its dialogs, restores normal time and resumes the run
	/// with the shield power-up turned off.
	/// </summary>
	public virtual void SkipTutorial()
	{
		bool crashed = true;
		((Animator)UiMan.chasingCop.GetComponent(typeof(Animator))).SetBool("saveme", true);
		PlayerPrefs.SetInt("tutorial", 0);
		Skipintro.SetActive(false);
		Time.timeScale = 1f;
		tutorialDialogImage.SetActive(false);
		powerUpsDialogImage1.SetActive(false);
		powerUpsDialogImage2.SetActive(false);
		directions.SetActive(false);
		// The resumed flag is set only when the drone has crashed and the save-me panel is not
		// showing, before the resume coroutine starts.
		if (((droneScript)UiMan.drone.transform.root.gameObject.GetComponent(typeof(droneScript))).isCrashed == crashed && !saveme.activeInHierarchy)
		{
			UiMan.resumed = true;
		}
		StartCoroutine_Auto(UiMan.resume(true));
		Singleton<PowerUpManager>.Instance[Singleton<PowerUpManager>.Instance.Shield].Deactivate();
	}

	public virtual void pauseButtonActive(bool active)
	{
		pauseButton.SetActive(active);
	}

	/// <summary>
	/// Play is resumed only when time is paused (timeScale not 1). In that case 15 coins are taken
	/// from the run count, the collision hit flag is cleared and the tutorial end sequence starts.
	/// </summary>
	public virtual void CloseHelmetPopUp()
	{
		helmetBuyPopUp.SetActive(false);
		if (Time.timeScale != 1)
		{
			Time.timeScale = 1f;
			inGameUI.TutorialPause = false;
			pauseButtonActive(true);
			Singleton<Metrics>.Instance.OneTimeCoinsCollected = Singleton<Metrics>.Instance.OneTimeCoinsCollected - 15;
			uiManager.droneScriptInstance.colf.hit = false;
			uiManager.droneScriptInstance.setofftutorialEnd();
		}
	}

	public virtual void CloseJumpAndDuckPopUp()
	{
		jumpActionAllowed.SetActive(false);
		duckActionAllowed.SetActive(false);
	}

	/// <summary>
	/// Switches to the helmet tab of the profile screen, hides the HUD and stops input tracking;
	/// HideTutorialProfileScreen reverses this.
	/// </summary>
	public virtual void ShowTutorialProfileScreen()
	{
		tutorial_Profile_Screen.SetActive(true);
		tutorial_ProfileScreen_Camera.SetActive(true);
		gameScreen_CoinCount.SetActive(false);
		gameScreen_Distance.SetActive(false);
		gameScreen_helmetCount.SetActive(false);
		pauseButton.SetActive(false);
		UiMan.characterTab.SetActive(false);
		UiMan.vehicleTab.SetActive(false);
		UiMan.helmetTab.SetActive(true);
		UiMan.droneScriptInstance.trackInput = false;
		UiMan.characterPanel.SetActive(false);
		UiMan.vehiclePanel.SetActive(false);
		UiMan.helmetPanel.SetActive(true);
		UiMan.helmetSelectedModel.SetActive(true);
		((HelmetScreen)HelmetTab.GetComponent(typeof(HelmetScreen))).OnHelmetFocus(Singleton<HelmetManager>.Instance.SelectedHelmet.ID);
		// The selected character and vehicle IDs are used as indexes into the selDrone and
		// selScooter arrays, so each ID must be within its array.
		selDrone[Singleton<CharacterManager>.Instance.SelectedCharacter.ID].SetActive(false);
		selScooter[Singleton<VehicleManager>.Instance.SelectedVehicle.ID].SetActive(false);
		friendsImage.SetActive(false);
	}

	public virtual void HideTutorialProfileScreen()
	{
		tutorial_Profile_Screen.SetActive(false);
		tutorial_ProfileScreen_Camera.SetActive(false);
		UiMan.selDrone[Singleton<CharacterManager>.Instance.SelectedCharacter.ID].SetActive(false);
		// The scooter index comes from the "Scooter" pref rather than the vehicle manager.
		UiMan.selScooter[PlayerPrefs.GetInt("Scooter")].SetActive(false);
		UiMan.selHelmet[Singleton<CharacterManager>.Instance.SelectedCharacter.ID].SetActive(false);
		UiMan.helmetSelectedModel.SetActive(false);
		gameScreen_CoinCount.SetActive(true);
		gameScreen_Distance.SetActive(true);
		gameScreen_helmetCount.SetActive(true);
		pauseButton.SetActive(true);
		try
		{
			// Charges 300 coins for one helmet. An exception from either wallet assignment is
			// ignored and the method carries on.
			Singleton<Wallet>.Instance.CoinCount = Singleton<Wallet>.Instance.CoinCount - 300;
			Singleton<Wallet>.Instance.HelmetCount = Singleton<Wallet>.Instance.HelmetCount + 1;
		}
		catch (Exception)
		{
		}
		UiMan.droneScriptInstance.trackInput = true;
		friendsImage.SetActive(true);
		// This follows the same resume steps as CloseHelmetPopUp but takes no coins from the run
		// count.
		if (Time.timeScale != 1)
		{
			Time.timeScale = 1f;
			inGameUI.TutorialPause = false;
			pauseButtonActive(true);
			uiManager.droneScriptInstance.colf.hit = false;
			uiManager.droneScriptInstance.setofftutorialEnd();
		}
	}

	public virtual void OnAdIconClicked()
	{
		Singleton<AdPolicyManager>.Instance.ShowSaveMeAd();
	}
}
