/*
 * Builds the menu, in-run HUD, pop-up, store, settings, dialog and upgrade screens as objects at
 * fixed slash paths, adding the screen scripts, animators and text components that other scripts
 * cast those objects to. Screens runs early in Make, so later parts (the roads, markers, UiManager
 * wiring) can fetch these objects by path with B.At. WireScreens runs near the end, after
 * WireUiManager, because it copies UiManager's selDrone, selScooter and selHelmet arrays. If it
 * ran before WireUiManager, it would copy them before they are filled. A path renamed here must be
 * renamed at every B.At that reads it.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
	/// <summary>The screens: menus, the in-run HUD, pop-ups and dialogs.</summary>
	public sealed partial class MainScene
	{
		/// <summary>
		/// Several HUD paths here are also read in the road file: Marker takes TutorialDialog,
		/// Directions and CoinCount/Text, and the start and tutorial pieces take DoubleTap and
		/// Training.
		/// </summary>
		void Screens()
		{
			// Main menu (shown at start). UiManager writes the high score into the TextMesh.
			B.Screen("MainScreen");
			B.Add<Animator>("MainScreen");
			B.Add<Animator>("MainScreen/HighScore");
			B.TextMesh("MainScreen/HighScore/HighScoreText", "0");
			B.Off("MainScreen/Tutorial_Panel");
			B.Obj("MainScreen/MenuButton");

			// In-run HUD. GameScreen (on Panel) takes its canvas size from the parent's RectTransform.
			B.Screen(B.Off("GameScreen"));
			B.Add<RectTransform>("GameScreen");
			// The GameScreen property set here is what WireScreens fills in, so this component
			// must exist before the wiring step.
			GameScreen = B.Add<GameScreen>("GameScreen/Panel");
			B.Text("GameScreen/Panel/Distance/Text", "0");
			// This text object is the coinCollection that each tap and dialog marker receives.
			B.Text("GameScreen/Panel/CoinCount/Text", "0");
			B.Add<Animator>("GameScreen/Panel/CoinCount/Text");
			B.Add<CoinCollectionScore>("GameScreen/Panel/CoinCount/Text");
			B.Obj("GameScreen/Panel/PauseButton");
			B.Off("GameScreen/Panel/HeadStartButton");
			B.Add<Animator>("GameScreen/Panel/HeadStartButton");
			B.Text("GameScreen/Panel/HelmetCount/Text", "X 0");
			// The same TutorialDialog object becomes GameScreen.tutorialDialog and
			// GameScreen.tutorialDialogImage, and every marker's tutorialDialog.
			B.Off("GameScreen/Panel/TutorialDialog");
			B.Text("GameScreen/Panel/TutorialDialog/Text", "");
			B.Off("GameScreen/Panel/PowerUpsDialogImage1");
			B.Off("GameScreen/Panel/PowerUpsDialogImage2");
			B.Off("GameScreen/Panel/Directions");
			B.Add<Animator>("GameScreen/Panel/Directions");
			B.Off("GameScreen/Panel/SkipIntro");
			B.Off("GameScreen/Panel/HelmetBuyPopUp");
			B.Off("GameScreen/Panel/JumpActionAllowed");
			B.Off("GameScreen/Panel/DuckActionAllowed");
			B.Add<InGameFriendImage>("GameScreen/Panel/FriendsImage");
			B.Obj("GameScreen/Panel/MissionStatus");
			B.Off("GameScreen/Panel/TaskCompletionPopUp");
			B.Text("GameScreen/Panel/TaskCompletionPopUp/Description", "");
			B.Off("GameScreen/Panel/FeedbackText");
			B.Text("GameScreen/Panel/FeedbackText", "");
			B.Add<Animator>("GameScreen/Panel/FeedbackText");
			// DoubleTap is handed to mainRoadScript, Tutorialroadscript and takePower, and
			// Training becomes UiManager.training and Tutorialroadscript.tutorial.
			B.Off("GameScreen/Panel/DoubleTap");
			B.Off("GameScreen/Panel/Training");
			B.Off("GameScreen/Panel/TutorialText");
			// Power-up meters (PowerupMeterManager): each fills its CountdownImage.
			B.Off("GameScreen/Panel/MeterShield");
			// World hands the two meter parents to PowerupMeterManager, so the child names
			// CountdownImage and the Image components must stay as they are.
			B.Add<Image>("GameScreen/Panel/MeterShield/CountdownImage");
			B.Off("GameScreen/Panel/MeterMagnet");
			B.Add<Image>("GameScreen/Panel/MeterMagnet/CountdownImage");

			// Save me: UiManager finds the two heart texts by path once the offer is shown.
			B.Screen(B.Off("SaveMeButton"));
			B.Text("SaveMeButton/WalletHeartCount", "0");
			B.Text("SaveMeButton/HeartCount", "1");
			B.Obj("SaveMeButton/EmpButton");
			// These four children become UiManager.buyButton, adIcon, bgNoAds and bgAds. EmpButton
			// is its empButton.
			B.Off("SaveMeButton/BuyButton");
			B.Off("SaveMeButton/AdIcon");
			B.Obj("SaveMeButton/BgNoAds");
			B.Off("SaveMeButton/BgAds");

			B.Screen(B.Off("PauseScreen"));
			B.Obj("PauseScreen/ResumeButton");
			B.Obj("PauseScreen/RestartButton");
			// The countdown after a resume; CountDown.Disable (an animation event at its end)
			// switches off its parent.
			B.Screen(B.Off("CountDown"));
			// The Counter's ingameUI is set later in WireScreens, once InGameUI exists.
			B.Add<CountDown>("CountDown/Counter");

			// Scoreboard. UiManager fills the detailed texts by path and the score TextMesh.
			B.Screen(B.Off("ScoreBoardScreen"));
			B.Add<Animator>("ScoreBoardScreen");
			B.Add<ScoreBoardScreenFTUE>("ScoreBoardScreen");
			// This TextMesh is also UiManager.scoreboardPanelText, and its parent ScoreboardPanel
			// is the simple panel that ShowDetailedScoreInfo switches against DetailedScoreInfo.
			B.TextMesh("ScoreBoardScreen/ScoreboardPanel/ScoreText", "0");
			B.Off("ScoreBoardScreen/DetailedScoreInfo");
			B.Text("ScoreBoardScreen/DetailedScoreInfo/CoinCount", "0");
			B.Text("ScoreBoardScreen/DetailedScoreInfo/CoinCount/Text", "Coins");
			B.Text("ScoreBoardScreen/DetailedScoreInfo/TotalScore", "0");
			B.Text("ScoreBoardScreen/DetailedScoreInfo/Distance/Text", "0");
			B.Text("ScoreBoardScreen/DetailedScoreInfo/BonusMultiplier/BonusText", "");
			B.Text("ScoreBoardScreen/DetailedScoreInfo/BonusMultiplier/ResultScore", "0");
			B.Text("ScoreBoardScreen/CoinInfo/Text", "0");
			B.Obj("ScoreBoardScreen/HealthInfo");
			// The button to the store's offer, hidden once something is bought (hideButton).
			B.Add<ScoreBoardBuyButton>("ScoreBoardScreen").buyButton = B.Obj("ScoreBoardScreen/BuyButton");
			B.Add<Animator>("ScoreBoardScreen/ScoreInfoButton");
			B.Add<ScoreInfoButton>("ScoreBoardScreen/ScoreInfoButton");
			// One object carries the Animator, ScoreInfoButton and ShowDetailedScoreInfo.
			// WireScreens gives ScoreInfoButton that same Animator and gives ShowDetailedScoreInfo
			// the two score panels.
			B.Add<ShowDetailedScoreInfo>("ScoreBoardScreen/ScoreInfoButton");

			B.Screen(B.Off("HighScoreScreen"));
			B.Add<HighScoreScreen>("HighScoreScreen");
			B.Text("HighScoreScreen/Panel/scoreText", "0");
			// The Image on PlayerIcon becomes UiManager.playerIcon. UiManager also receives
			// characterIconList and playerIconPos in WireUiManager.
			B.Add<Image>("HighScoreScreen/PlayerIcon");

			B.Screen(B.Off("MissionCompletePopUp"));
			B.Text("MissionCompletePopUp/CompletedMission", "");
			B.Text("MissionCompletePopUp/NextMission", "");
			B.Text("MissionCompletePopUp/Multiplier", "");

			// Profile (character, vehicle and helmet tabs); the helmet tab shows the helmet in focus.
			B.Screen(B.Off("ProfileScreen"));
			B.Obj("ProfileScreen/CharacterTab");
			B.Obj("ProfileScreen/VehicleTab");
			// HelmetScreen's helmetModels is set in WireScreens to the same array as
			// UiManager.selHelmet.
			B.Add<HelmetScreen>("ProfileScreen/HelmetTab");
			B.Obj("ProfileScreen/CharacterPanel");
			B.Obj("ProfileScreen/VehiclePanel");
			B.Obj("ProfileScreen/HelmetPanel");
			// HelmetSelectedModel is shared: it is UiManager.helmetSelectedModel and
			// GameScreen.helmetSelectionModel.
			B.Off("ProfileScreen/HelmetSelectedModel");
			// The tutorial's helmet shop (GameScreen.ShowTutorialProfileScreen).
			B.Screen(B.Off("TutorialProfileScreen"));
			B.Obj("TutorialProfileScreen/BuyHelmetButton");
			// The camera and character for the tutorial shop sit at the root, not under the
			// screen, and GameScreen holds both.
			B.Off("TutorialProfileScreenCamera");
			B.Off("TutorialProfileScreenCharacter");

			// The store (UiManager.buycoinsMenu and storeScreen, the one screen that showScreen opens
			// and Escape closes): one button per item, named after its store id.
			B.Screen(B.Off("BuyCoinsMenu"));
			BuyCoinsMenu store = B.Add<BuyCoinsMenu>("BuyCoinsMenu");
			// The array has one slot per StoreItems id. For example, ids "a" and "b" give
			// BuyCoinsMenu/Items/a at index 0 and Items/b at index 1, and an empty list gives no
			// buttons.
			store.itemButtons = new GameObject[Inspector.Ui.StoreItems.Length];
			for (int i = 0; i < store.itemButtons.Length; i++) store.itemButtons[i] = B.Obj("BuyCoinsMenu/Items/" + Inspector.Ui.StoreItems[i]);
			// Settings: the sound and music switches (toggleSound, toggleMusic) with their ON/OFF texts.
			B.Screen(B.Off("SettingsScreen"));
			SettingsScreen settings = B.Add<SettingsScreen>("SettingsScreen");
			settings.soundText = B.Text("SettingsScreen/Sound/Text", "");
			settings.musicText = B.Text("SettingsScreen/Music/Text", "");
			// Screens with no content of their own. NotEnoughCoins is also held by UpgradeScreen
			// and UiManager, which fetch it by this name.
			foreach (string name in new[] { "QuestScreen", "QuickBuyScreen",
				"HonorsScreen", "SocialScreen", "ContestScreen", "MissionScreen", "ForcedUpdateScreen", "NotEnoughCoins" })
				B.Screen(B.Off(name));
			B.Screen(B.Off("NotEnoughResourcesScreen"));
			B.Text("NotEnoughResourcesScreen/Text", "");

			// Dialogs driven by SendMessage (setHeader, setDescription, setModal, showDialog).
			Dialog("GenericAlertScreen", "", "");
			Dialog("ComingSoonScreen", Inspector.Ui.ComingSoonHeader, Inspector.Ui.ComingSoonText);
			Dialog("QuitScreen", Inspector.Ui.QuitHeader, Inspector.Ui.QuitText);

			// Upgrades is called after the loop above, so the NotEnoughCoins path already exists
			// when UpgradeScreen takes it.
			Upgrades();

			B.Screen(B.Off("PopUpBook"));
			B.Text("PopUpBook/Scroll/Image/Text", "");

			B.Off("BlackScreen");
			// WireUiManager casts BlackScreen to GUITexture, so this component type must match.
			B.Add<GUITexture>("BlackScreen");
			B.Off("WhiteFade");
			B.Add<Image>("WhiteFade");
			B.Add<DisableWhiteFade>("WhiteFade");
			B.Obj("DroneSelectionCanvas");
			B.Off("HighScoreParticle");
		}

		/// <summary>
		/// Each dialog gets a GenericAlertScreen with Header, Description and CloseButton children
		/// at fixed names. The header and text passed in are only the starting contents.
		/// </summary>
		void Dialog(string path, string header, string text)
		{
			B.Screen(B.Off(path));
			GenericAlertScreen d = B.Add<GenericAlertScreen>(path);
			d.header = B.Text(path + "/Header", header);
			d.description = B.Text(path + "/Description", text);
			d.closeButton = B.Obj(path + "/CloseButton");
		}

		// The upgrade screen: per power-up the level pips, the upgrade button (with its cost text
		// and image) and the wallet texts.
		void Upgrades()
		{
			B.Screen(B.Off("UpgradeScreen"));
			UpgradeScreen u = B.Add<UpgradeScreen>("UpgradeScreen");
			u.coinCount = B.Text("UpgradeScreen/CoinCount", "0");
			u.heartCount = B.Text("UpgradeScreen/HeartCount", "0");
			// All three maxima use MaxLevel, and Pips sizes each pip array with the same value, so
			// each maximum equals its array length.
			u.maxMagnetUpLvl = Inspector.Upgrades.MaxLevel;
			u.maxHelmetUpLvl = Inspector.Upgrades.MaxLevel;
			u.maxSkydriveUpLvl = Inspector.Upgrades.MaxLevel;
			u.magnetLvl = Pips("UpgradeScreen/Magnet");
			u.helmetLvl = Pips("UpgradeScreen/Helmet");
			u.skydriveLvl = Pips("UpgradeScreen/SkyDrive");
			u.magnetUpButton = UpgradeButton("UpgradeScreen/Magnet", out u.magnetUpCost, out u.magnetUpBtnImg);
			u.helmetUpButton = UpgradeButton("UpgradeScreen/Helmet", out u.helmetUpCost, out u.helmetUpBtnImg);
			u.skydriveUpButton = UpgradeButton("UpgradeScreen/SkyDrive", out u.skydriveUpCost, out u.skydriveUpBtnImg);
			u.NotEnoughCoins = B.Obj("NotEnoughCoins");
		}

		/// <summary>
		/// Pips makes children Level1 to LevelN for N equal to MaxLevel. With MaxLevel 5, Level1
		/// sits at index 0 and Level5 at index 4, and MaxLevel 0 gives an empty array.
		/// </summary>
		GameObject[] Pips(string path)
		{
			var pips = new GameObject[Inspector.Upgrades.MaxLevel];
			for (int i = 0; i < pips.Length; i++) pips[i] = B.Off(path + "/Level" + (i + 1));
			return pips;
		}

		/// <summary>
		/// The cost text and image go out through out parameters, straight into UpgradeScreen's
		/// fields. The return value is the UpgradeButton object that carries the Button.
		/// </summary>
		GameObject UpgradeButton(string path, out Text cost, out GameObject image)
		{
			B.Add<Button>(path + "/UpgradeButton");
			cost = B.Text(path + "/UpgradeButton/Cost", "");
			image = B.Obj(path + "/UpgradeButton/Image");
			return B.At(path + "/UpgradeButton");
		}

		/// <summary>
		/// This is the last step for the screens, after every part exists. It only assigns
		/// references, fetching each object by the path it was made under.
		/// </summary>
		void WireScreens()
		{
			GameScreen g = GameScreen;
			g.Skipintro = B.At("GameScreen/Panel/SkipIntro");
			// The dialog the tutorial shows is the one GameScreen hides on enable and on a skip.
			g.tutorialDialogImage = B.At("GameScreen/Panel/TutorialDialog");
			g.powerUpsDialogImage1 = B.At("GameScreen/Panel/PowerUpsDialogImage1");
			g.powerUpsDialogImage2 = B.At("GameScreen/Panel/PowerUpsDialogImage2");
			g.directions = B.At("GameScreen/Panel/Directions");
			g.saveme = B.At("SaveMeButton");
			g.pauseButton = B.At("GameScreen/Panel/PauseButton");
			g.helmetBuyPopUp = B.At("GameScreen/Panel/HelmetBuyPopUp");
			g.tutorialDialog = B.At("GameScreen/Panel/TutorialDialog");
			g.jumpActionAllowed = B.At("GameScreen/Panel/JumpActionAllowed");
			g.duckActionAllowed = B.At("GameScreen/Panel/DuckActionAllowed");
			g.tutorial_Profile_Screen = B.At("TutorialProfileScreen");
			g.tutorial_ProfileScreen_Camera = B.At("TutorialProfileScreenCamera");
			g.tutorial_ProfileScreen_Character = B.At("TutorialProfileScreenCharacter");
			g.gameScreen_CoinCount = B.At("GameScreen/Panel/CoinCount");
			g.gameScreen_Distance = B.At("GameScreen/Panel/Distance");
			g.helmetCount = B.At("GameScreen/Panel/HelmetCount/Text");
			g.gameScreen_helmetCount = B.At("GameScreen/Panel/HelmetCount");
			g.helmetSelectionModel = B.At("ProfileScreen/HelmetSelectedModel");
			g.friendsImage = B.At("GameScreen/Panel/FriendsImage");
			g.missionStatus = B.At("GameScreen/Panel/MissionStatus");
			g.taskCompletionPopUp = B.At("GameScreen/Panel/TaskCompletionPopUp");
			// taskDescription is the Text component of the Description object made in Screens,
			// fetched by cast.
			g.taskDescription = B.At("GameScreen/Panel/TaskCompletionPopUp/Description").GetComponent<Text>();
			// These are the same array instances WireUiManager built, not copies, so GameScreen
			// and UiManager see the same models.
			g.selDrone = UiManager.selDrone;
			g.selScooter = UiManager.selScooter;
			g.selHelmet = UiManager.selHelmet;
			g.HelmetTab = B.At("ProfileScreen/HelmetTab");
			g.HelmetTab.GetComponent<HelmetScreen>().helmetModels = UiManager.selHelmet;

			B.At("SettingsScreen").GetComponent<SettingsScreen>().soundController = Sound;
			// InGameUI is the component UiManagerObject added to UIManager.
			B.At("CountDown/Counter").GetComponent<CountDown>().ingameUI = InGameUI;
			B.At("ScoreBoardScreen/ScoreInfoButton").GetComponent<ScoreInfoButton>().scorePanelAnim = B.At("ScoreBoardScreen/ScoreInfoButton").GetComponent<Animator>();
			ShowDetailedScoreInfo info = B.At("ScoreBoardScreen/ScoreInfoButton").GetComponent<ShowDetailedScoreInfo>();
			info.detailedScoreInfo = B.At("ScoreBoardScreen/DetailedScoreInfo");
			info.simpleScoreInfo = B.At("ScoreBoardScreen/ScoreboardPanel");
		}
	}
}
