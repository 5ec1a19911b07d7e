/*
 * Builds the Main scene object by object through one shared Builder, addressing each object by a
 * slash path. One part creates an object and later parts fetch it with B.At. Build makes an
 * instance and runs Make once. Make calls the part methods in a fixed order, and the wiring
 * methods last. The properties keep the main components (UiManager, InGameUI, SoundController, the
 * managers, GameScreen), so the wiring steps and other partial files can assign them to one
 * another's fields. Art is replaced by blank materials and sprites, and sound by silent clips of
 * set lengths.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
	/// <summary>
	/// The Main scene: every object the scripts find by name or path or hold in a public field,
	/// with the components they cast it to, the tags and layers they check, the pool templates
	/// (kept inactive under "Prefabs", as prefab assets are outside the scene) and blank
	/// placeholders for art and sound. The numbers come from <see cref="Inspector"/>.
	/// Built inside Engine.LoadScene, so every object exists before the first Awake.
	/// </summary>
	public sealed partial class MainScene
	{
		/// <summary>
		/// Every part of MainScene uses this single Builder, so a path made in one part can be
		/// fetched in any later part.
		/// </summary>
		public readonly Builder B = new Builder();

		/// <summary>
		/// The setters are private, so these are only set by the part methods during Make.
		/// </summary>
		public UiManager UiManager { get; private set; }
		public InGameUI InGameUI { get; private set; }
		public SoundController Sound { get; private set; }
		public droneScript Drone { get; private set; }
		public roadManager RoadManager { get; private set; }
		public obstacleManager Pools { get; private set; }
		public ObstacleContainerManager Containers { get; private set; }
		public GameScreen GameScreen { get; private set; }

		/// <summary>
		/// The scene is usable only after Make has run through every part, which Build does before
		/// returning it.
		/// </summary>
		public static MainScene Build()
		{
			var scene = new MainScene();
			scene.Make();
			return scene;
		}

		void Make()
		{
			// Engine.LoadScene gives Awake then OnEnable in the order components are added, so the
			// managers come first (others find them in OnEnable), then the player's trigger boxes
			// (UiManager.OnEnable resets them), the screens, UIManager, the player (its OnEnable
			// reads UIManager) and the rest. Objects referred to before their part is built are
			// made by path and get their components in their own part.
			Managers();
			// The wiring steps below come last because they fetch objects from every part. For
			// example, WireUiManager reads the Player's droneScript and the start piece's
			// mainRoadScript.
			PlayerColliders();
			Screens();
			UiManagerObject();
			Player();
			World();
			Roads();
			TutorialRoads();
			Prefabs();
			Pickups();
			WireUiManager();
			WireScreens();
			WirePlayer();
		}

		static Material Mat() => new Material();

		// A blank sound of that many seconds (AudioSource.isPlaying turns false at its end).
		static AudioClip Clip(string name, float seconds) => AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false);
		/// <summary>
		/// Without a length, a clip lasts Inspector.Sound.EffectSeconds. The music clips pass
		/// MusicSeconds instead.
		/// </summary>
		static AudioClip Clip(string name) => Clip(name, Inspector.Sound.EffectSeconds);

		// ---- managers ----

		void Managers()
		{
			// RoadManager is made first, so World can give it to SkyBoxSphere.roadman and the road
			// pool can add its pieces to roadPoolRoad.
			RoadManager = B.Add<roadManager>("RoadManager");
			Pools = B.Add<obstacleManager>("ObstaclesManager");
			// The field name MiniumObstacleDis is spelled as obstacleManager declares it.
			Pools.MiniumObstacleDis = Inspector.Pools.MinimumObstacleDistance;
			Containers = B.Add<ObstacleContainerManager>("Managers/ObstacleContainerManager");

			// roadManager bends these with SetFloat("_Curvature", ...); blank materials.
			roadManager r = RoadManager;
			// Each field gets its own blank material from a separate Mat call, so no two of them
			// share one instance.
			r.mat = Mat(); r.matObs = Mat(); r.matCoins = Mat(); r.enemydroneMat = Mat(); r.enemyshadowMat = Mat();
			r.road2mat1 = Mat(); r.road3mat1 = Mat(); r.road3mat2 = Mat(); r.road4mat1 = Mat(); r.road4mat2 = Mat();
			r.workerdronemat1 = Mat(); r.workerdronemat2 = Mat(); r.platformLights = Mat(); r.centreObstacle = Mat();
			r.cow = Mat(); r.dog = Mat(); r.obstacleshadow = Mat(); r.stumbleTransparent = Mat(); r.stumbleSides = Mat();
			r.empGlow = Mat(); r.obstacleLight = Mat(); r.Magnet = Mat(); r.powerUpMaterial = Mat(); r.tunnelM = Mat();
			r.suv = Mat(); r.ind = Mat(); r.rampArrow = Mat(); r.powerupEffect = Mat();
		}

		// ---- the player's trigger boxes ----

		void PlayerColliders()
		{
			// Four trigger boxes sit under one Colliders_script parent. Only the front box is
			// tagged "frontcollider". The left and right boxes share SideSize and the collisionL
			// script, and differ only in their centres.
			B.Add<Colliders_script>("Collider_Objects");
			B.Box("Collider_Objects/DroneFrontCollider", Inspector.PlayerColliders.FrontCenter, Inspector.PlayerColliders.FrontSize, "frontcollider").isTrigger = true;
			// This front-box collision component is the one the roads, the markers,
			// UiManager.collscript and Sound.collide all fetch.
			B.Add<collision>("Collider_Objects/DroneFrontCollider");
			B.Box("Collider_Objects/DroneLCollider", Inspector.PlayerColliders.LeftCenter, Inspector.PlayerColliders.SideSize, "Untagged").isTrigger = true;
			B.Add<collisionL>("Collider_Objects/DroneLCollider");
			B.Box("Collider_Objects/DroneRCollider", Inspector.PlayerColliders.RightCenter, Inspector.PlayerColliders.SideSize, "Untagged").isTrigger = true;
			B.Add<collisionL>("Collider_Objects/DroneRCollider");
			B.Box("Collider_Objects/DroneCopCollider", Inspector.PlayerColliders.CopCenter, Inspector.PlayerColliders.CopSize, "Untagged").isTrigger = true;
			B.Add<CopCollider>("Collider_Objects/DroneCopCollider");
		}

		// ---- UIManager ----

		void UiManagerObject()
		{
			// All three components sit on one UIManager object and are added in this order, which
			// sets the order of their callbacks.
			UiManager = B.Add<UiManager>("UIManager");
			InGameUI = B.Add<InGameUI>("UIManager");
			Sound = B.Add<SoundController>("UIManager");

			SoundController s = Sound;
			s.click = Clip("click"); s.explode = Clip("explode"); s.jump = Clip("jump"); s.magic = Clip("magic");
			s.magnet = Clip("magnet"); s.rattle = Clip("rattle"); s.rocket = Clip("rocket"); s.rExplode = Clip("rExplode");
			s.shoot = Clip("shoot"); s.swipe = Clip("swipe"); s.whip = Clip("whip"); s.takeOff = Clip("takeOff");
			s.tunnelSound = Clip("tunnel"); s.crashLowSpeedSound = Clip("crash"); s.headStartAC = Clip("headStart");
			s.droneStartAC = Clip("droneStart"); s.uiButtonPressAC = Clip("uiButton"); s.profileSelectPressAC = Clip("profileSelect");
			s.start = Clip("start"); s.pointsound = Clip("point");
			// diesounds holds exactly two clips.
			s.diesounds = new[] { Clip("die1"), Clip("die2") };
			s.mainMenuMusic = Clip("menuMusic", Inspector.Sound.MusicSeconds);
			s.highScoreAC = Clip("highScoreMusic", Inspector.Sound.MusicSeconds);
			// There is one track per GameTracks, named gameMusic1 upward. For example, 3 gives
			// gameMusic1 to gameMusic3 at indexes 0 to 2, and 0 leaves the list empty.
			s.backgroundMusicList = new AudioClip[Inspector.Sound.GameTracks];
			for (int i = 0; i < s.backgroundMusicList.Length; i++) s.backgroundMusicList[i] = Clip("gameMusic" + (i + 1), Inspector.Sound.MusicSeconds);
		}

		/// <summary>
		/// This assigns UiManager every object it holds, then InGameUI's and SoundController's
		/// cross-references. It needs every earlier part built, since each reference is fetched by
		/// path.
		/// </summary>
		void WireUiManager()
		{
			UiManager u = UiManager;
			u.camSkyBox = B.At("SkyBox");
			u.pause = B.At("GameScreen/Panel/PauseButton");
			u.buycoinsMenu = B.At("BuyCoinsMenu");
			u.blackScreen = B.At("BlackScreen").GetComponent<GUITexture>();
			u.missionCompletePopUp = B.At("MissionCompletePopUp");
			u.completedMission = B.At("MissionCompletePopUp/CompletedMission").GetComponent<Text>();
			u.nextMission = B.At("MissionCompletePopUp/NextMission").GetComponent<Text>();
			u.multiplier = B.At("MissionCompletePopUp/Multiplier").GetComponent<Text>();
			u.mainScreenHighScore = B.At("MainScreen/HighScore");
			u.highScoreText = B.At("MainScreen/HighScore/HighScoreText");
			u.chasingCop = B.At("Enemy/EnemyDrones/CopRig");

			// The five vehicle paths for indexes 0 to 4 fill drone1 to drone5, and the rider paths
			// fill humanCharacter_01 to _05 the same way.
			u.drone1 = B.At(VehiclePath(0));
			u.drone2 = B.At(VehiclePath(1));
			u.drone3 = B.At(VehiclePath(2));
			u.drone4 = B.At(VehiclePath(3));
			u.drone5 = B.At(VehiclePath(4));
			// The scripts read uiMan.drone and uiMan.humanCharacter in OnEnable before UiManager
			// picks the selection, so they start at the first vehicle and rider.
			u.drone = u.drone1;
			u.humanCharacter_01 = B.At(RiderPath(0));
			u.humanCharacter_02 = B.At(RiderPath(1));
			u.humanCharacter_03 = B.At(RiderPath(2));
			u.humanCharacter_04 = B.At(RiderPath(3));
			u.humanCharacter_05 = B.At(RiderPath(4));
			u.humanCharacter = u.humanCharacter_01;

			u.cam = B.At("Main Camera");
			// mainroad is the mainRoadScript added to Road_Start. first is Road_00 and firstT is
			// the start piece itself.
			u.mainroad = B.At(StartPiece).GetComponent<mainRoadScript>();
			u.first = B.At(FirstPiece);
			u.firstT = B.At(StartPiece);
			u.Tutorial = B.At(TutorialPiece(0));
			u.tutorialTwo = B.At(TutorialPiece(1));
			u.tutorialThree = B.At(TutorialPiece(2));
			u.tutorialFour = B.At(TutorialPiece(3));
			u.tutorialFive = B.At(TutorialPiece(4));
			u.tutorialSix = B.At(TutorialPiece(5));
			u.tutorialSeven = B.At(TutorialPiece(6));
			u.tutorialEight = B.At(TutorialPiece(7));
			u.tutorialNine = B.At(TutorialPiece(8));
			u.dummyRoadTutorial = B.At(TutorialEndPiece);
			// These five dummy drones match the DummyDrone1 to DummyDrone5 that World makes with
			// Rigidbodies.
			u.dummydrone = B.At("DummyDrones/DummyDrone1");
			u.dummydrone2 = B.At("DummyDrones/DummyDrone2");
			u.dummydrone3 = B.At("DummyDrones/DummyDrone3");
			u.dummydrone4 = B.At("DummyDrones/DummyDrone4");
			u.dummydrone5 = B.At("DummyDrones/DummyDrone5");

			u.mainScreen = B.At("MainScreen");
			u.profileScreen = B.At("ProfileScreen");
			u.profileSelectionCamera = B.At("ProfileSelectionCamera");
			u.gameScreen = B.At("GameScreen");
			u.storeScreen = B.At("BuyCoinsMenu");
			u.questScreen = B.At("QuestScreen");
			u.notEnoughResourcesScreen = B.At("NotEnoughResourcesScreen");
			u.gameScreenPanel = B.At("GameScreen/Panel");
			u.scoreboardScreen = B.At("ScoreBoardScreen");
			u.scoreBoardCamera = B.At("ScoreBoardCamera");
			u.detailedScoreInfo = B.At("ScoreBoardScreen/DetailedScoreInfo");
			u.scoreboardPanel = B.At("ScoreBoardScreen/ScoreboardPanel");
			u.scoreboardPanelText = B.At("ScoreBoardScreen/ScoreboardPanel/ScoreText");
			u.coinInfo = B.At("ScoreBoardScreen/CoinInfo");
			u.SettingsScreen = B.At("SettingsScreen");
			u.quickBuyScreen = B.At("QuickBuyScreen");
			u.honorsScreen = B.At("HonorsScreen");
			u.socialScreen = B.At("SocialScreen");
			u.contestScreen = B.At("ContestScreen");
			u.missionScreen = B.At("MissionScreen");
			u.genericAlertScreen = B.At("GenericAlertScreen");
			u.comingSoonScreen = B.At("ComingSoonScreen");
			u.quitScreen = B.At("QuitScreen");
			u.upgradeScreen = B.At("UpgradeScreen");

			u.Enemy = B.At("Enemy");
			u.enemydrones = B.At("Enemy/EnemyDrones");
			u.shield = B.At("Player/Shield");
			u.colF = B.At("Collider_Objects/DroneFrontCollider");
			u.colL = B.At("Collider_Objects/DroneLCollider");
			u.colR = B.At("Collider_Objects/DroneRCollider");
			// collscript is the collision on the front box, and Sound.collide is set to the same
			// component below.
			u.collscript = u.colF.GetComponent<collision>();
			u.saveme = B.At("SaveMeButton");
			u.empButton = B.At("SaveMeButton/EmpButton");
			u.buyButton = B.At("SaveMeButton/BuyButton");
			u.adIcon = B.At("SaveMeButton/AdIcon");
			u.bgNoAds = B.At("SaveMeButton/BgNoAds");
			u.bgAds = B.At("SaveMeButton/BgAds");
			u.highScoreScreen = B.At("HighScoreScreen");
			u.playerIcon = B.At("HighScoreScreen/PlayerIcon");
			u.characterIconList = new Sprite[Inspector.Ui.Characters];
			for (int i = 0; i < u.characterIconList.Length; i++) u.characterIconList[i] = new Sprite();
			// Clone gives UiManager its own array copy, so writing into its elements does not
			// change the Inspector arrays. The descFull copy below works the same way.
			u.playerIconPos = (Vector3[])Inspector.Ui.PlayerIconPos.Clone();
			u.popUpBook = B.At("PopUpBook");
			u.descFull = (string[])Inspector.Ui.VehicleDescriptions.Clone();
			u.NotEnoughCoins = B.At("NotEnoughCoins");

			// UiManager.Start sets the "Title" style's font of this skin.
			u.gSkin = new GUISkin();
			u.uiControl = InGameUI;
			u.poolMag = Pools;
			u.soundController = Sound;

			// Each list's length comes from the same Inspector count that World's loops use when
			// making these objects, so indexes 0 to count-1 line up.
			u.selDrone = Children(SelectionCharacters, Inspector.Ui.Characters);
			u.selScooter = Children(SelectionVehicles, Inspector.Ui.Vehicles);
			u.selHelmet = Children(SelectionHelmets, Inspector.Ui.Helmets);
			u.crashCharacters = Children("CrashCharacters/Crash_", Inspector.Ui.Characters);
			u.selCamera = B.At("SelectionCamera");
			u.characterTab = B.At("ProfileScreen/CharacterTab");
			u.vehicleTab = B.At("ProfileScreen/VehicleTab");
			u.helmetTab = B.At("ProfileScreen/HelmetTab");
			u.characterPanel = B.At("ProfileScreen/CharacterPanel");
			u.vehiclePanel = B.At("ProfileScreen/VehiclePanel");
			u.helmetPanel = B.At("ProfileScreen/HelmetPanel");
			u.helmetSelectedModel = B.At("ProfileScreen/HelmetSelectedModel");

			u.blobshadow = B.At("BlobShadowProjector");
			u.training = B.At("GameScreen/Panel/Training");
			u.menuButton = B.At("MainScreen/MenuButton");
			u.droneSelectionCanvas = B.At("DroneSelectionCanvas");
			u.HighScoreParticle = B.At("HighScoreParticle");
			u.pauseScreen = B.At("PauseScreen");
			u.inGame = B.At("GameScreen/Panel/FriendsImage").GetComponent<InGameFriendImage>();
			u.countDown = B.At("CountDown");
			u.whiteFade = B.At("WhiteFade");
			u.forcedUpdateScreen = B.At("ForcedUpdateScreen");

			InGameUI g = InGameUI;
			g.pauseB = u.pause;
			g.playB = B.At("PauseScreen/ResumeButton");
			g.restart = B.At("PauseScreen/RestartButton");
			g.uiManagerInstance = u;
			// scoot and scorerD are the same droneScript, fetched from Player, and Sound.drone
			// gets it too.
			g.scoot = B.At("Player").GetComponent<droneScript>();
			g.scorerD = g.scoot;
			g.tutorialText = B.At("GameScreen/Panel/TutorialText");
			g.PauseScreen = u.pauseScreen;
			g.countDown = u.countDown;
			g.headStartButton = B.At("GameScreen/Panel/HeadStartButton");
			g.cam1 = B.At("Main Camera").GetComponent<Camera>();

			Sound.drone = g.scoot;
			Sound.collide = u.collscript;
		}

		/// <summary>
		/// Children fetches prefix plus 1 to count. For example, "CrashCharacters/Crash_" with 3
		/// gives Crash_1 to Crash_3 at indexes 0 to 2, and a count of 0 gives an empty array.
		/// </summary>
		GameObject[] Children(string prefix, int count)
		{
			var list = new GameObject[count];
			for (int i = 0; i < count; i++) list[i] = B.At(prefix + (i + 1));
			return list;
		}
	}
}
