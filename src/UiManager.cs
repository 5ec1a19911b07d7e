/*
 * Runs the menu and run flow as one Unity component. It switches menu panels, starts a run, turns
 * a crash into the scoreboard, high-score or mission popups, handles the paid or ad-based revive,
 * and either restarts or returns to the main menu. Most methods share a set of boolean screen
 * flags (homemenu, scoreBoard, coinbutt and others) and the score fields finalto and totalscore,
 * which Update reads each frame to animate counters and route the Escape key. Play and showScreen
 * act only once canStartGame is true and no other button transition holds uiButtonClicked.
 * Teardown coroutines such as destroyall spread pool clearing over several frames and run
 * alongside the coroutines that start them.
 */
using UnityEngine;
using System.Collections;
using GameAnalyticsSDK;
using UnityEngine.UI;
using System;
using Core;
using Core.Missions;

[System.Serializable]
public class UiManager : MonoBehaviour
    {
		/// <summary>
		/// Play sets the start time, and scoreboard and directRestart set the end time.
		/// analyticsRunLength holds the difference, which is added to the stored run time and sent
		/// to analytics.
		/// </summary>
		DateTime analyticsRunStartTime;
		DateTime analyticsRunEndTime;
		TimeSpan analyticsRunLength;

		public GameObject camSkyBox;

		public GameObject pause;
		public GameObject buycoinsMenu;

		public GUITexture blackScreen;
		public GUITexture doyou;
		public GUITexture doquit;

		public GameObject shootfx;
		public GameObject promotionPopUp;
		public GameObject missionCompletePopUp;

		public Text completedMission;
		public Text nextMission;
		public Text multiplier;
						
		public GameObject mainScreenHighScore;
		public GameObject highScoreText;
		public GameObject chasingCop;
		public GameObject drone;
		public GameObject drone1;
		public GameObject drone2;
		public GameObject drone3;
		public GameObject drone4;
		public GameObject drone5;
		public GameObject humanCharacter;
		public GameObject humanCharacter_01;
		public GameObject humanCharacter_02;
		public GameObject humanCharacter_03;
		public GameObject humanCharacter_04;
		public GameObject humanCharacter_05;

		public GameObject helmetObject;
		public GameObject helmet01;
		public GameObject helmet02;
		public GameObject helmet03;

		public GameObject cam;
		public mainRoadScript mainroad;
		public GameObject first;
		
		public GameObject firstT;
		public GameObject tutorialTwo;
		public GameObject tutorialThree;
		public GameObject tutorialFour;
		public GameObject tutorialFive;
		public GameObject tutorialSix;
		public GameObject tutorialSeven;
		public GameObject tutorialEight;
		public GameObject tutorialNine;
		public GameObject dummydrone;
		public GameObject dummydrone2;
		public GameObject dummydrone3;
		public GameObject dummydrone4;
		public GameObject dummydrone5;

		public GameObject mainScreen;
		public GameObject profileScreen;
		public GameObject profileSelectionCamera;
		public GameObject gameScreen;
		public GameObject storeScreen;
		public GameObject questScreen;
		public GameObject notEnoughResourcesScreen;
		public GameObject gameScreenPanel;
		public GameObject scoreboardScreen;
		public GameObject scoreBoardCamera;
		public GameObject detailedScoreInfo;
		public GameObject scoreboardPanel;
		public GameObject scoreboardPanelText;
		public GameObject coinInfo;
		public GameObject healthInfo;

		public GameObject SettingsScreen;
		public GameObject quickBuyScreen;
		public GameObject honorsScreen;
		public GameObject socialScreen;
		public GameObject contestScreen;
		public GameObject missionScreen;
		public GameObject genericAlertScreen;
		public GameObject comingSoonScreen;
		public GameObject quitScreen;
		public GameObject mysteryBoxPopupScreen;

		public GameObject upgradeScreen;
		public GameObject facebookObject;

		public GameObject Enemy;
		
		public GameObject droneMesh;
		public GameObject shield;
		public GameObject colF;
		public GameObject colL;
		public GameObject colR;
		public GameObject saveme;
		public GameObject empButton;
		public GameObject buyButton;
		public GameObject highScoreScreen;
		/// <summary>
		/// Indexed by the selected character ID in showHighScoreScreen, so it needs one sprite per
		/// character ID. playerIconPos is indexed the same way.
		/// </summary>
		public Sprite[] characterIconList;
		public GameObject playerIcon;
		public Vector3[] playerIconPos;
		public GameObject popUpBook;

		public GameObject Tutorial;
		public GameObject NotEnoughCoins;
		public Colliders_script colliders;
		/// <summary>
		/// resume copies these onto the drone script's strap and dist, so a revived run continues
		/// from these values.
		/// </summary>
		public int savemeStrap;
		public int savemeDist;
		/// <summary>
		/// Held as object and compared with object.Equals against boxed ints, so only a boxed int
		/// of the same value matches. Null matches nothing and leaves the cycles in playGame and
		/// playgameButton untouched.
		/// </summary>
		public object numTimeMainScreen;
		public object numTimeProfileScreen;
		public GameObject obsContainerManager;
		/// <summary>
		/// Set true when a screen is shown or a run ends. handleProfileScroll reads touches only
		/// while it is true.
		/// </summary>
		bool black;
		bool showFacebookFriends;
		bool scoreBoard;

		/// <summary>
		/// Script on the selected vehicle's root. getPlayerScooterSelection reassigns it whenever
		/// the vehicle changes, and CalculateScore and the scoreboard counters read its dist.
		/// </summary>
		public droneScript droneScriptInstance;

		/// <summary>
		/// Displayed score that Update eases toward finalto on the scoreboard and high-score
		/// panels. It is set to 0 when a run starts and when the scoreboard coroutine finishes its
		/// reset.
		/// </summary>
		public ulong totalscore;
		int xposC;

		public GUISkin skin;
		public GUISkin gSkin;

		public bool retryB=false;
		public bool begin = true;
		public bool pobutt;
		public bool pomenu;
		public bool homeB;
		bool profilebutt;
		bool coinbutt;
		bool socialbutt;
		bool honorsbutt;
		bool highScorebutt;

		public bool blackscreenplayed = false;

		public bool scortoupgrade=false;
		public bool upgradeplayed = true;

		bool doyouscore;
		bool doyoumenu;
		bool doyouquit;
		public bool settingOn;

		/// <summary>
		/// Best score shown to the player. It takes the run score when that becomes a new high
		/// score, and otherwise the stored high score.
		/// </summary>
		public ulong scoreFinal;

		private float originalWidth = 750.0f;  // define here the original resolution
		private float originalHeight = 1334.0f; // you used to create the GUI contents
		private Vector3 scale;

		bool homemenu=true;

		public InGameUI uiControl;
		private roadManager roadManagerInstance;
		public obstacleManager poolMag;
		public poolcoins poolcoin;
		public collision collscript;

		public SoundController soundController;

		public float time;
		public ulong coins;
		/// <summary>
		/// finalto is the run score. It is refreshed every frame while the game screen is up and
		/// recomputed when the run ends.
		/// </summary>
		public ulong finalto;

		private float swipeDirectionx ;
		private float swipeDirectionxB;
		private Vector3 startPos ;
		private Vector3 startPosB ;
		public float dis;

		private float marginSpringiness;
		
		private float touchSpeed;
		private float coastSpeed;
		private float scrollMargin;
		
		//Current state--do not modify
		public float scrollVector = 0;	//scroll speed and direction, don't change it
		private float scrollMin; //do not change it, this is calculated at at the start of the game
		private float scrollMax; //do not change it, this is calculated at at the start of the game
		private float resistance;	//do not change it, this is calculated as required
		private float marginPressure = 0; //do not change it, this is calculated as required
		
		private float deltaY;
		private float startTime ;
		/// <summary>
		/// hazSkrollin enables margin resistance in handleProfileScroll. izSkrollin is true while a
		/// finger is dragging and switches coasting off.
		/// </summary>
		private bool hazSkrollin=false;
		private bool izSkrollin=false;
		
		private float scrollMinButtons;
		private float scrollMaxButtons;
		private Rect createdWindow;
		private Rect windowRect ;
		private string windowStyle;
		public Rect buttonsWindowRect ;
		
		//gameState vars
		public bool isHighScoreScreenActive = false;
		public bool isCharacterSelectionActive = false;
		public bool isVehicleSelectionActive = false;
		public bool isHelmetSelectionActive = false;
		


		public Animator anim;
		
		public GameObject[] selDrone;
		public GameObject[] selScooter;
		public GameObject[] selHelmet;
		public GameObject[] crashCharacters;
		public GameObject[] selHelmetBlue;
		public GameObject[] selHelmetBrown;
		public GameObject[] selHelmetWhite;
		
		public GameObject selCamera;
		
		public GameObject Selectionstrap;
		public GameObject SelectionstrapScooter;
		public GameObject SelectionstrapHelmet;

		//CHARACTER SELECTION
		public GameObject sel1;
		public GameObject sel2;
		public GameObject sel3;
		public GameObject sel4;
		public GameObject sel5;
		public GameObject characterTab;
		public GameObject vehicleTab;
		public GameObject helmetTab;
		public GameObject characterPanel;
		public GameObject vehiclePanel;
		public GameObject helmetPanel;
		public GameObject characterSelectedModel;
		public GameObject vehicleSelectedModel;
		public GameObject helmetSelectedModel;

		public RaycastHit hit ;
		public Camera camS;
		
		public GameObject blobshadow;
		public GameObject altdestination;
		public GameObject line1;
		public GameObject line2;
		public GameObject enemydrones;
		
		public GameObject coincount;
		public int emprequired=0;
		
		public GameObject training;
		
		/// <summary>
		/// Seconds since the scoreboard or high-score count-up began. Once it passes 2, Update sets
		/// the counter to finalto directly. Every path that ends or resets a run sets it back to 0.
		/// </summary>
		public float lerpTimeFinalScore = 0;
		
		//Character name for selected drone in character Selection screen
		public GameObject droneNameObj;
		public GameObject characterLabelPos;
		public GameObject vehicleLabelPos;
		public GameObject helmetLabelPos;
	
		public GameObject descriptionObj;

		/// <summary>
		/// getPlayerCharacterSelection overwrites the character ID on every selection, and
		/// getPlayerScooterSelection overwrites the vehicle ID.
		/// </summary>
		public int currentFocusDrone=0;
		public int currentFocusScooter=0;
		public int currentFocusHelmet = 4;

		public GameObject[] selectedrings;

		public GameObject menuButton;

		public int shieldCount;
		public int shieldTotalTount;
		public int headStartCount;
		int shieldUpg;
		int headStartUpg;
		int ammoUpg;
		int magnetUpg;
		int skyDriveUpg;
		int twoXMultiplierUpg;
		/// <summary>
		/// Interpolation factor for the radial fill in handleUpgradePercentDisplay. upgradePower
		/// sets it to 0, which leaves the fill where it is until the factor is raised.
		/// </summary>
		public float upgradeButtonpressed=0f;


		public GameObject droneSelectionCanvas;
		public GameObject wreath;
		public GameObject HighScoreParticle;
		public GameObject screenWipeParticle;
		public GameObject pauseScreen;
		
		public string[] descFull;

		public InGameFriendImage inGame;

		//GAME PANELS
		string SCREEN_GAME="game";
		/// <summary>
		/// Together with SCREEN_GAME, these keys are compared in showScreen, where each key decides
		/// which panels and flags that call turns on.
		/// </summary>
		string SCREEN_MAIN="main";
		string SCREEN_HONORS="honors";
		string SCREEN_SOCIAL="social";
		string SCREEN_STORE="store";
		string SCREEN_GARAGE="garage";
		string SCREEN_PROFILE="profile";
		string SCREEN_MISSION="mission";
		string SCREEN_QUICK_BUY="quickbuy";
		string SCREEN_SCOREBOARD="scoreboard";

		//INDEXES FOR VEHICLES
		int MAX_DRONE_COUNT=-1;
		/// <summary>
		/// These bounds and MAX_DRONE_COUNT stay -1 until Start assigns 5, 5 and 3, so the loops
		/// bounded by them do nothing before then.
		/// </summary>
		int MAX_SCOOTER_COUNT=-1;
		int MAX_HELMET_COUNT = -1;

		/// <summary>
		/// Vehicle IDs. The SCOOTER_ set below holds the values that getPlayerScooterSelection
		/// compares against the selected vehicle.
		/// </summary>
		int DRONE_BING=0;
		int DRONE_BANDIT = 1;
		int DRONE_MINOTAUR = 2;
		int DRONE_HIMALAYAN_DRAGON = 3;
		int DRONE_STAR_LIGHT = 4;

		int SCOOTER_BING=0;
		int SCOOTER_BANDIT = 1;
		int SCOOTER_MINOTAUR = 2;
		int SCOOTER_HIMALAYAN_DRAGON = 3;
		int SCOOTER_STAR_LIGHT = 4;

		int HELMET_BROWN = 0;
		int HELMET_BLUE= 1;
		int HELMET_WHITE = 2;

		//character Indexes
		int MAX_CHARACTER_COUNT=-1;
		/// <summary>
		/// Character IDs that getPlayerCharacterSelection matches, in this order, to
		/// humanCharacter_01 through humanCharacter_05.
		/// </summary>
		int TEEN_GIRL=0;
		int TEEN_BOY=1;
		int SARDAR=2;
		int MARATHI_GIRL=3;
		int TEEN_BOY_CRICKET=4;

		//GameState marks
		bool uiButtonClicked = false;
		/// <summary>
		/// uiButtonClicked blocks overlapping transitions while showScreen or showSettingsScreen
		/// waits. canStartGame turns true in Update once startTimeDelay reaches 2 seconds.
		/// </summary>
		bool canStartGame=false;
		float startTimeDelay=0f;

		private bool tutorialAutoRun=false;
		
		//RoundedClockData
		String scoreX = "X ";
		String distStr = "DISTANCE ";
		
		public string[] fxTypeName = new string[]{"Vulcan", "Seeker", "Plasmagun", "Plasma beam", "Heavy plasma beam", "Lightning gun"};

		// counter
		public GameObject countDown;
		public GameObject dummyRoadTutorial;
		public GameObject whiteFade;

		public Texture[] workerDroneTextureList;
		public Material workerDroneMaterial;

		public bool resumed = false;

		/// <summary>
		/// True for the 0.5 s that pauseretry waits. restartButton ignores presses during that
		/// window.
		/// </summary>
		public bool allThreeDElementsReset = false;

		/// <summary>
		/// Used by checkTimeElapsed. difference is the span from the stored date to now.
		/// </summary>
		private DateTime currentDate;
		private DateTime oldDate;
		private TimeSpan difference;
		public float timeElapsed = 1;

		public GameObject helmetCountText;
		public GameObject notEnoughResourcesText;
		public GameObject coinDisplay;
		public GameObject distanceDisplay;
		public GameObject helmetDisplay;
		public GameObject forcedUpdateScreen;
		public GameObject TeenGirlHair;
		public bool skipScoreboardScreen = false;

        public GameObject adIcon;
        public GameObject bgNoAds;
        public GameObject bgAds;
		/// <summary>
		/// Relative paths. setArkCellAndEMPValue puts a screen path and a slash in front of each.
		/// </summary>
		public string empTextPath = "EMP/empCount";
		public string arkCellTextPath = "ARKCells/arkCellCount";
		
		/// <summary>
		/// Fails at load when forcedUpdateScreen is not assigned, because scoreboard activates it
		/// without a check. The SoundController is looked up on the scene object named UIManager.
		/// </summary>
		public virtual void Awake(){ 
			if (null == forcedUpdateScreen) throw new System.NullReferenceException("forcedUpdateScreen"); 
			hazSkrollin = false;
			soundController = GameObject.Find("UIManager").GetComponent<SoundController>();
		}
		
		/// <summary>
		/// Unity runs this after Awake and OnEnable, so colliders and blobshadow are already
		/// resolved. It sets the selection bounds, copies the button scroll limits into the live
		/// scroll state, loads the stored high score and resets the in-game UI. The vehicle is
		/// chosen before the character because getPlayerCharacterSelection mounts the rider under
		/// the droneScriptInstance that getPlayerScooterSelection assigns.
		/// </summary>
		public virtual void Start(){
			roadManagerInstance= (roadManager)GameObject.Find("RoadManager").GetComponent(typeof(roadManager));
			MAX_DRONE_COUNT = 5;
			// The character bound comes from the number of children under Selection_Characters
			// rather than from a fixed value.
			MAX_CHARACTER_COUNT = GameObject.Find ("Selection_Characters").transform.childCount;
			MAX_SCOOTER_COUNT = 5;
			MAX_HELMET_COUNT = 3;
			
			// InGameUI lives on this same object. Its reset clears the in-game UI before the first
			// run.
			uiControl= (InGameUI)gameObject.GetComponent(typeof(InGameUI));
			
			emprequired=0;
			hazSkrollin=true;
			
			windowRect = buttonsWindowRect;
			scrollMin = scrollMinButtons;
			scrollMax = scrollMaxButtons;
			// Starting at scrollMax puts the list exactly at its upper limit, where
			// handleProfileScroll still computes a resistance of 1 and no margin pressure.
			scrollVector = scrollMaxButtons;
			gSkin.GetStyle("Title").fontSize = 23;
			gSkin.GetStyle("Title").wordWrap = true;
			
			// scoreFinal starts from the stored high score until a run changes it.
			scoreFinal = Metrics.Instance.HighScore;

			//Reset the environment before playing
			uiControl.reset();

			getPlayerScooterSelection();
			getPlayerCharacterSelection();

			// Resolved by path. The teardown coroutines take its ObstacleContainerManager
			// component to clear the obstacle containers.
			obsContainerManager = GameObject.Find("Managers/ObstacleContainerManager");

			((enemyDrones)chasingCop.GetComponentInParent(typeof(enemyDrones))).Reset();
			skipScoreboardScreen = false;
		}
		
		/// <summary>
		/// Unity calls this on every enable, and on the first enable it runs before Start.
		/// colliders must be found before getPlayerScooterSelection because that method calls
		/// colliders.reset. The save-me ad handler is added here and removed in OnDisable, so one
		/// subscription exists per enable cycle.
		/// </summary>
		public virtual void OnEnable(){
			emprequired=0;
			blobshadow = GameObject.Find("BlobShadowProjector");
			colliders= (Colliders_script)GameObject.Find("Collider_Objects").GetComponent(typeof(Colliders_script));
			shootfxonoff();
			
			getPlayerScooterSelection();
			getPlayerCharacterSelection();
			Core.Singleton<AdPolicyManager>.Instance.OnSaveMeAdFinished += HandleOnSaveMeAdFinished;
		}

		public virtual void OnDisable()
		{
		     // Unregister from SaveMeAd completed event
		     Core.Singleton<AdPolicyManager>.Instance.OnSaveMeAdFinished -= HandleOnSaveMeAdFinished;
		}
		
		/// <summary>
		/// Called when the save-me ad finishes. It revives the run through the same resume path as
		/// OnReviveClicked, including the heart charge.
		/// </summary>
		public virtual void HandleOnSaveMeAdFinished()
		{
		   StartCoroutine(resume(false));
		}
		
		/// <summary>
		/// Ten points per whole unit of distance plus coins times the mission coin multiplier. The
		/// int cast applies to dist before the multiplication. Example: dist 123.7 gives 123 × 10 =
		/// 1230, and 40 coins at multiplier 3 add 120, for a score of 1350.
		/// </summary>
		public virtual ulong CalculateScore()
		{
			return (ulong)((int)droneScriptInstance.dist*10 + Metrics.Instance.OneTimeCoinsCollected * MissionManager.Instance.CoinMultiplier);
		}
		
		public virtual void shootfxonoff(){
		}
		
		/// <summary>
		/// Shows the description popup for the active drone selection model. If several models are
		/// active, the last one's text wins. If none is active, the text is left unchanged.
		/// </summary>
		public virtual void bookOpen(){
			popUpBook.SetActive(true);
			
			for(int i = 0; i < MAX_DRONE_COUNT; ++i)
			{
				if(selDrone[i].activeInHierarchy)
					((Text)popUpBook.transform.Find ("Scroll/Image/Text").GetComponent(typeof(Text))).text = descFull[i].ToUpper();
			}
		}
		
		public virtual void bookClose(){
			popUpBook.SetActive(false);
		}
		
		/// <summary>
		/// Per-frame driver. While a run is in progress it refreshes the live score and lets Escape
		/// pause. Otherwise it animates the scoreboard and high-score counters, routes Escape on
		/// menu screens, and opens the start gate two seconds after the menu appears.
		/// </summary>
		public virtual void Update(){

			if(Core.Singleton<GameStateManager>.Instance.IsRunning){
				if(gameScreen.gameObject.activeInHierarchy)
				{
					// Recomputed every frame so that the in-game score display matches the value
					// calculated at game over.
					finalto = CalculateScore();
					inGame.myScore = (int)finalto;
					
					// Escape pauses a running game only when the pause screen is not already open,
					// with the countdown hidden, as when the app goes to the background.
					if(!pauseScreen.gameObject.activeInHierarchy && Input.GetKeyDown(KeyCode.Escape))
					{
						// Same pause path as OnApplicationPause: the in-game UI pauses and the
						// countdown is hidden. The pause-screen check stops a second Escape from
						// pausing again.
						uiControl.Pause();
						countDown.SetActive(false);
					}
				}	
			}else{

				//Handle Score Board
				if(Core.Singleton<GameStateManager>.Instance.IsGameOver && scoreBoard && !highScorebutt && scoreboardScreen.activeInHierarchy){
					//Set score
					((TextMesh)scoreboardPanelText.GetComponent(typeof(TextMesh))).text = totalscore.ToString();
					((Text)detailedScoreInfo.transform.Find("CoinCount").GetComponent(typeof(Text))).text = Metrics.Instance.OneTimeCoinsCollected.ToString();
					((Text)detailedScoreInfo.transform.Find("TotalScore").GetComponent(typeof(Text))).text = totalscore.ToString();
					((Text)coinInfo.transform.Find ("Text").GetComponent(typeof(Text))).text = Metrics.Instance.OneTimeCoinsCollected.ToString();
					((Text)detailedScoreInfo.transform.Find("Distance/Text").GetComponent(typeof(Text))).text = ((int)droneScriptInstance.dist*10).ToString();
					((Text)detailedScoreInfo.transform.Find("CoinCount/Text").GetComponent(typeof(Text))).text = "Coins".ToString();
					((Text)detailedScoreInfo.transform.Find("BonusMultiplier/BonusText").GetComponent(typeof(Text))).text = "Bonus X "+MissionManager.Instance.CoinMultiplier.ToString();
					((Text)detailedScoreInfo.transform.Find("BonusMultiplier/ResultScore").GetComponent(typeof(Text))).text =(Metrics.Instance.OneTimeCoinsCollected * MissionManager.Instance.CoinMultiplier).ToString();
					// Eases the counter from the distance value up to finalto over two seconds,
					// with t = lerpTimeFinalScore / 2. Example: dist 100 and finalto 1350 give 725
					// after one second. Once the timer reaches 2, the counter is set to finalto
					// directly.
					totalscore = (ulong)Mathf.Lerp(droneScriptInstance.dist, (long)finalto, lerpTimeFinalScore/2);
					if(lerpTimeFinalScore < 2 ) lerpTimeFinalScore += Time.deltaTime;
					else totalscore = finalto;

				}
				
				// Same two-second count-up as the scoreboard, shown on the high-score panel. Both
				// blocks share lerpTimeFinalScore.
				if(highScorebutt && highScoreScreen.activeInHierarchy)
				{
					((Text)highScoreScreen.transform.Find("Panel/scoreText").GetComponent(typeof(Text))).text = totalscore.ToString();
					totalscore = (ulong)Mathf.Lerp(droneScriptInstance.dist, (long)finalto, lerpTimeFinalScore/2);
					if(lerpTimeFinalScore < 2 ) lerpTimeFinalScore += Time.deltaTime;
					else totalscore = finalto;
				}

				// Update High score
				if(homemenu && mainScreen.gameObject.activeInHierarchy){
					((TextMesh)highScoreText.GetComponent(typeof(TextMesh))).text = Metrics.Instance.HighScore.ToString();
					// On the main menu, Escape opens the quit dialog through SendMessage rather
					// than closing the app directly.
					if(Input.GetKeyDown(KeyCode.Escape)){
						quitScreen.SetActive(true);
						quitScreen.SendMessage("showDialog");
					}
				}

				// Only the first open screen in this chain handles Escape. The resources alert
				// just closes, while the profile, quest, upgrade and store screens return to the
				// main menu through playgameButton.
				if(notEnoughResourcesScreen.gameObject.activeInHierarchy)
				{
					if(Input.GetKeyDown(KeyCode.Escape))
					{
						notEnoughResourcesScreen.SetActive(false);
					}
				}else if(profileScreen.gameObject.activeInHierarchy)
				{
					if(Input.GetKeyDown(KeyCode.Escape))
					{
						playgameButton();
					}
				} else if(questScreen.gameObject.activeInHierarchy)
				{
					if(Input.GetKeyDown(KeyCode.Escape))
					{
						questScreen.SetActive(false);
						playgameButton();
					}
				}else if(upgradeScreen.gameObject.activeInHierarchy)
				{
					if(Input.GetKeyDown(KeyCode.Escape))
					{	
						// The profile selection camera is switched off here because playGame does
						// not touch it.
						profileSelectionCamera.SetActive(false);
						playgameButton();
						
					}
				}else if(storeScreen.gameObject.activeInHierarchy)
				{
					if(Input.GetKeyDown(KeyCode.Escape))
					{	
						profileSelectionCamera.SetActive(false);
						storeScreen.SetActive(false);
						playgameButton();
					}
				}
				
				// Start gate. It counts time spent outside a run and, after 2 seconds, allows Play
				// and showScreen. If the current drone is visible at that moment and the
				// first-install flag is set, it hides the tutorial panel and starts a run
				// immediately. If the drone is missing or not visible, the gate still opens but no
				// run starts.
				if(! canStartGame ){
					startTimeDelay = startTimeDelay + Time.deltaTime;
					if(startTimeDelay >= 2 ){
						if(drone && drone.GetComponentInChildren<Renderer>() && drone.GetComponentInChildren<Renderer>().isVisible){
								canStartGame = true;

							if(uiControl.autoRunTutorialFirstInstall){
								tutorialAutoRun = false;
								mainScreen.transform.Find("Tutorial_Panel").gameObject.SetActive(false);
								uiControl.autoRunTutorialFirstInstall = false;
								Play();
							}
						}else{
							canStartGame = true;
						}
					}
				}
			}

		}
		
		/// <summary>
		/// Writes the percentage for an upgrade level into textBox and moves the sibling radial
		/// image's fill toward the same fraction. Example: level 4 shows 57% and targets a fill of
		/// 0.57, approached at the rate set by upgradeButtonpressed.
		/// </summary>
		private void handleUpgradePercentDisplay(GameObject textBox, int powerupLevel)
		{
			
			float percentage = getpercentage(powerupLevel);
			Image image = (Image)textBox.transform.parent.Find("radial").GetComponent(typeof(Image));
			((Text)textBox.GetComponent(typeof(Text))).text = percentage.ToString() + "%";
			image.fillAmount = Mathf.Lerp(image.fillAmount,percentage/100,upgradeButtonpressed);
			
		}
		
		/// <summary>
		/// With a prefix such as Panel, the EMP path becomes Panel/EMP/empCount and the ark cell
		/// path becomes Panel/ARKCells/arkCellCount. A null prefix leaves both paths as they are.
		/// </summary>
		private void setArkCellAndEMPValue (GameObject screenObject, string prefix)
		{
			if(prefix != null)
			{
				empTextPath = new System.Text.StringBuilder().Append(prefix).Append("/").Append(empTextPath).ToString();
				arkCellTextPath = new System.Text.StringBuilder().Append(prefix).Append("/").Append(arkCellTextPath).ToString();
			}
			

			if(screenObject.gameObject.activeInHierarchy)
			{

			}
			
		}
		
		/// <summary>
		/// Inertial vertical scrolling for a touch list. resistance falls from 1 to 0 as
		/// scrollVector moves past a limit into the margin, and marginPressure pushes the value
		/// back in proportion. Both are recomputed every frame before touches are read.
		/// </summary>
		private void handleProfileScroll(){
			//Apply some resistance according to where we are in the scrolling margins
			if(hazSkrollin){
				resistance = 1.0f; //full control everywhere by default
				marginPressure = 0;
				
				//To Scroll MAX
				if(scrollVector >= scrollMax){
					// Example: scrollMax 100, scrollMargin 50 and scrollVector 125 give resistance
					// 0.5. Drags then move half as far, and the pull back is half of
					// marginSpringiness per second.
					resistance = Mathf.Lerp(1.0f,0,Mathf.Abs( (Mathf.Abs(scrollVector)-scrollMax)/scrollMargin) );
					marginPressure = -( (1.0f-resistance)*marginSpringiness*Time.deltaTime );
				}
				//To Scroll MIN
				if(scrollVector <= -scrollMin){
					// The lower limit is -scrollMin, so the overshoot is measured on the absolute
					// value. With scrollMin 100 and a margin of 50, a value of -125 also gives
					// resistance 0.5.
					resistance = Mathf.Lerp(1.0f,0,Mathf.Abs( (Mathf.Abs(scrollVector)-scrollMin)/scrollMargin) );
					marginPressure =  ( (1.0f-resistance)*marginSpringiness*Time.deltaTime );
				}
			}
			
			//Reading and modifying the value of scrollVector
			if(black && !doyoumenu && !doyouquit){

				// Each Began restarts the coast timer. Each Moved adds the finger's vertical
				// delta, scaled by touchSpeed and resistance, and clamps the result to the limits
				// widened by scrollMargin. Ended hands control to the coasting step below.
				foreach (Touch touch in Input.touches) {
					if (touch.phase == TouchPhase.Began) {
						swipeDirectionxB = 0;
						startTime = Time.time;
						startPosB= touch.position;
					}else if ( touch.phase == TouchPhase.Ended) {
						izSkrollin=false;
					}else if(touch.phase == TouchPhase.Moved){
						
						//Get y position change
						float dY = touch.deltaPosition.y;
						//Check scroll direction
						swipeDirectionxB = touch.position.x - startPosB.x;
						//Make greater distance travelled for the same swipe
						deltaY = dY*touchSpeed;
						//Apply resistance and move accordingly
						deltaY = deltaY * resistance;
						//Update scroll target (using clamp to avoid scrolling outside margins)
						scrollVector = Mathf.Clamp(scrollVector+deltaY, -(scrollMin+ scrollMargin), (scrollMax+scrollMargin));
						//Indicate touch event
						izSkrollin=true;
					}
				}
				
				//update scrollVector if not touching
				if(!izSkrollin){
					// After release, the last delta decays toward 0 by a factor that grows with
					// time since the touch began. Once 1/coastSpeed seconds have passed, deltaY
					// becomes 0. Margin pressure is added after clamping so it can pull an
					// overshoot back in.
					deltaY = Mathf.Lerp(deltaY,0.0f, (Time.time - startTime) *coastSpeed  );
					deltaY = deltaY * resistance;
					scrollVector = Mathf.Clamp(scrollVector+deltaY, -(scrollMin+ scrollMargin), (scrollMax+scrollMargin));
					scrollVector = scrollVector+ marginPressure;
				}
			}
		}

		/// <summary>
		/// Maps an upgrade level from 0 to 7 to its share of the full bar, n/7 rounded. Level 3 is
		/// 300/7 ≈ 42.9, returned as 43. Negative or higher levels return 0.
		/// </summary>
		public virtual float getpercentage(int level)
		{
			switch (level) {
			case 0:
				return 0;
			case 1:
				return 14f;
			case 2:
				return 28f;
			case 3:
				return 43f;
			case 4:
				return 57f;
			case 5:
				return 71f;
			case 6:
				return 86f;
			case 7:
				return 100f;
			default:
				return 0;
			}
		}
		
		public virtual void upgradeMenuUnloadPopups(){
			upgradePower();
		}
		
		/// <summary>
		/// Unity passes true when the app loses focus and false when it returns. Audio follows the
		/// flag, and a running game is paused with its countdown hidden.
		/// </summary>
		public virtual void OnApplicationPause(bool pauseStatus){
			//Causes the game to pause when focus is lost
			AudioListener.pause = pauseStatus;
			if(pauseStatus && Core.Singleton<GameStateManager>.Instance.IsRunning) {
				uiControl.Pause();
				countDown.SetActive(false);
			}
		}
		
		/// <summary>
		/// Retry from a menu. It marks the retry, shows the main screen and runs the same reset as
		/// playgameButton.
		/// </summary>
		public virtual void FuRetry() {
			homemenu = true;
			retryB=true;	
			soundController.point = 0;
			mainScreen.SetActive (true);
			StartCoroutine(playGame());
		}
		
		/// <summary>
		/// Returns to the main menu through playGame. A profile-screen count of 4 is moved to 5
		/// first; any other value is left alone.
		/// </summary>
		public virtual void playgameButton(){
			
			if(Equals(numTimeProfileScreen, 4)){
				numTimeProfileScreen  = 5;
			}
			
			StartCoroutine(playGame());
			
			isHighScoreScreenActive=false;
			upgradeScreen.SetActive(false);
			
		}
		
		/// <summary>
		/// Looks up the selected helmet ID. For IDs 0, 1 and 2 it turns off the matching named
		/// child (Helmet_USA, Helmet_Army or Helmet_PinkFlower) under every object tagged Helmet.
		/// Any other ID changes no helmet.
		/// </summary>
		public virtual void disableHelmetOnStart()
		{
			//HELMET SELECTION
			int helmetIndex = Core.Singleton<HelmetManager>.Instance.SelectedHelmet.ID;
			GameObject[] playerlist;

			if(helmetIndex==0){
				playerlist = GameObject.FindGameObjectsWithTag("Helmet");
				foreach(GameObject helmetHolder in playerlist)
				{
					Transform helmet = helmetHolder.transform.Find("Helmet_USA");
					helmet.gameObject.SetActive(false);
				}
				 
			}		
	
			if(helmetIndex==1){
				playerlist = GameObject.FindGameObjectsWithTag("Helmet");
				foreach(GameObject helmetHolder in playerlist)
				{
					Transform helmet = helmetHolder.transform.Find("Helmet_Army");
		
					helmet.gameObject.SetActive(false);
				}
				 
			}		
			
			if(helmetIndex==2){
				playerlist = GameObject.FindGameObjectsWithTag("Helmet");
				foreach(GameObject helmetHolder in playerlist)
				{
					Transform helmet = helmetHolder.transform.Find("Helmet_PinkFlower");
					
					helmet.gameObject.SetActive(false);
				}
				 
			}
							
			// Hair scale is reset to 1 on every Hair-tagged object, whatever the helmet ID.
			GameObject[] arrayHair = GameObject.FindGameObjectsWithTag("Hair");
			
			foreach(GameObject hair in arrayHair)
				hair.transform.localScale  = new Vector3(1,1,1);
			
		}
		
		/// <summary>
		/// Resets from game over or a menu to the idle main screen. The part before the 0.5 s wait
		/// runs inside the StartCoroutine call: it reselects the models, plays menu music and shows
		/// the skybox. After the wait it resets animators, camera, road, collisions and counters,
		/// and advances the main-screen animation state.
		/// </summary>
		public virtual System.Collections.IEnumerator playGame(){
			mainScreenHighScore.SetActive(true);
			droneScriptInstance.isCrashed=false;
			
			getPlayerScooterSelection();
			getPlayerCharacterSelection();
			
			soundController.playMenuMusic();

			camSkyBox.SetActive(true);
			yield return new WaitForSeconds(0.5f);
			//CHARACTER SELECTION
			enemydrones.SetActive(true);
						
			lerpTimeFinalScore = 0;
			
			blobshadow.SetActive(true);
			
			//CHARACTER SELECTION END
			
			//RESET HERE!
			uiControl.reset();
			
			((Animator)drone.GetComponent(typeof(Animator))).SetBool("gameOver",true);
			((Animator)drone.GetComponent(typeof(Animator))).SetBool("start",false);		
			((Animator)humanCharacter.transform.Find("Animator").GetComponent(typeof(Animator))).SetBool("gameOver",true);	
			((Animator)humanCharacter.transform.Find("Animator").GetComponent(typeof(Animator))).SetBool("start",false);	
			
			
			
			selCamera.gameObject.SetActive(false);

			
			roadManagerInstance.timeCount=0;
			// The HighScore setter throws NotHighScoreException when finalto does not beat the
			// stored score. In that case scoreFinal takes the stored value instead.
			try{
				Metrics.Instance.HighScore = finalto;
				scoreFinal = finalto;
			}catch(Metrics.NotHighScoreException){
				scoreFinal = Metrics.Instance.HighScore;
			}
			settingOn = false;
			altdestination=drone;
			// Sampling the camera clip at time 0 and then stopping it puts the camera back at the
			// clip's first pose.
			cam.GetComponent<Animation>().clip.SampleAnimation(cam, 0);
			
			((gameCam)cam.GetComponent(typeof(gameCam))).go=false;
			cam.GetComponent<Animation>().Stop();

			coins =(ulong) Core.Singleton<Wallet>.Instance.CoinCount;
			profileScreen.SetActive(false);
			
			
			profileScreen.SetActive(false);
			scoreboardScreen.SetActive(false);
			scoreBoardCamera.SetActive(false);
			honorsScreen.SetActive(false);
			socialScreen.SetActive(false);

			buycoinsMenu.SetActive(false);

			//AnimatemainScreen
			
			mainScreen.SetActive(true);
			
			// numTimeMainScreen steps 1 → 3 → 2 → 0, and each step sets the main screen animator's
			// MainScreenState to the new value. At 0, or any other value, the cycle stops.
			if(Equals(numTimeMainScreen, 1)){
				numTimeMainScreen = 3;
				mainScreen.GetComponent<Animator>().SetInteger("MainScreenState", 3);
			}else if (Equals(numTimeMainScreen, 3)){
				numTimeMainScreen = 2;
				mainScreen.GetComponent<Animator>().SetInteger("MainScreenState", 2);
			}else if (Equals(numTimeMainScreen, 2)){
				numTimeMainScreen = 0;
				mainScreen.GetComponent<Animator>().SetInteger("MainScreenState", 0);
			}	
			
			// finalto is cleared only after the high-score attempt above, which needs the last
			// run's score.
			finalto=0;
			scortoupgrade = false;
			coinbutt = false;
			socialbutt =false;
			honorsbutt=false;			
			droneScriptInstance.stumble=0;
			droneScriptInstance.outerstumble=false;
			droneScriptInstance.FX.SetActive(false);

			firstT.SetActive(true);
			((mainRoadScript)firstT.GetComponent(typeof(mainRoadScript))).resetdrone();
			((collision)colF.GetComponent(typeof(collision))).reset();
			((collisionL)colL.GetComponent(typeof(collisionL))).reset();
			((collisionL)colR.GetComponent(typeof(collisionL))).reset();
			
			pomenu=false;
			droneMesh.SetActive(true);
			
			blackScreen.gameObject.SetActive(false);
			
			//Begin Game
			drone.transform.parent.localPosition = new Vector3(0, -6.279511f, 0);
			drone.transform.parent.gameObject.SetActive(true);
			drone.SetActive(true);
			
			Enemy.SetActive(true);
			
			collscript.hit = false;
			
			soundController.point=0;
			((gameCam)cam.GetComponent(typeof(gameCam))).camValuReset();
			
			homemenu=true;
			scoreBoard = false;
			
			// The per-run coin count starts at 0, so CalculateScore begins from distance alone.
			Metrics.Instance.OneTimeCoinsCollected = 0;
			
			pobutt = false;
			profilebutt = false;
			
			disableHelmetOnStart();
			
			
		}
		
		/// <summary>
		/// Ignored while pauseretry holds allThreeDElementsReset, so a restart cannot overlap the
		/// move to the scoreboard.
		/// </summary>
		public virtual void restartButton(){
			isHighScoreScreenActive=false;
			if(!allThreeDElementsReset)
			StartCoroutine(restart());
		}
		
		/// <summary>
		/// Goes straight into a new run. destroyall runs alongside this coroutine and clears pools
		/// over several frames. Everything up to the 0.5 s wait runs inside the StartCoroutine
		/// call. After the wait, Play starts the run, which does nothing unless canStartGame is
		/// true and no button transition is in progress.
		/// </summary>
		public virtual System.Collections.IEnumerator restart(){
			camSkyBox.SetActive(true);
			StartCoroutine(destroyall());
			
			
			enemydrones.SetActive(true);
			
			lerpTimeFinalScore = 0;
			getPlayerScooterSelection();
			getPlayerCharacterSelection();
			
			profileScreen.SetActive(false);
			
			blobshadow.SetActive(true);
			
			uiControl.reset();
			
			((Animator)drone.GetComponent(typeof(Animator))).SetBool("gameOver",true);
			((Animator)drone.GetComponent(typeof(Animator))).SetBool("start",false);		
			((Animator)humanCharacter.transform.Find("Animator").GetComponent(typeof(Animator))).SetBool("gameOver",true);	
			((Animator)humanCharacter.transform.Find("Animator").GetComponent(typeof(Animator))).SetBool("start",false);	
			
			selCamera.gameObject.SetActive(false);


			roadManagerInstance.timeCount=0;
			// Unlike playGame, scoreFinal is read back from Metrics after the attempt, so it holds
			// the stored high score in both outcomes.
			try{
				Metrics.Instance.HighScore = finalto;
			}catch(Metrics.NotHighScoreException){
			}
			scoreFinal = Metrics.Instance.HighScore;
			settingOn = false;
			altdestination=drone;
			cam.GetComponent<Animation>().clip.SampleAnimation(cam, 0);
			((gameCam)cam.GetComponent(typeof(gameCam))).go=false;
			cam.GetComponent<Animation>().Stop();

			coins =(ulong) Core.Singleton<Wallet>.Instance.CoinCount;
			profileScreen.SetActive(false);
			
			scoreboardScreen.SetActive(false);
			scoreBoardCamera.SetActive(false);
			honorsScreen.SetActive(false);
			socialScreen.SetActive(false);
			
			finalto=0;
			scortoupgrade = false;
			coinbutt = false;
			socialbutt =false;
			honorsbutt=false;
			droneScriptInstance.stumble=0;
			droneScriptInstance.outerstumble=false;
			
			firstT.SetActive(true);
			((mainRoadScript)firstT.GetComponent(typeof(mainRoadScript))).resetdrone();
			((collision)colF.GetComponent(typeof(collision))).reset();
			((collisionL)colL.GetComponent(typeof(collisionL))).reset();
			((collisionL)colR.GetComponent(typeof(collisionL))).reset();
			
			pomenu=false;
			droneMesh.SetActive(true);
			
			blackScreen.gameObject.SetActive(false);
			
			//Begin Game
			drone.transform.parent.localPosition = new Vector3(0, -6.279511f, 0);
			drone.transform.parent.gameObject.SetActive(true);
			drone.SetActive(true);
			Enemy.SetActive(true);
			
			collscript.hit = false;
			

			settingOn = false;
			soundController.point=0;
			((gameCam)cam.GetComponent(typeof(gameCam))).camValuReset();
			
			homemenu=true;
			scoreBoard = false;
			
			Metrics.Instance.OneTimeCoinsCollected = 0;
			
			pobutt = false;
			buycoinsMenu.SetActive(false);
			profilebutt = false;
			
			scoreboardScreen.SetActive(false);
			scoreBoardCamera.SetActive(false);
			
			yield return new WaitForSeconds(.5f);
			
			Play();
		}
		
		/// <summary>
		/// Logs the settings design event, then opens the settings screen unless another transition
		/// holds uiButtonClicked.
		/// </summary>
		public virtual void seton()
		{
           
			GameAnalytics.NewDesignEvent("Events:UI Flows:Settings:UI_Settings",1);
			StartCoroutine(showSettingsScreen());
			
		}
		
		/// <summary>
		/// Holds uiButtonClicked for half a second after opening settings, which also blocks
		/// showScreen and Play during that window.
		/// </summary>
		IEnumerator showSettingsScreen() {
			if(! uiButtonClicked){
				uiButtonClicked = true;
				SettingsScreen.gameObject.SetActive (true);
				yield return new WaitForSeconds (.5f);
				uiButtonClicked = false;
			}
		}
		
		
		
		
		/// <summary>
		/// Ends a run from the pause menu. It hides pause, marks the scoreboard state and starts
		/// scoreboard, which runs up to its first yield within this call and sets finalto again
		/// with CalculateScore. allThreeDElementsReset stays true for 0.5 s to block restartButton.
		/// </summary>
		public virtual System.Collections.IEnumerator pauseretry() {
			
			allThreeDElementsReset = true;
			
			scoreBoard = true;
			pauseScreen.SetActive(false);
		
			finalto = CalculateScore();
			finalto= (ulong)droneScriptInstance.dist;
			highScorebutt = false;
			StartCoroutine(scoreboard());
			yield return new WaitForSeconds(0.5f);
			
			allThreeDElementsReset = false;
		}
		
		/// <summary>
		/// Closes the high-score panel and switches back to menu music. Clearing highScorebutt
		/// stops Update's count-up on that panel.
		/// </summary>
		public virtual void quitHighScore() {
			highScorebutt=false;
			soundController.playMenuMusic();
			hideHighScoreScreen();
		}

		/// <summary>
		/// Grants the rewards collected during the run, then shows either the mission-complete
		/// popup or starts the mystery box chain. Mission IDs are zero-based, so ID 0 shows as 1.
		/// With no current mission, the next-mission text is empty.
		/// </summary>
		public virtual void ShowMissionCompletionScreen()
		{
			MissionManager.Instance.GrantAccumulatedRewards(); // either to score board or to the mission complete popup
			
			if(MissionManager.Instance.LastMissionCompletedInLastRun != null) {
			    GameAnalytics.NewDesignEvent("Events:UI Flows:ScoreScreen:Flows:UI_ScoreScreen",1);
			    
				missionCompletePopUp.SetActive(true);
				completedMission.text = (MissionManager.Instance.LastMissionCompletedInLastRun.id + 1).ToString();
				nextMission.text = MissionManager.Instance.CurrentMission == null
													? String.Empty:
													(MissionManager.Instance.CurrentMission.id + 1).ToString();
				
				multiplier.text = MissionManager.Instance.CoinMultiplier.ToString();
			}
			else
			{
				Core.Singleton<MysteryBoxManager>.Instance.TriggerMysteryBoxChainReaction();
			} 
		}

		/// <summary>
		/// End-of-run sequence. Before the first yield it records the run, hides the game screen,
		/// computes and reports finalto, shows the high-score panel or the mission popup, adds the
		/// run time to the metrics and opens the scoreboard. Over the next frames it resets road,
		/// UI and camera, hides the tutorial pieces, parks the camera and drone, clears pools
		/// through destroyall, and finally calls ScoreBoardCloses.
		/// </summary>
		public virtual System.Collections.IEnumerator scoreboard() {
			GameAnalytics.NewDesignEvent("Events:UI Flows:ScoreScreen:Flows:UI_ScoreScreen",1);

			Core.Singleton<GameStateManager>.Instance.ScoreBoardDisplay();

			// Runs are counted here. Runs ended through directRestart are not added to TotalRuns.
			Metrics.Instance.TotalRuns = Metrics.Instance.TotalRuns+1;
			
			gameScreen.SetActive(false);
			droneSelectionCanvas.SetActive(true);
			HighScoreParticle.SetActive(false);
			
			blackScreen.gameObject.SetActive(false);
			
			selCamera.SetActive(false);
			// Computes the full score, coins included, before it is reported and compared with the
			// high score.
			finalto = CalculateScore();
            
            GameStateManagerFaceBook.Instance.score = (int)finalto;
			GameStateManagerFaceBook.EndGame(); 
			
			// A new high score opens the high-score panel. When the setter throws, the mission
			// completion screen is shown instead.
			try{
				Metrics.Instance.HighScore = finalto;
				showHighScoreScreen();
				scoreFinal = finalto;
			}catch (Exception){
                ShowMissionCompletionScreen();
            }
			
			// Hides the selection model of the current character. The ID must be below the length
			// of selDrone.
			selDrone[Core.Singleton<CharacterManager>.Instance.SelectedCharacter.ID].SetActive(false);
			
			lerpTimeFinalScore = 0;
			
			// Run length is measured from the start time set in Play. A revive does not reset that
			// time, so time before and after a revive both count.
			analyticsRunEndTime = DateTime.Now;
			analyticsRunLength = analyticsRunEndTime - analyticsRunStartTime;
			
			Metrics.Instance.RunTime = Metrics.Instance.RunTime + analyticsRunLength.TotalSeconds;
			// The cast to UInt64 drops the fractional seconds.
			UserInfo.Instance.UpdateRuns((UInt64)analyticsRunLength.TotalSeconds);
			
			scoreboardScreen.SetActive(true);
			scoreBoardCamera.SetActive(true);
			scoreboardPanel.SetActive(true);
			detailedScoreInfo.SetActive(false);
			coinbutt = false;
			socialbutt = false;
			honorsbutt = false;
			
			saveme.SetActive(false);

			soundController.point=0;
			
			black = true;
			
			GameAnalytics.NewDesignEvent("Events:Game Play Events:Run_Time", (float)analyticsRunLength.TotalSeconds);
			GameAnalytics.NewDesignEvent("Events:Game Play Events:Coins_Collected",Metrics.Instance.OneTimeCoinsCollected);
			GameAnalytics.NewDesignEvent("Events:Game Play Events:Magnets_Collected",Metrics.Instance.OneTimeMagnetsCollected);
			GameAnalytics.NewDesignEvent("Events:Game Play Events:Hearts_Collected",Metrics.Instance.OneTimeHeartsCollected);
			GameAnalytics.NewDesignEvent("Events:Game Play Events:Distance_Score",droneScriptInstance.dist);
			GameAnalytics.NewDesignEvent("Events:Game Play Events:Flyovers_taken",Metrics.Instance.OneTimeFlyOversTaken);
			
			//Make Remote API call to fetch Config
			// This call is being done every time a player scores 
			if(RideIndiaConfig.Instance.isUpdateAvailable)
			   RideIndiaConfig.Instance.ApplyUpdateIfAvailable();
			// Any pending config update is applied just above, before this new fetch starts.
			RideIndiaConfig.Instance.FetchConfig();
			
			// When an update is forced, forcedUpdateScreen is activated over the scoreboard. Awake
			// guarantees the reference is set.
			if(Core.ForceUpdate.Instance.ShouldUpdateBeForced())
				forcedUpdateScreen.SetActive(true);
			
			// Road and in-game UI are reset on the frame the scoreboard opens; the tutorial pieces
			// are hidden on the next frame.
			roadManagerInstance.reset();
			uiControl.reset();
			
			((gameCam)cam.GetComponent(typeof(gameCam))).delayTime = 0;
			((gameCam)cam.GetComponent(typeof(gameCam))).go=false;
			mainroad.delayTime = 0;
			// Each yield moves the following steps to a later frame, spreading the reset out so it
			// does not all happen at once.
			yield return null;

			training.SetActive(false);
			gameScreen.SetActive(false);

			first.SetActive(false);
			firstT.SetActive(false);
			Tutorial.SetActive(false);
			tutorialTwo.SetActive(false);
			tutorialThree.SetActive(false);
			tutorialFour.SetActive(false);
			tutorialFive.SetActive(false);
			tutorialSix.SetActive(false);
			tutorialSeven.SetActive(false);
			tutorialEight.SetActive(false);
			tutorialNine.SetActive(false);
			dummyRoadTutorial.SetActive(false);
			
			scoreBoard = true;
			homemenu=false;
			scortoupgrade = true;
			
			((Collider)colF.GetComponent(typeof(Collider))).enabled = true;
			
			yield return null;

			settingOn = true;
			
			// Fixed camera pose for the scoreboard. playGame and restart return the camera to the
			// clip's first pose by sampling its animation.
			cam.transform.position = new Vector3(-27.46958f, 29.26073f, -77.20592f);
			cam.transform.localEulerAngles = new Vector3(8.817963f, 161.774f, 0);
			
			retryB=false;
			drone.transform.localPosition = new Vector3(0, -3, 2.44f);
			// Deactivating the drone's root hides the whole vehicle hierarchy during the
			// scoreboard. getPlayerScooterSelection and resume turn it back on.
			drone.transform.root.gameObject.SetActive(false);
			Enemy.SetActive(false);
			Time.timeScale =1 ;
			pause.gameObject.SetActive(false);

			// The dummy drones are made kinematic before being hidden, so physics no longer moves
			// their bodies.
			dummydrone.GetComponent<Rigidbody>().isKinematic = true;
			dummydrone2.GetComponent<Rigidbody>().isKinematic = true;
			dummydrone3.GetComponent<Rigidbody>().isKinematic = true;
			
			dummydrone.SetActive(false);
			dummydrone2.SetActive(false);
			dummydrone3.SetActive(false);
			dummydrone4.SetActive(false);
			dummydrone5.SetActive(false);

			uiControl.savebool = true;

			blackscreenplayed = true;

			begin =false;
			pobutt = false;

			buycoinsMenu.SetActive(false);
			
			profilebutt=false;
			time=0.0f;
			
			pomenu=false;
			
			Core.Singleton<PowerUpManager>.Instance[Core.Singleton<PowerUpManager>.Instance.Magnet].Deactivate();
			Core.Singleton<PowerUpManager>.Instance[Core.Singleton<PowerUpManager>.Instance.HeadStart].Deactivate();

			homeB=false;
			
			//CHARACTER SELECTION
			totalscore = 0;
			
			// destroyall runs alongside the rest of this coroutine and finishes several frames
			// later.
			StartCoroutine(destroyall());
			emprequired=0;
			
			
			// The rating prompt appears only when UniRate reports that it is due.
			if(UniRate.Instance.ShouldPromptForRating()) {
				UniRate.Instance.PromptIfNetworkAvailable();
			}
			
			camSkyBox.SetActive(false);
            Core.Singleton<GameStateManager>.Instance.ScoreBoardCloses(); 
            yield return null;

		}
		
		/// <summary>
		/// Guarded so that repeated calls while the panel is open do not log the event or restart
		/// the high-score music. The icon and its position are picked by the selected character ID.
		/// </summary>
		public virtual void showHighScoreScreen(){
            if (!highScoreScreen.activeInHierarchy)
			{
				GameAnalytics.NewDesignEvent("Events:UI Flows:ScoreScreen:Flows:UI_NewHighScore",1);
				playerIcon.GetComponent<Image>().sprite = characterIconList[Core.Singleton<CharacterManager>.Instance.SelectedCharacter.ID];
				playerIcon.transform.localPosition = playerIconPos[Core.Singleton<CharacterManager>.Instance.SelectedCharacter.ID];
				highScoreScreen.transform.Find("Panel/scoreText").GetComponent<Text>().text = Metrics.Instance.HighScore.ToString();
				highScoreScreen.SetActive(true);
				soundController.playHighScoreMusic();
			}
		}
		
		
		public virtual void hideHighScoreScreen(){
			highScoreScreen.SetActive(false);
			isHighScoreScreenActive=false;
		}
		
		/// <summary>
		/// Clears the world after a run over several frames. Scenery pools go first; the obstacle
		/// containers on the next frame; 0.2 s later the power-ups and ark cells; and the road pool
		/// last.
		/// </summary>
		public virtual System.Collections.IEnumerator destroyall(){
			
			(gameScreenPanel.GetComponent(typeof(GameScreen)) as GameScreen).CloseHelmetPopUp();
			(gameScreenPanel.GetComponent(typeof(GameScreen)) as GameScreen).CloseJumpAndDuckPopUp();
			
			Core.Singleton<PowerUpManager>.Instance.DeactivateAll();
			selCamera.gameObject.SetActive(false);

			for(var i=0; i < MAX_DRONE_COUNT; i++)
			{
				selDrone[i].SetActive(false);
				crashCharacters[i].SetActive(false);
			}

			for(int i = 0; i < MAX_SCOOTER_COUNT; i++)
				selScooter[i].SetActive(false);
			 
			processObjectPool(poolMag.getTree1Pool(), false, true);
			processObjectPool(poolMag.getTree2Pool(), false, true);
			processObjectPool(poolMag.getTree3Pool(), false, true);
			processObjectPool(poolMag.getTree4Pool(), false, true);
			processObjectPool(poolMag.getTree5Pool(), false, true);
			processObjectPool(poolMag.getTree6Pool(), false, true);
			processObjectPool(poolMag.getlampPostPool(), false, true);
			processObjectPool(poolMag.getTransformerPool(), false, true);
			
			yield return null;
			
			// clearAllContainers is itself a coroutine and runs alongside this one.
			StartCoroutine(((ObstacleContainerManager)obsContainerManager.GetComponent(typeof(ObstacleContainerManager))).clearAllContainers(false,false));
			
			yield return new WaitForSeconds(0.2f);
			Core.Singleton<PowerUpManager>.Instance.DeactivateAllPowerUpsInAllPools ();
			processObjectPool(poolMag.getArkCellPool(), false, true);
			yield return null;
			// The road pool passes resetTransform false, so road pieces keep their parents when
			// hidden.
			processObjectPool(roadManagerInstance.roadPoolRoad, false, false);
			yield return null;
		}
		
		/// <summary>
		/// Teardown for a revive. It hides the pause control and tutorial steps, closes popups and
		/// clears every obstacle and scenery pool over two frames. It then places a fresh start
		/// road. The pause control comes back one frame after TutorialPause is cleared.
		/// </summary>
		public virtual System.Collections.IEnumerator destroyallRe(bool tutorial){
			pause.gameObject.SetActive(false);
			
			(gameScreenPanel.GetComponent(typeof(GameScreen)) as GameScreen).CloseHelmetPopUp();
			(gameScreenPanel.GetComponent(typeof(GameScreen)) as GameScreen).CloseJumpAndDuckPopUp();

			Core.Singleton<PowerUpManager>.Instance.DeactivateAll();
			whiteFade.SetActive(true);
			first.SetActive(false);
			shield.SetActive(false);
			Tutorial.SetActive(false);
			tutorialTwo.SetActive(false);
			tutorialThree.SetActive(false);
			tutorialFour.SetActive(false);
			tutorialFive.SetActive(false);
			tutorialSix.SetActive(false);
			tutorialSeven.SetActive(false);
			tutorialEight.SetActive(false);
			tutorialNine.SetActive(false);
			dummyRoadTutorial.SetActive(false);
			selCamera.gameObject.SetActive(false);
			for(var i=0; i < MAX_DRONE_COUNT; i++)
			{
				selDrone[i].SetActive(false);
				crashCharacters[i].SetActive(false);
			}
			
			for(var i=0; i < MAX_SCOOTER_COUNT; i++)
				selScooter[i].SetActive(false);
			
			processObjectPool(poolMag.getTree1Pool(), false, true);
			processObjectPool(poolMag.getTree2Pool(), false, true);
			processObjectPool(poolMag.getTree3Pool(), false, true);
			processObjectPool(poolMag.getTree4Pool(), false, true);
			processObjectPool(poolMag.getTree5Pool(), false, true);
			processObjectPool(poolMag.getTree6Pool(), false, true);
			processObjectPool(poolMag.getlampPostPool(), false, true);
			processObjectPool(poolMag.getTransformerPool(), false, true);
			
			yield return null;

			processObjectPool(poolMag.getEnemyDronePool(), false, true);
			processObjectPool(poolMag.getPoliceOfficerPool(), false, true);
			processObjectPool(poolMag.getPoliceStationPool(), false, true);
			processObjectPool(poolMag.getPotHolePool(), false, true);
			processObjectPool(poolMag.getCarPool(), false, true);
			processObjectPool(poolMag.getSuvPool(), false, true);
			processObjectPool(poolMag.getIndicaPool(), false, true);
			processObjectPool(poolMag.getAutoPool(), false, true);
			processObjectPool(poolMag.getBusHorizontalPool(), false, true);
			processObjectPool(poolMag.getCarHorizontalPool(), false, true);
			processObjectPool(poolMag.getLorryHorizontalPool(), false, true);
			processObjectPool(poolMag.getLorryVerticalPool(), false, true);
			processObjectPool(poolMag.getLorryVerticalPool_01(), false, true);
			processObjectPool(poolMag.getbuilding_01Pool(), false, true);
			processObjectPool(poolMag.getShoppingMallPool(), false, true);
			processObjectPool(poolMag.getFuelStationPool(), false, true);
			processObjectPool(poolMag.getShopPool(), false, true);
			processObjectPool(poolMag.getHospitalPool(), false, true);
			processObjectPool(poolMag.getStall_01Pool(), false, true);
			processObjectPool(poolMag.getDoubleDeckerBusPool(), false, true);
			processObjectPool(poolMag.getRampPool(), false, true);
			processObjectPool(poolMag.getBarricadePool(), false, true);
			processObjectPool(poolMag.getSkyDriveRoadPatchPool(), false, true);
			processObjectPool(poolMag.getCowPool(), false, true);
			processObjectPool(poolMag.getDogPool(), false, true);
			processObjectPool(poolMag.getSkyDriveCurvedRoadPatchPool(), false, true);
			processObjectPool(poolMag.getSkyDrivePillarPool(), false, true);
			
			yield return null;
			// Deactivate all powerup objects
			Core.Singleton<PowerUpManager>.Instance.DeactivateAllPowerUpsInAllPools();
			processObjectPool(poolMag.getArkCellPool(), false, true);
			processObjectPool(roadManagerInstance.roadPoolRoad, false, false);
			
			yield return new WaitForSeconds(0.05f);
			
			// A nonzero tutorial key picks the tutorial start road; otherwise the regular first
			// road is used. Both go to the same position once the containers have had 0.1 s to
			// clear.
			if(PlayerPrefs.GetInt("tutorial")!= 0)
			{
                StartCoroutine(((ObstacleContainerManager)obsContainerManager.GetComponent(typeof(ObstacleContainerManager))).clearAllContainers(true,tutorial));
				yield return new WaitForSeconds(0.1f);											
				dummyRoadTutorial.SetActive(true);
				dummyRoadTutorial.transform.position = new Vector3(0, 3.579462f, -107);				
			}else{
				StartCoroutine(((ObstacleContainerManager)obsContainerManager.GetComponent(typeof(ObstacleContainerManager))).clearAllContainers(true,tutorial));
				yield return new WaitForSeconds(0.1f);				
				first.SetActive(true);
				first.transform.position = new Vector3(0, 3.579462f, -107);
			}
			
			uiControl.TutorialPause = false;
			
			yield return null;
			
			pause.gameObject.SetActive(true);
		}

		/// <summary>
		/// Resets the world to tutorial step four. It closes popups, hides every tutorial step,
		/// clears every pool and the containers in tutorial mode, and switches off the five timed
		/// power-ups. It then places tutorialFour at the shared start position.
		/// </summary>
		public virtual System.Collections.IEnumerator destroyallTutorial(){
			(gameScreenPanel.GetComponent(typeof(GameScreen)) as GameScreen).CloseHelmetPopUp();
			(gameScreenPanel.GetComponent(typeof(GameScreen)) as GameScreen).CloseJumpAndDuckPopUp();
			whiteFade.SetActive(true);
			tutorialFour.SetActive(false);
			tutorialFive.SetActive(false);
			selCamera.gameObject.SetActive(false);
			Tutorial.SetActive(false);
			tutorialTwo.SetActive(false);
			tutorialThree.SetActive(false);
			tutorialFour.SetActive(false);
			tutorialFive.SetActive(false);
			tutorialSix.SetActive(false);
			tutorialSeven.SetActive(false);
			tutorialEight.SetActive(false);
			tutorialNine.SetActive(false);

			for(var i=0; i < MAX_DRONE_COUNT; i++)
				selDrone[i].SetActive(false);
			
			for(var i=0; i < MAX_SCOOTER_COUNT; i++)
				selScooter[i].SetActive(false);
			
			processObjectPool(poolMag.getEnemyDronePool(), false, true);
			processObjectPool(poolMag.getPoliceOfficerPool(), false, true);
			processObjectPool(poolMag.getPoliceStationPool(), false, true);
			processObjectPool(poolMag.getPotHolePool(), false, true);
			processObjectPool(poolMag.getCarPool(), false, true);
			processObjectPool(poolMag.getSuvPool(), false, true);
			processObjectPool(poolMag.getIndicaPool(), false, true);
			processObjectPool(poolMag.getAutoPool(), false, true);
			processObjectPool(poolMag.getBusHorizontalPool(), false, true);
			processObjectPool(poolMag.getCarHorizontalPool(), false, true);
			processObjectPool(poolMag.getLorryHorizontalPool(), false, true);
			processObjectPool(poolMag.getDoubleDeckerBusPool(), false, true);
			processObjectPool(poolMag.getLorryVerticalPool(), false, true);
			processObjectPool(poolMag.getLorryVerticalPool_01(), false, true);
			processObjectPool(poolMag.getbuilding_01Pool(), false, true);
			processObjectPool(poolMag.getShoppingMallPool(), false, true);
			processObjectPool(poolMag.getFuelStationPool(), false, true);
			processObjectPool(poolMag.getShopPool(), false, true);
			processObjectPool(poolMag.getHospitalPool(), false, true);
			processObjectPool(poolMag.getStall_01Pool(), false, true);
			
			processObjectPool(poolMag.getTree1Pool(), false, true);
			processObjectPool(poolMag.getTree2Pool(), false, true);
			processObjectPool(poolMag.getTree3Pool(), false, true);
			processObjectPool(poolMag.getTree4Pool(), false, true);
			processObjectPool(poolMag.getTree5Pool(), false, true);
			processObjectPool(poolMag.getTree6Pool(), false, true);
			processObjectPool(poolMag.getRampPool(), false, true);
			processObjectPool(poolMag.getBarricadePool(), false, true);
			
			processObjectPool(poolMag.getCowPool(), false, true);
			processObjectPool(poolMag.getDogPool(), false, true);
			processObjectPool(poolMag.getlampPostPool(), false, true);
			processObjectPool(poolMag.getTransformerPool(), false, true);
			
			processObjectPool(poolMag.getSkyDriveRoadPatchPool(), false, true);
			processObjectPool(poolMag.getSkyDriveCurvedRoadPatchPool(), false, true);
			processObjectPool(poolMag.getSkyDrivePillarPool(), false, true);

			processObjectPool(roadManagerInstance.roadPoolRoad, false, false);
			yield return null;
			
			
			StartCoroutine(((ObstacleContainerManager)obsContainerManager.GetComponent(typeof(ObstacleContainerManager))).clearAllContainers(false,true));
			
			Core.Singleton<PowerUpManager>.Instance.DeactivateAllPowerUpsInAllPools ();
			yield return null;
			first.SetActive(false);
			shield.SetActive(false);
			dummyRoadTutorial.SetActive (false);
			Core.Singleton<PowerUpManager>.Instance[
			     Core.Singleton<PowerUpManager>.Instance.SkyDrive].Deactivate();
			Core.Singleton<PowerUpManager>.Instance[
			     Core.Singleton<PowerUpManager>.Instance.Shoot].Deactivate();
			Core.Singleton<PowerUpManager>.Instance[
			     Core.Singleton<PowerUpManager>.Instance.Shield].Deactivate();
			 Core.Singleton<PowerUpManager>.Instance[
			     Core.Singleton<PowerUpManager>.Instance.Magnet].Deactivate();
			 Core.Singleton<PowerUpManager>.Instance[
			     Core.Singleton<PowerUpManager>.Instance.HeadStart].Deactivate();
			
			tutorialFour.SetActive(true);
			tutorialFour.transform.position = new Vector3(0, 3.579462f, -107);
			
		}
		
		/// <summary>
		/// Starts a run only when canStartGame is true and no button transition is running;
		/// otherwise nothing happens. It records the start time, flips the animator flags from idle
		/// to running, sets the camera moving and shows the game screen. showScreen skips the click
		/// sound and wait for SCREEN_GAME, so the panels switch before StartCoroutine returns.
		/// </summary>
		public virtual void Play(){
			if(canStartGame && ! uiButtonClicked){
				((Animator)mainScreenHighScore.GetComponent(typeof(Animator))).SetBool("Exit",true);
				soundController.playGameMusic();
				soundController.droneStart();
				
				analyticsRunStartTime = DateTime.Now;
				
				// GameStateManager switches to running here, which moves Update into its in-run
				// branch on the next frame.
				Core.Singleton<GameStateManager>.Instance.GameStart();
				
				totalscore = 0;
				upgradeplayed = false;
				roadManagerInstance.curve=true;
				roadManagerInstance.getLevelParameters();
				((Animator)chasingCop.GetComponent(typeof(Animator))).SetBool("start",true);
				((Animator)drone.GetComponent(typeof(Animator))).SetBool("start",true);		
				((Animator)drone.GetComponent(typeof(Animator))).SetBool("gameOver",false);		
				((Animator)humanCharacter.transform.Find("Animator").GetComponent(typeof(Animator))).SetBool("start",true);	
				((Animator)humanCharacter.transform.Find("Animator").GetComponent(typeof(Animator))).SetBool("gameOver",false);		

				((gameCam)cam.GetComponent(typeof(gameCam))).go=true;
				((gameCam)cam.GetComponent(typeof(gameCam))).move=true;
				((gameCam)cam.GetComponent(typeof(gameCam))).start=false;
				
				menuButton.SetActive(false);
				pause.gameObject.SetActive(true);
				
				StartCoroutine(showScreen(SCREEN_GAME));
				
				//Game System helping variables
				resumed= false;
				
				((gameCam)cam.GetComponent(typeof(gameCam))).camValuReset();
				((shadow)blobshadow.GetComponent(typeof(shadow))).Reset();
				
				
				
				((enemyDrones)chasingCop.GetComponentInParent(typeof(enemyDrones))).StartAnimation();
				
			}
		}
		
		public virtual void upgradebutton(){
			upgradePower();
		}
		
		/// <summary>
		/// Reads the current counts and upgrade levels before opening the garage. Upgrade keys end
		/// in the selected character ID, so character 2 reads magNum_Drone2 and the like. Keys that
		/// were never saved read as 0.
		/// </summary>
		public virtual void upgradePower(){
			upgradeButtonpressed = 0;
			shieldCount = PlayerPrefs.GetInt("shieldnumber");
			headStartCount = Core.Singleton<Wallet>.Instance.HeadStartCount;
			shieldTotalTount = PlayerPrefs.GetInt("shieldTotalCount");
			ammoUpg = PlayerPrefs.GetInt("ammoNum_Drone"+ Core.Singleton<CharacterManager>.Instance.SelectedCharacter.ID);
			magnetUpg= PlayerPrefs.GetInt("magNum_Drone"+ Core.Singleton<CharacterManager>.Instance.SelectedCharacter.ID);
			shieldUpg = PlayerPrefs.GetInt("shiNum_Drone"+ Core.Singleton<CharacterManager>.Instance.SelectedCharacter.ID);
			skyDriveUpg = PlayerPrefs.GetInt("skyDriveNum_Drone"+ Core.Singleton<CharacterManager>.Instance.SelectedCharacter.ID);
			headStartUpg = PlayerPrefs.GetInt("headStartNum_Drone"+ Core.Singleton<CharacterManager>.Instance.SelectedCharacter.ID);
			twoXMultiplierUpg = PlayerPrefs.GetInt("twoXMulNum_Drone"+ Core.Singleton<CharacterManager>.Instance.SelectedCharacter.ID);
			
			StartCoroutine(showScreen(SCREEN_GARAGE));
		}
		
		public virtual void hangarButton(){
			
			upgradeScreen.SetActive(false);
		
		}
		
		public virtual System.Collections.IEnumerator doyouactive(){
			doyouscore = true;
			yield return new WaitForSeconds(0.2f);
			
		}
		
		
		//QUIT
		public virtual System.Collections.IEnumerator doyouquitactive(){
			
			yield return new WaitForSeconds(0.2f);
			
		}
		
		public virtual void stabilize(){
			
		}
		public virtual void buyGemsButton()
		{
			StartCoroutine(showScreen(SCREEN_STORE));
		}
		
		public virtual void quickBuyButton()
		{
			StartCoroutine(showScreen(SCREEN_QUICK_BUY));
		}
		
		public virtual void socialButton()
		{
			StartCoroutine(showScreen(SCREEN_SOCIAL));
		}
		
		public virtual void contestOn()
		{
			contestScreen.SetActive(true);
		}
		
		public virtual void contestOff()
		{
			contestScreen.SetActive(false);
		}
		
		public virtual void missionsOn()
		{
			missionScreen.SetActive(true);
		}
		
		public virtual void missionOff()
		{
			missionScreen.SetActive(false);
		}
		
		public virtual void honorsButton()
		{
			StartCoroutine(showScreen(SCREEN_HONORS));
		}
		/// <summary>
		/// Shows the save-me offer after a crash. The price in hearts is 2^(emprequired−1) cast to
		/// int: emprequired 0 gives 0.5, which becomes 0; 1 gives 1, 2 gives 2 and 3 gives 4. If
		/// resumed is set, the offer is skipped once and the flag is cleared.
		/// </summary>
		public virtual System.Collections.IEnumerator saveMe(){
			String EMPButtonText = null;
			int reSpawnersRequired = (int)Mathf.Pow(2, emprequired-1);
			if(! resumed ){
				saveme.SetActive(true);
				empButton.SetActive(true);
				buyButton.SetActive(false);

                // Check if the ad is ready
                if (Core.Singleton<AdPolicyManager>.Instance.IsSaveMeAdReady())
                {
                    adIcon.SetActive(true);
                    bgNoAds.SetActive(false);
                    bgAds.SetActive(true);
                }
                else
                {
                    adIcon.SetActive(false);
                    bgAds.SetActive(false);
                    bgNoAds.SetActive(true);
                     
                }

                
				
				// Waits a frame before the lookups below. GameObject.Find only finds active
				// objects, and the panel was activated just above.
				yield return null;
				((Text)UnityEngine.GameObject.Find("SaveMeButton/WalletHeartCount").GetComponent(typeof(Text))).text = Core.Singleton<Wallet>.Instance.HeartCount.ToString();
				
				// A price of 0 shows FREE on the button; any other price shows the number of
				// hearts.
				if(reSpawnersRequired == 0)
					EMPButtonText = "FREE";
				else
					EMPButtonText = reSpawnersRequired.ToString();
				
				((Text)UnityEngine.GameObject.Find("SaveMeButton/HeartCount").GetComponent(typeof(Text))).text = EMPButtonText;
				
				((Animator)chasingCop.GetComponent(typeof(Animator))).SetBool("saveme",false);
				((Animator)drone.GetComponent(typeof(Animator))).SetBool("saveme",false);		
				((Animator)humanCharacter.transform.Find("Animator").GetComponent(typeof(Animator))).SetBool("saveme",false);
				
				drone.transform.root.gameObject.SetActive(false);
				
			} else
				resumed = false;
		}
		
		//Continues with powerups
		public virtual void savemeScreenReplayButton(){
			// Skips the revive and goes straight into a new run through directRestart.
			StartCoroutine(directRestart());
		}
		
	    /// <summary>
	    /// Ends the run without showing the scoreboard. It records a possible high score and the
	    /// run time, resets road, UI and camera, hides tutorials and the drone, then starts
	    /// restart. Unlike scoreboard, it does not add to TotalRuns or send analytics.
	    /// </summary>
	    public virtual System.Collections.IEnumerator directRestart() {
			
			gameScreen.SetActive(false);
			droneSelectionCanvas.SetActive(true);
			HighScoreParticle.SetActive(false);
			blackScreen.gameObject.SetActive(false);
			
			selCamera.SetActive(false);
			
			finalto = CalculateScore();
			// A failed high-score update is ignored, and scoreFinal keeps its previous value.
			try{
				Metrics.Instance.HighScore = finalto;
				scoreFinal = finalto;
			}catch(Exception){
			}
			
			selDrone[Core.Singleton<CharacterManager>.Instance.SelectedCharacter.ID].SetActive(false);
			
			lerpTimeFinalScore = 0;
			
			analyticsRunEndTime = DateTime.Now;
			analyticsRunLength = analyticsRunEndTime - analyticsRunStartTime;
			
			Metrics.Instance.RunTime = Metrics.Instance.RunTime + analyticsRunLength.TotalSeconds;
			UserInfo.Instance.UpdateRuns((UInt64)analyticsRunLength.TotalSeconds);
			
			saveme.SetActive(false);

			soundController.point=0;
			
			black = true;

			roadManagerInstance.reset();
			uiControl.reset();
			
			((gameCam)cam.GetComponent(typeof(gameCam))).delayTime = 0;
			((gameCam)cam.GetComponent(typeof(gameCam))).go=false;
			
			yield return null;
			
			training.SetActive(false);
			gameScreen.SetActive(false);
			
			first.SetActive(false);
			firstT.SetActive(false);
			Tutorial.SetActive(false);
			tutorialTwo.SetActive(false);
			tutorialThree.SetActive(false);
			tutorialFour.SetActive(false);
			tutorialFive.SetActive(false);
			tutorialSix.SetActive(false);
			tutorialSeven.SetActive(false);
			tutorialEight.SetActive(false);
			tutorialNine.SetActive(false);
			dummyRoadTutorial.SetActive(false);
			
			scoreBoard = true;
			homemenu=false;
			scortoupgrade = true;
			
			((Collider)colF.GetComponent(typeof(Collider))).enabled = true;
			
			yield return null;
			
			settingOn = true;
			
			cam.transform.position = new Vector3(-27.46958f, 29.26073f, -77.20592f);
			cam.transform.localEulerAngles = new Vector3(8.817963f, 161.774f, 0);
			
			retryB=false;
			drone.transform.localPosition = new Vector3(0, -3, 2.44f);
			drone.transform.root.gameObject.SetActive(false);
			Enemy.SetActive(false);
			Time.timeScale =1 ;
			pause.gameObject.SetActive(false);
			
			dummydrone.GetComponent<Rigidbody>().isKinematic = true;
			dummydrone2.GetComponent<Rigidbody>().isKinematic = true;
			dummydrone3.GetComponent<Rigidbody>().isKinematic = true;
			
			dummydrone.SetActive(false);
			dummydrone2.SetActive(false);
			dummydrone3.SetActive(false);
			dummydrone4.SetActive(false);
			dummydrone5.SetActive(false);

			uiControl.savebool = true;
			
			blackscreenplayed = true;
			begin =false;
			pobutt = false;

			buycoinsMenu.SetActive(false);
			
			profilebutt=false;
			time=0.0f;
			
			pomenu=false;
			
			Core.Singleton<PowerUpManager>.Instance[Core.Singleton<PowerUpManager>.Instance.Magnet].Deactivate();
			Core.Singleton<PowerUpManager>.Instance[Core.Singleton<PowerUpManager>.Instance.HeadStart].Deactivate();

			homeB=false;
			
			//CHARACTER SELECTION
			
			totalscore = 0;

			
			emprequired=0;
			
			camSkyBox.SetActive(false);
			
			yield return null;
			StartCoroutine(restart());
			
			// Set after restart has run up to its 0.5 s wait and before Play starts the run.
			mainroad.delayTime=-2;
			
	    }
		
		
		
		/// <summary>
		/// Declines the revive. It ends the game state, resets the chasing cop and moves to the
		/// scoreboard through pauseretry.
		/// </summary>
		public virtual void quit(){
			buyButton.SetActive(false);
			Core.Singleton<GameStateManager>.Instance.GameEnd();
            ((Animator)chasingCop.GetComponent(typeof(Animator))).SetBool("saveme",false);	
			((enemyDrones)chasingCop.GetComponentInParent(typeof(enemyDrones))).Reset();
			StartCoroutine(pauseretry());
		}
		
		// Revive post Save Me Ad
		public virtual void OnReviveClicked() {
			StartCoroutine(resume(false));
		}

		/// <summary>
		/// Revives the crashed run, at a heart cost computed with the same formula as saveMe.
		/// destroyallRe clears the world alongside this coroutine. After 0.2 s the drone is
		/// re-enabled, collision and stumble state are reset, the cop is reset, and the drone
		/// script's strap and distance are set from savemeStrap and savemeDist.
		/// </summary>
		public virtual System.Collections.IEnumerator resume(bool tutorial){
     		int reSpawnersRequired = (int)Mathf.Pow(2, emprequired-1);
			
			// The analytics event name ends with the price, so a two-heart revive logs
			// ..._Continue_2. Tutorial revives are not logged.
			if(!tutorial)
			GameAnalytics.NewDesignEvent("Events:Game Play Events:Popup_Revive_Continue_"+reSpawnersRequired.ToString(),1);
			try{
				// A throw from this subtraction or from the mission tracking jumps to the catch
				// below. That branch swaps the revive button for the buy button and stops the
				// coroutine.
				Core.Singleton<Wallet>.Instance.HeartCount = Core.Singleton<Wallet>.Instance.HeartCount - reSpawnersRequired;
				//Add quests tracking
				MissionManager.Instance.TrackUseSaveMe(1);
			}catch(Exception){
				empButton.SetActive(false);
				buyButton.SetActive(true);
				yield break;

			}
			
			dummydrone.GetComponent<Rigidbody>().isKinematic = true;
			dummydrone2.GetComponent<Rigidbody>().isKinematic = true;
			dummydrone3.GetComponent<Rigidbody>().isKinematic = true;
			dummydrone4.GetComponent<Rigidbody>().isKinematic = true;
			dummydrone5.GetComponent<Rigidbody>().isKinematic = true;
			
			dummydrone.SetActive(false);
			dummydrone2.SetActive(false);
			dummydrone3.SetActive(false);
			dummydrone4.SetActive(false);
			dummydrone5.SetActive(false);
			
			saveme.SetActive(false);

			StartCoroutine(destroyallRe(tutorial));
			
			// The 0.2 s wait gives destroyallRe time to clear the pools before the drone is shown
			// again.
			yield return new WaitForSeconds(0.2f);
			
			drone.transform.root.gameObject.SetActive(true);
			drone.SetActive(true);
			
			settingOn = true;
			gameScreen.SetActive(true);
			((gameCam)cam.GetComponent(typeof(gameCam))).camValuReset();
			//Aesthetics fix for save me
             ((Animator)drone.GetComponent(typeof(Animator))).SetBool("gameOver",false);	
			((Animator)drone.GetComponent(typeof(Animator))).SetBool("saveme",true);		
			droneMesh.SetActive(true);
			selCamera.gameObject.SetActive(false);
			((Collider)colF.GetComponent(typeof(Collider))).enabled = true;
			
			collscript.hit = false;
			((collision)colF.GetComponent(typeof(collision))).hit = false;
			((collisionL)colL.GetComponent(typeof(collisionL))).hit = false;
			((collisionL)colR.GetComponent(typeof(collisionL))).hit = false;
			
			droneScriptInstance.stumble=0;
			droneScriptInstance.outerstumble=false;
			((Animator)chasingCop.GetComponent(typeof(Animator))).SetInteger("accident", 0);
			((Animator)chasingCop.GetComponent(typeof(Animator))).SetBool("stumble", false);
			((enemyDrones)chasingCop.GetComponentInParent(typeof(enemyDrones))).Reset();
						
			for(var i=0; i < MAX_DRONE_COUNT; i++)
				selDrone[i].SetActive(false);
			
			for(var i=0; i < MAX_SCOOTER_COUNT; i++)
				selScooter[i].SetActive(false);
			
			roadManagerInstance.curve=true;
			((Animator)chasingCop.GetComponent(typeof(Animator))).SetBool("saveme",true);		
			
			((droneScript)drone.transform.root.gameObject.GetComponent(typeof(droneScript))).isCrashed=false;
			((droneScript)drone.transform.root.gameObject.GetComponent(typeof(droneScript))).fallen=false;
			((droneScript)drone.transform.root.gameObject.GetComponent(typeof(droneScript))).delaystart=5;
			((droneScript)drone.transform.root.gameObject.GetComponent(typeof(droneScript))).strap= savemeStrap;
			((droneScript)drone.transform.root.gameObject.GetComponent(typeof(droneScript))).dist= savemeDist;
			
			((gameCam)cam.GetComponent(typeof(gameCam))).go=true;
			((gameCam)cam.GetComponent(typeof(gameCam))).move=true;

			mainScreen.SetActive(false);
			profileScreen.SetActive(false);
			pause.gameObject.SetActive(true);
			
			homemenu=false;
			scoreBoard = false;
			coinbutt = false;
			socialbutt = false;
			honorsbutt=false;
			upgradeplayed = false;
			roadManagerInstance.curve=true;
			settingOn = true;
			((Animator)humanCharacter.transform.Find("Animator").GetComponent(typeof(Animator))).SetBool("gameOver",false);	
			((Animator)humanCharacter.transform.Find("Animator").GetComponent(typeof(Animator))).SetBool("saveme",true);		


			((GameScreen)gameScreenPanel.GetComponent(typeof(GameScreen))).pauseButtonActive(true);

		}
		
		/// <summary>
		/// Switches to one screen. For any screen but the game, it plays the click sound and waits
		/// 0.5 s while uiButtonClicked blocks other transitions. Every listed panel and flag is
		/// then set from the key, so at most one of these panels stays active. Example:
		/// SCREEN_STORE turns on buycoinsMenu, sets coinbutt and keeps the black backdrop.
		/// </summary>
		IEnumerator showScreen (string scr) {
			if (canStartGame && ! uiButtonClicked) {
				uiButtonClicked = true;
				
				if(!scr.Equals (SCREEN_GAME)) {
					soundController.uiButtonPress ();
					yield return new WaitForSeconds (0.5f);
				}
				
				black = true;
				// The garage key sets both pomenu and pobutt. Store, social, honors and quick-buy
				// all count as coin screens.
				pomenu = scr.Equals (SCREEN_GARAGE);
				pobutt = scr.Equals (SCREEN_GARAGE);
				coinbutt = scr.Equals (SCREEN_STORE) || scr.Equals (SCREEN_SOCIAL) || scr.Equals (SCREEN_HONORS) || scr.Equals (SCREEN_QUICK_BUY);									
				
				socialbutt = scr.Equals (SCREEN_SOCIAL);
				honorsbutt = scr.Equals (SCREEN_HONORS);
				profilebutt = scr.Equals (SCREEN_PROFILE);
				
				time = 0;
				retryB = false;
				homemenu = false;
				
				settingOn = true;
				scoreBoard = false;
				scortoupgrade = false;
				
				droneScriptInstance.isCrashed = false;
				
				buyButton.SetActive (false);
				empButton.SetActive (scr.Equals (SCREEN_QUICK_BUY));	
				
				// For SCREEN_GAME only gameScreen stays on, and the backdrop below is hidden.
				gameScreen.SetActive (scr.Equals (SCREEN_GAME));				
				mainScreen.SetActive (scr.Equals (SCREEN_MAIN));				
				honorsScreen.SetActive (scr.Equals (SCREEN_HONORS));				
				socialScreen.SetActive (scr.Equals (SCREEN_SOCIAL));
				buycoinsMenu.SetActive (scr.Equals (SCREEN_STORE));				
				profileScreen.SetActive (scr.Equals (SCREEN_PROFILE));				
				missionScreen.SetActive (scr.Equals (SCREEN_MISSION));				
				quickBuyScreen.SetActive (scr.Equals (SCREEN_QUICK_BUY));				
				scoreboardScreen.SetActive (scr.Equals (SCREEN_SCOREBOARD));
				scoreBoardCamera.SetActive (scr.Equals (SCREEN_SCOREBOARD));
				selCamera.gameObject.SetActive (scr.Equals (SCREEN_PROFILE));
				
				blackScreen.gameObject.SetActive (!scr.Equals (SCREEN_GAME));
				
				// Selection models are hidden on every screen change.
				for (int i = 0; i < MAX_DRONE_COUNT; i++)
					selDrone [i].SetActive (false);
				
				for (int i = 0; i < MAX_SCOOTER_COUNT; i++)
					selScooter [i].SetActive (false);
				
				// For SCREEN_GAME there is no wait, so the guard is released within the same call
				// that set it.
				uiButtonClicked = false;
			}
		}
		
		/// <summary>
		/// Chooses the vehicle object from the selected vehicle ID, falling back to ID 0 if the
		/// lookup throws. IDs 0, 1 and 2 map to drone1, drone2 and drone3; ID 3 maps to drone5 and
		/// ID 4 to drone4. Any other ID keeps the object drone already referenced.
		/// </summary>
		private void getPlayerScooterSelection() {
			drone1.SetActive (false);
			drone2.SetActive (false);
			drone3.SetActive (false);
			drone4.SetActive (false);
			drone5.SetActive (false);

			int scooterIndex=0;
			
			try{
				scooterIndex = Core.Singleton<VehicleManager>.Instance.SelectedVehicle.ID;
			}catch(Exception){
			}
			
			if (scooterIndex == SCOOTER_BING)
				drone = drone1;
			else if (scooterIndex == SCOOTER_BANDIT)
				drone = drone2;
			else if (scooterIndex == SCOOTER_MINOTAUR)
				drone = drone3;
			else if (scooterIndex == SCOOTER_HIMALAYAN_DRAGON)
				drone = drone5;
			else if (scooterIndex == SCOOTER_STAR_LIGHT)
				drone = drone4;
			currentFocusScooter = scooterIndex;
			drone.transform.root.gameObject.SetActive (true);
			drone.SetActive (true);
			// droneMesh and droneScriptInstance follow the chosen vehicle.
			// getPlayerCharacterSelection relies on them being set.
			droneMesh = drone.transform.Find ("Scooter_Mesh").gameObject;
			droneScriptInstance = (droneScript)drone.transform.root.GetComponent(typeof(droneScript));
			
			//Colliders
			colliders.reset();

		}
		
		/// <summary>
		/// Chooses the rider model from the selected character ID, falling back to 0 if the lookup
		/// throws, and mounts it on the current vehicle. The rider is reparented under the
		/// Scooter_Mesh of droneScriptInstance.banko, placed at a fixed seat offset and turned 180
		/// degrees. getPlayerScooterSelection must run first.
		/// </summary>
		private void getPlayerCharacterSelection() {
			
			int characterIndex=0;
			
			try{
				characterIndex = Core.Singleton<CharacterManager>.Instance.SelectedCharacter.ID;
			}catch(Exception){
			}
			
			
			humanCharacter_01.SetActive (false);
			humanCharacter_02.SetActive (false);
			humanCharacter_03.SetActive (false);
			humanCharacter_04.SetActive (false);
			humanCharacter_05.SetActive (false);
			
			if (characterIndex == TEEN_GIRL)
				humanCharacter = humanCharacter_01;
			else if (characterIndex == TEEN_BOY)
				humanCharacter = humanCharacter_02;
			else if (characterIndex == SARDAR)
				humanCharacter = humanCharacter_03;
			else if (characterIndex == MARATHI_GIRL)
				humanCharacter = humanCharacter_04;
			else if (characterIndex == TEEN_BOY_CRICKET)
				humanCharacter = humanCharacter_05;
			
			droneScriptInstance.character = humanCharacter.transform.Find("Animator");			
			currentFocusDrone = characterIndex;
			humanCharacter.transform.gameObject.SetActive(true);
			humanCharacter.transform.parent = droneScriptInstance.banko.Find("Scooter_Mesh").transform;
			humanCharacter.transform.localPosition = new Vector3(0, 2.421486f, 1.36f);
			humanCharacter.transform.localEulerAngles = new Vector3(0, -180, 0);
		}
		
		/// <summary>
		/// Returns each pooled object to an idle state. Objects with a BaseObstacle are released
		/// through free and nothing else. The rest are optionally detached to the scene root and
		/// then set active or inactive; every call in this class passes active false.
		/// </summary>
		private void processObjectPool(System.Collections.Generic.List<GameObject> objPool, bool active, bool resetTransform) {
			foreach(GameObject pooledObject in objPool) {
				if(pooledObject.GetComponent(typeof(BaseObstacle))) {
					((BaseObstacle)pooledObject.GetComponent(typeof(BaseObstacle))).free ();
					continue;
				}	
				
				if(resetTransform)
					pooledObject.transform.parent = null;
				
				pooledObject.SetActive(active);
			}
		}
		
		public virtual void showNotEnoughCoins(){
			NotEnoughCoins.SetActive(true);
		}
		
		/// <summary>
		/// The first call stores the current time in PlayerPrefs as a DateTime binary string. Later
		/// calls set difference to the time elapsed since that stored moment. The stored value is
		/// not rewritten here.
		/// </summary>
		public virtual void checkTimeElapsed(){
			String value = null;
			
			value = PlayerPrefs.GetString("date");
			if(String.IsNullOrEmpty(value))
				PlayerPrefs.SetString("date", DateTime.Now.ToBinary().ToString());
			else
			{
				currentDate = DateTime.Now;
				value = null;
				value = PlayerPrefs.GetString("date");
				long dateBinary = Convert.ToInt64(value);
				
				oldDate = DateTime.FromBinary(dateBinary);
				difference = currentDate.Subtract(oldDate);
			}
		}
		
		/// <summary>
		/// Fills and opens the shared alert dialog through SendMessage. Header, description and
		/// modal are set before showDialog, so the dialog opens with the new content. Without a
		/// linked alert screen it only logs an error.
		/// </summary>
		public virtual void showGenericAlert(string header, string description, bool modal) {
			if(genericAlertScreen) {
				genericAlertScreen.SetActive(true);
				genericAlertScreen.SendMessage("setHeader", header);
				genericAlertScreen.SendMessage("setDescription", description);
				genericAlertScreen.SendMessage("setModal", modal);
				genericAlertScreen.SendMessage("showDialog");
			}
			else
				Debug.LogError("Did not find GenericAlertScreen linked to UIManager!");
			
		}
		
		public virtual void showComingSoonPopup() {
			comingSoonScreen.SetActive(true);
			comingSoonScreen.SendMessage("showDialog");
		}	
		
		/// <summary>
		/// Messages that announce work in progress open as modal. Messages that report a result
		/// open as non-modal.
		/// </summary>
		public virtual void showPurchaseNotif() {
			showGenericAlert("ALERT", "YOUR PURCHASE IS BEING PROCESSED, PLEASE WAIT !", true);
		}
		
		public virtual void showCannotPurchsePopup() {
			showGenericAlert("CANNOT BUY", "YOU CANNOT BUY FROM THE STORE BECAUSE YOU ARE NOT CONNECTED TO THE INTERNET !", false);
		}
		
		public virtual void showCannotRestorePopup() {
			showGenericAlert("FAILED", "YOU CANNOT RESTORE BECAUSE YOU ARE NOT CONNECTED TO THE INTERNET !", false);
		}
		
		public virtual void showPurchseSuccessfulPopup(string itemName) {
			showGenericAlert("SUCCESS", "YOU HAVE SUCCESSFULLY PURCHASED '" + itemName + "' FROM THE STORE !", false);
		}
		
		public virtual void showPurchseFailedPopup() {
			showGenericAlert("FAILED", "YOU HAVE BEEN UNABLE TO PURCHASE THE ITEM !", false);
		}
		
		public virtual void showPurchseCancelledPopup() {
			showGenericAlert("CANCELLED", "YOU HAVE CANCELLED THE PURCHASE OF THE ITEM !", false);
		}
		public virtual void showPurchaseRestoreSuccess(bool success) {
			string status = "SUCCESS";
			string restoreMsg = "YOUR PURCHASES HAVE BEEN RESTORED !";
			if(!success) {
				status = "FAILED";
				restoreMsg = "COULD NOT RESTORE. TRY AGAIN LATER !";
			}
			showGenericAlert(status, restoreMsg, false);
		}
		
		public virtual void showPurchaseRestoreNotif() {
			showGenericAlert("ALERT", "YOUR PURCHASES ARE BEING RESTORED, PLEASE WAIT !", true);
		}
		
		/// <summary>
		/// Forwards a purchased item ID to the store menu when it is open, and asks an open
		/// scoreboard to hide its button.
		/// </summary>
		public virtual void hidePurchasedItemInStore(string itemId) {
			if(buycoinsMenu.activeInHierarchy)
				buycoinsMenu.SendMessage("hidePurchasedItemInStore", itemId);
			if(scoreboardScreen.activeInHierarchy)
				scoreboardScreen.SendMessage ("hideButton");
		}
	
		
		public virtual void showFBLogoutPopup() {
			showGenericAlert("LOGOUT", "YOU HAVE SUCCESSFULLY LOGGED OUT OF FACEBOOK!", false);
		}
		
		
		
		public virtual void CloseGenericAlertScreen() {
			genericAlertScreen.SetActive(false);
		}
		
		public virtual void CloseApplication() {
			Application.Quit();
		}
		
		public virtual void Main () {}
		
	}
