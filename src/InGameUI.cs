/*
 * Drives the in-run HUD state: pausing, resuming through a countdown, restarting, spending a head
 * start and reacting to a crash. Pause freezes Time.timeScale and audio. ResumeFromPause resumes
 * game state and shows the countdown, whose CountDown.Disable later restores timeScale (unless
 * TutorialPause is set) and calls showPauseButton. pause and gamePaused are the shared flags these
 * paths set and clear. On enable it also seeds first-install PlayerPrefs and the main screen's
 * animator state. Restart and leavePauseScreen both reset the flags and run
 * uiManagerInstance.pauseretry as a coroutine on this component.
 */
using System;
using UnityEngine;

[Serializable]
public class InGameUI : MonoBehaviour
{
	public bool touched;

	public float time;

	public Camera cam1;

	public bool UiButtonClicked;

	public GameObject pauseB;

	public GameObject playB;

	public GameObject restart;

	public bool Throttle;

	public GUITexture Save;

	public droneScript scoot;

	public bool saveWin;

	public GameObject scooter;

	public GameObject ButtWav;

	/// <summary>
	/// Must be true for startRocketBoost to do anything. It is cleared by checkRocket when no head
	/// starts remain, by a boost, and by reset and Restart.
	/// </summary>
	public bool StartRocket;

	public GameObject cape;

	public GameObject RocketO;

	public GameObject ScooterO;

	public GameObject scootpart;

	public bool rockdone;

	public GameObject rocketpart;

	public bool savebool;

	public int savecounttemp;

	public UiManager uiManagerInstance;

	public GameObject group;

	/// <summary>
	/// Set on Pause and on a crash; cleared by showPauseButton, reset and Restart.
	/// </summary>
	public bool pause;

	public SoundController soundController;

	public GameObject tutorialText;

	public GameObject PauseScreen;

	public GameObject countDown;

	public droneScript scorerD;

	/// <summary>
	/// While true, CountDown.Disable leaves timeScale unchanged and showPauseButton keeps the pause
	/// button hidden; reset clears it.
	/// </summary>
	public bool TutorialPause;

	public bool gamePaused;

	public GameObject headStartButton;

	public bool autoRunTutorialFirstInstall;

	public Animator headStartAnimator;

	public roadManager roadMan;

	/// <summary>
	/// Awake runs before this object's OnEnable and Start, so soundController is set before any
	/// method here uses it.
	/// </summary>
	public virtual void Awake()
	{
		soundController = GameObject.Find("UIManager").GetComponent<SoundController>();
	}

	public virtual void Start()
	{
		UiButtonClicked = false;
		headStartAnimator = headStartButton.GetComponent<Animator>();
		// startRocketBoost needs this because it writes roadMan.speed.
		roadMan = (roadManager)GameObject.Find("RoadManager").GetComponent(typeof(roadManager));
	}

	/// <summary>
	/// Seeds first-install state when the stored "installed" value is below 3. Writing 3 near the
	/// end makes this run once. Raising installedVersion reseeds existing installs and overwrites
	/// their saved settings.
	/// </summary>
	public virtual void OnEnable()
	{
		int installedVersion = 3;
		if (PlayerPrefs.GetInt("installed") < installedVersion)
		{
			autoRunTutorialFirstInstall = false;
			// On first launch the main screen's animator state is forced to 1 and
			// numTimeMainScreen is set to 1; later launches take the else branch, which sets
			// numTimeMainScreen to 0.
			GameObject.Find("UIManager").GetComponent<UiManager>().mainScreen.GetComponent<Animator>().SetInteger("MainScreenState", 1);
			GameObject.Find("UIManager").GetComponent<UiManager>().numTimeMainScreen = 1;
			PlayerPrefs.SetInt("ProfileScreenState", 1);
			PlayerPrefs.SetInt("achievement1", 0);
			PlayerPrefs.SetInt("achievement2", 0);
			PlayerPrefs.SetInt("achievement3", 0);
			PlayerPrefs.SetInt("achievement4", 0);
			PlayerPrefs.SetInt("achievement5", 0);
			PlayerPrefs.SetInt("achievement6", 0);
			PlayerPrefs.SetInt("achievement7", 0);
			Core.Singleton<GameStateManager>.Instance.InUiTutorial = true;
			// Thirty layout strings, Config1 to Config30, are stored as plain text; SetString
			// overwrites any saved values under the same keys.
			PlayerPrefs.SetString("Config1", "CD:600/CRO:M:50/BSO:L:200/SBS:R:250/INDI:M:550/BR:R:550/POW:R:100");
			PlayerPrefs.SetString("Config2", "CD:600/CRO:L:50/CRO:L:200/BSI:R:200/CRI:M:350/SCR:R:500/BR:M:450/POW:M:400");
			PlayerPrefs.SetString("Config3", "CD:600/SSUV:R:50/CRO:L:50/CRO:M:250/CRO:R:150/BR:M:100/POT:L:450/POW:M:200");
			PlayerPrefs.SetString("Config4", "CD:600/PO:R:500/INDI:L:200/CRI:L:250/SLR:L:400/CRO:R:50/CRO:M:250/BR:M:150/POW:L:300");
			PlayerPrefs.SetString("Config5", "CD:600/CRO:M:50/CRO:M:200/INDI:L:200/CRI:R:350/SUVI:L:500/SCR:R:500/BR:R:100/BR:L:250/BR:R:400/BR:L:550/POW:R:300");
			PlayerPrefs.SetString("Config6", "CD:600/BSO:M:150/SSUV:L:150/BSI:R:500/PO:M:100/BR:L:100/BR:R:100/CRI:L:550/POW:L:300");
			PlayerPrefs.SetString("Config7", "CD:600/BSO:M:150/CRO:R:250/CRI:L:450/LR_T:L:50/SBS:R:100/BR:L:500/POW:L:250");
			PlayerPrefs.SetString("Config8", "CD:600/CRO:L:50/BSI:M:200/SUVI:M:500/CRO:R:200/BR:R:150/SIND:L:450/POW:M:300");
			PlayerPrefs.SetString("Config9", "CD:130/TS:M:20/LRR_T_G:R:70");
			PlayerPrefs.SetString("Config10", "CD:600/BSI:M:350/CRI:L:450/INDO:R:50/PO:L:100/BR:M:100/VP:R:500/POW:M:400");
			PlayerPrefs.SetString("Config11", "CD:600/SUVI:L:250/BSI:R:250/BSI:L:500/CRO:M:50/POT:R:450/INDI:M:550/POW:R:500");
			PlayerPrefs.SetString("Config12", "CD:600/CRI:L:450/BSO:M:200/SCR:L:100/CRO:R:50/LR_T_G:R:450/POW:L:200");
			PlayerPrefs.SetString("Config13", "CD:600/BSI:M:250/BSO:R:250/SUVI:L:350/CRO:R:50/BR:L:500/PO:M:500/POW:M:400");
			PlayerPrefs.SetString("Config14", "CD:600/SBS:M:50/SBS:M:350/CRI:L:250/INDI:R:400/SUVI:L:550/BR:R:500/POW:R:550");
			PlayerPrefs.SetString("Config15", "CD:600/BSI:L:200/BR:M:100/BR:R:100/BR:L:300/PO:M:300/SCR:R:250/BSI:R:450/SSUV:M:450/CRI:L:550/POW:L:250");
			PlayerPrefs.SetString("Config16", "CD:600/SBS:R:500/BR:R:350/INDI:L:400/BSI:L:200/SUVI:M:550/CRO:M:50/CRI:R:300/POW:M:400");
			PlayerPrefs.SetString("Config17", "CD:600/SBS:R:500/BSI:L:200/BSI:L:500/LRI:M:350/INDI:M:500/CRO:R:50/POW:M:150");
			PlayerPrefs.SetString("Config18", "CD:130/TS:M:20/LRR_T_G:R:70");
			PlayerPrefs.SetString("Config19", "CD:600/SLR:R:500/CRI:R:250/CRI:L:350/SUVI:M:200/VP:L:500/PO:M:400/BR:R:400/BR:L:400/POW:M:200");
			PlayerPrefs.SetString("Config20", "CD:600/CRI:R:250/CRO:L:50/LRO_T:M:150/POT:L:500/SIND:R:300/SSUV:R:350/POW:R:50");
			PlayerPrefs.SetString("Config21", "CD:600/CRI:R:200/BSI:R:300/BSO:M:100/BSO:L:150/SLR:R:500/BR:L:100/POW:M:500");
			PlayerPrefs.SetString("Config22", "CD:600/SUVI:R:200/INDI:R:400/BSO:M:250/CRI:L:350/CRI:L:550/BR:L:100/PO:M:100/POW:R:400");
			PlayerPrefs.SetString("Config23", "CD:600/CRO:R:150/CRO:M:50/LRI:L:200/POT:M:500/BR:L:100/BR:R:100/POW:M:400");
			PlayerPrefs.SetString("Config24", "CD:600/CRO:R:100/SUVI:M:200/BSI:L:500/SCR:M:250/BR:L:100/BR:R:500/PO:M:500/POW:L:200");
			PlayerPrefs.SetString("Config25", "CD:600/SUVO:R:100/CRI:M:300/BSI:M:500/CRI:L:400/BR:L:50/SCR:R:500/POW:L:500");
			PlayerPrefs.SetString("Config26", "CD:600/BSO:M:250/INDI:R:450/BSI:L:300/BR:L:400/SCR:R:100/SCR:R:200/BR:M:50/POW:L:500");
			PlayerPrefs.SetString("Config27", "CD:600/SLR:M:150/POT:M:350/POT:M:450/CRI:R:250/CRI:R:450/CRI:L:250/CRI:L:450/BR:M:100/BR:M:300/BR:M:500/PO:M:50/POW:R:50");
			PlayerPrefs.SetString("Config28", "CD:130/TS:M:20/LRR_T_G:R:70");
			PlayerPrefs.SetString("Config29", "CD:600/LRI_T:L:200/BSI:L:500/BSI:R:350/CRI:M:200/SUVI:M:350/INDI:M:500/POW:R:150");
			PlayerPrefs.SetString("Config30", "CD:600/BSO:L:250/BSI:R:200/CRO:M:50/POT:L:100/BR:R:450/PO:M:450/POW:R:300");
			PlayerPrefs.SetInt("tutorial", 1);
			PlayerPrefs.SetInt("TutorialAutoRun", 1);
			PlayerPrefs.SetInt("scoreBoardScreen", 0);
			PlayerPrefs.SetInt("installed", installedVersion);
			PlayerPrefs.SetInt("localNotif", 0);
			PlayerPrefs.SetInt("forceUpdate", 0);
			PlayerPrefs.SetString("facebookID", "Me");
			PlayerPrefs.SetString("updateVersion", "1.0");
			PlayerPrefs.SetInt("sound", 1);
			PlayerPrefs.SetInt("music", 1);
			// Float tuning values are stored here; nothing in this class reads them back.
			PlayerPrefs.SetFloat("arkCellProbabilityRamp", 0.5f);
			PlayerPrefs.SetFloat("arkCellProbabilityObstacles", 1f);
			PlayerPrefs.SetFloat("arkCellProbabilityBetweenObstacles", 1f);
			PlayerPrefs.SetInt("savecount", 1);
			PlayerPrefs.SetInt("pokefriends", 0);
			PlayerPrefs.SetInt("invite", 0);
			PlayerPrefs.SetInt("recommend", 0);
			PlayerPrefs.SetString("task4Last", "03/15/2015 18:26:44");
			PlayerPrefs.SetString("task2Last", "03/15/2015 18:26:44");
			PlayerPrefs.SetInt("currentPosition", 0);
			PlayerPrefs.SetInt("friendsBitten", 0);
			PlayerPrefs.SetInt("checkForNoFriends", 5);
			PlayerPrefs.SetInt("noofFriends", 0);
			PlayerPrefs.SetInt("volunteerCoins", 2);
			PlayerPrefs.SetInt("scoreBoardScreen", 0);
			autoRunTutorialFirstInstall = false;
		}
		else
		{
			GameObject.Find("UIManager").GetComponent<UiManager>().numTimeMainScreen = 0;
		}
	}

	public virtual void checkRocket()
	{
		// Zero or fewer head starts clears StartRocket, so a later startRocketBoost call does
		// nothing.
		if (Core.Singleton<Wallet>.Instance.HeadStartCount <= 0)
		{
			StartRocket = false;
		}
	}

	public virtual void Update()
	{
		// Runs every frame while crashed. A shield crash keeps the pause button visible; any other
		// crash hides it.
		if (scoot.isCrashed)
		{
			pause = true;
			saveWin = true;
			if (!scoot.isShieldCrashed)
			{
				pauseB.gameObject.SetActive(false);
			}
			headStartButton.SetActive(false);
		}
	}

	public virtual void booston()
	{
	}

	public virtual void startRocketBoost()
	{
		if (StartRocket)
		{
			// Cleared before the spend so a second call cannot spend again.
			StartRocket = false;
			headStartButton.SetActive(StartRocket);
			// Any exception from the wallet update is swallowed, so the boost still starts even if
			// the count was not lowered.
			try
			{
				Wallet wallet = Core.Singleton<Wallet>.Instance;
				wallet.HeadStartCount = wallet.HeadStartCount - 1;
			}
			catch (Exception)
			{
			}
			soundController.headStart();
			rockdone = true;
			// Activates SkyDrive, the powerup the horizontal obstacles check before clearing their
			// dodge flag, and sets the road speed to 4.
			Core.Singleton<PowerUpManager>.Instance[Core.Singleton<PowerUpManager>.Instance.SkyDrive].Activate();
			roadMan.speed = 4f;
			booston();
		}
	}

	public virtual void Pause()
	{
		gamePaused = true;
		soundController.onClick();
		// With timeScale at 0, Time.deltaTime is zero, which halts deltaTime-driven motion and
		// scaled WaitForSeconds. Restart, reset or CountDown.Disable set it back to 1.
		Time.timeScale = 0f;
		pauseB.gameObject.SetActive(false);
		PauseScreen.SetActive(true);
		pause = true;
		AudioListener.pause = true;
		Core.Singleton<GameStateManager>.Instance.GamePause();
	}

	public virtual void Restart()
	{
		gamePaused = false;
		time = 0f;
		Time.timeScale = 1f;
		pause = false;
		tutorialText.gameObject.SetActive(false);
		soundController.point = 0L;
		StartRocket = false;
		headStartButton.SetActive(false);
		headStartButton.active = false;
		restart.gameObject.SetActive(false);
		// The coroutine runs on this component, so deactivating this GameObject stops pauseretry
		// partway through.
		StartCoroutine_Auto(uiManagerInstance.pauseretry());
		AudioListener.pause = false;
	}

	public virtual void ResumeFromPause()
	{
		// timeScale stays 0 here; it returns to 1 in CountDown.Disable, which also shows the pause
		// button.
		Core.Singleton<GameStateManager>.Instance.GameResume();
		AudioListener.pause = false;
		PauseScreen.SetActive(false);
		countDown.SetActive(true);
	}

	public virtual void showPauseButton()
	{
		if (!TutorialPause)
		{
			pauseB.gameObject.SetActive(true);
		}
		pause = false;
		gamePaused = false;
	}

	public virtual void reset()
	{
		pause = false;
		gamePaused = false;
		time = 0f;
		Time.timeScale = 1f;
		soundController.point = 0L;
		StartRocket = false;
		headStartButton.active = false;
		headStartButton.SetActive(false);
		restart.gameObject.SetActive(false);
		tutorialText.gameObject.SetActive(false);
		AudioListener.pause = false;
		if (uiManagerInstance != null)
		{
			// The droneScript comes from the drone's root object, so scoot follows whichever drone
			// uiManagerInstance currently holds.
			scoot = (droneScript)uiManagerInstance.drone.transform.root.GetComponent(typeof(droneScript));
		}
		TutorialPause = false;
	}

	public virtual void leavePauseScreen()
	{
		// Unity's bool conversion is false for null or destroyed objects, so nothing happens
		// without a live UiManager.
		if ((bool)uiManagerInstance)
		{
			// GameEnd is reported before the local reset; Restart does not call it.
			Core.Singleton<GameStateManager>.Instance.GameEnd();
			reset();
			TutorialPause = false;
			StartCoroutine_Auto(uiManagerInstance.pauseretry());
		}
	}

	public virtual void Main()
	{
	}
}
