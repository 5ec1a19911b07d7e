/*
 * Checks the menu side of the game through HostSession commands: first-install prefs seeding and
 * what later starts keep, the chosen vehicle, rider and helmet models, menu buttons with their
 * click sound, Escape handling, alert popups and store purchases, and music per screen with the
 * sound and music switches. Shown keeps only the screen text's first line, which lists the open
 * screens. Source reads a non-public AudioSource field of SoundController by reflection, so tests
 * can ask whether that source is playing.
 */
using System.Reflection;
using Host;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class MenuTests : GameTest
	{
		static string Shown(string screen) => screen.Split('\n')[0];

		// SoundController's own source of that name (e.g. "uiButtonPressAS").
		static AudioSource Source(HostSession s, string field) =>
			(AudioSource)typeof(SoundController).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(s.Scene.Sound);

		[Fact]
		public void FirstInstallSeedsPrefsAndLaterStartsKeepThem()
		{
			var session = Boot();
			// The first start writes these defaults, Config1's layout string among them.
			Assert.Equal(3, PlayerPrefs.GetInt("installed"));
			Assert.Equal("CD:600/CRO:M:50/BSO:L:200/SBS:R:250/INDI:M:550/BR:R:550/POW:R:100", PlayerPrefs.GetString("Config1"));
			Assert.NotEmpty(PlayerPrefs.GetString("Config30"));
			Assert.Equal(1, PlayerPrefs.GetInt("tutorial"));
			Assert.Equal(1, PlayerPrefs.GetInt("music"));
			Assert.Equal(0.5f, PlayerPrefs.GetFloat("arkCellProbabilityRamp"));
			// numTimeMainScreen 1 and animator state 1 mark the first main screen of a fresh
			// install.
			Assert.Equal(1, session.Scene.UiManager.numTimeMainScreen);
			Assert.Equal(1, session.Scene.UiManager.mainScreen.GetComponent<Animator>().GetInteger("MainScreenState"));

			// Changed prefs survive a world reset: the second start keeps them rather than
			// reseeding, and its main screen counter is 0.
			PlayerPrefs.SetInt("tutorial", 0);
			PlayerPrefs.SetInt("sound", 0);
			Engine.Reset();
			session = Boot();
			Assert.Equal(0, PlayerPrefs.GetInt("tutorial"));
			Assert.Equal(0, PlayerPrefs.GetInt("sound"));
			Assert.Equal(0, session.Scene.UiManager.numTimeMainScreen);
		}

		[Fact]
		public void SelectedVehicleRiderAndHelmetAreTheOnesShown()
		{
			// Selection prefs count from 0: Scooter 1 picks drone2, Character 2 picks
			// humanCharacter_03, and Helmet 1 shows Helmet_Army below.
			PlayerPrefs.SetInt("Scooter", 1);
			PlayerPrefs.SetInt("Character", 2);
			PlayerPrefs.SetInt("Helmet", 1);
			var session = Boot();
			UiManager ui = session.Scene.UiManager;
			Assert.Same(ui.drone2, ui.drone);
			Assert.Same(ui.humanCharacter_03, ui.humanCharacter);
			Assert.True(ui.drone2.activeSelf);
			Assert.False(ui.drone1.activeSelf);
			Assert.True(ui.humanCharacter_03.activeInHierarchy);
			Assert.False(ui.humanCharacter_01.activeSelf);

			// The shield as a pickup or a double tap switches it on: the selected helmet's model shows.
			Core.PowerUp shield = PowerUpManager.Instance[PowerUpManager.Instance.Shield];
			// Activate is called directly; the test needs only the shield on, not a pickup or tap.
			shield.Activate();
			Transform helmet = ui.humanCharacter.transform.Find("Animator/Helmet");
			Assert.True(helmet.Find("Helmet_Army").gameObject.activeSelf);
			Assert.False(helmet.Find("Helmet_USA").gameObject.activeSelf);
			Assert.False(helmet.Find("Helmet_PinkFlower").gameObject.activeSelf);
			shield.Deactivate();
			Assert.False(helmet.Find("Helmet_Army").gameObject.activeSelf);
		}

		[Fact]
		public void MenuButtonsOpenTheirScreensWithTheClickSoundAfterTheStartDelay()
		{
			var session = Boot();
			// A click right after boot opens nothing; after one more second the buttons work.
			session.Run("click UIManager buyGemsButton");
			Assert.Equal("screens: MainScreen", Shown(session.Run("wait 1")));
			session.Run("wait 1");
			foreach (var (button, screen) in new[] { ("buyGemsButton", "BuyCoinsMenu"), ("quickBuyButton", "QuickBuyScreen"),
				("socialButton", "SocialScreen"), ("honorsButton", "HonorsScreen") })
			{
				session.Run("click UIManager " + button);
				// The click sound plays at once, while the screen opens a step later.
				Assert.True(Source(session, "uiButtonPressAS").isPlaying);
				Assert.Equal("screens: " + screen, Shown(session.Run("wait 1")));
			}
			// Mission and contest panels open over HonorsScreen and close back to it; settings
			// opens listed first.
			Assert.Equal("screens: HonorsScreen MissionScreen", Shown(session.Run("click UIManager missionsOn")));
			Assert.Equal("screens: HonorsScreen", Shown(session.Run("click UIManager missionOff")));
			Assert.Equal("screens: HonorsScreen ContestScreen", Shown(session.Run("click UIManager contestOn")));
			Assert.Equal("screens: HonorsScreen", Shown(session.Run("click UIManager contestOff")));
			string settings = session.Run("click UIManager seton");
			Assert.Equal("screens: SettingsScreen HonorsScreen", Shown(settings));
			Assert.Contains("SettingsScreen/Sound/Text: ON", settings);
		}

		[Fact]
		public void EscapeQuitsFromTheMainScreenAndGoesBackFromOthers()
		{
			var session = Boot();
			session.Run("wait 2");
			// Escape on the main screen opens the quit dialog with its header and question.
			string quit = session.Run("key escape");
			Assert.Equal("screens: MainScreen QuitScreen", Shown(quit));
			Assert.Contains("QuitScreen/Header: QUIT", quit);
			Assert.Contains("QuitScreen/Description: DO YOU WANT TO QUIT THE GAME?", quit);
			session.Run("click QuitScreen SetActive false");

			// The first open screen in UiManager's order answers: not enough resources before upgrades.
			session.Run("click UIManager upgradebutton");
			session.Run("click UpgradeScreen SetActive true");
			session.Run("wait 1");
			session.Run("click NotEnoughResourcesScreen SetActive true");
			// Escape closes NotEnoughResourcesScreen first, leaving UpgradeScreen; a second Escape
			// goes back to the main screen.
			Assert.Equal("screens: UpgradeScreen", Shown(session.Run("key escape")));
			session.Run("key escape");
			Assert.Equal("screens: MainScreen", Shown(session.Run("wait 1")));

			session.Run("click UIManager buyGemsButton");
			session.Run("wait 1");
			session.Run("key escape");
			Assert.Equal("screens: MainScreen", Shown(session.Run("wait 1")));

			// Each return to the main screen steps its first-install animation 1, 3, 2, then 0.
			Assert.Equal(2, session.Scene.UiManager.numTimeMainScreen);
			session.Run("click UIManager playgameButton");
			session.Run("wait 1");
			Assert.Equal(0, session.Scene.UiManager.numTimeMainScreen);
			Assert.Equal(0, session.Scene.UiManager.mainScreen.GetComponent<Animator>().GetInteger("MainScreenState"));
		}

		[Fact]
		public void AlertsShowTheirTextsAndPurchasesHideTheirButtons()
		{
			var session = Boot();
			// The processing alert is modal, so its close button stays hidden.
			string alert = session.Run("click UIManager showPurchaseNotif");
			Assert.Equal("screens: MainScreen GenericAlertScreen", Shown(alert));
			Assert.Contains("GenericAlertScreen/Header: ALERT", alert);
			Assert.Contains("GenericAlertScreen/Description: YOUR PURCHASE IS BEING PROCESSED, PLEASE WAIT !", alert);
			GameObject close = session.Scene.B.At("GenericAlertScreen/CloseButton");
			Assert.False(close.activeSelf); // modal
			// A success popup names the item and shows the close button again.
			alert = session.Run("click UIManager showPurchseSuccessfulPopup Item2");
			Assert.Contains("GenericAlertScreen/Description: YOU HAVE SUCCESSFULLY PURCHASED 'Item2' FROM THE STORE !", alert);
			Assert.True(close.activeSelf);
			Assert.Equal("screens: MainScreen", Shown(session.Run("click UIManager CloseGenericAlertScreen")));
			alert = session.Run("click UIManager showComingSoonPopup");
			Assert.Contains("ComingSoonScreen/Header: COMING SOON", alert);

			session.Run("wait 2");
			session.Run("click UIManager buyGemsButton");
			session.Run("wait 1");
			// Hiding a bought item hides only its own store entry; Item1 also hides the
			// scoreboard's buy button.
			session.Run("click UIManager hidePurchasedItemInStore Item2");
			Assert.False(session.Scene.B.At("BuyCoinsMenu/Items/Item2").activeSelf);
			Assert.True(session.Scene.B.At("BuyCoinsMenu/Items/Item1").activeSelf);
			session.Run("click ScoreBoardScreen SetActive true");
			session.Run("click UIManager hidePurchasedItemInStore Item1");
			Assert.False(session.Scene.B.At("ScoreBoardScreen/BuyButton").activeSelf);
		}

		[Fact]
		public void MusicFollowsTheScreensAndTheSettingsSwitchSoundAndMusic()
		{
			var session = Boot();
			// One background source changes clip with the screen: menuMusic, gameMusic1 in a run,
			// highScoreMusic on the high score screen.
			AudioSource music = Source(session, "currentBackgroundMusic");
			Assert.True(music.isPlaying);
			Assert.Equal("menuMusic", music.clip.name);
			session.Run("wait 2");
			session.Run("click UIManager Play");
			session.Run("wait 3");
			Assert.Equal("gameMusic1", music.clip.name);
			Assert.True(music.isPlaying);
			session.Run("click UIManager showHighScoreScreen");
			session.Run("wait 3");
			Assert.Equal("highScoreMusic", music.clip.name);
			Assert.True(music.isPlaying);

			session.Run("click UIManager seton");
			// Music off writes 0 to the music pref and stops the source a step later; switching it
			// on starts it again.
			string settings = session.Run("click SettingsScreen toggleMusic");
			Assert.Contains("SettingsScreen/Music/Text: OFF", settings);
			Assert.Equal(0, PlayerPrefs.GetInt("music"));
			session.Run("wait 1");
			Assert.False(music.isPlaying);
			session.Run("click SettingsScreen toggleMusic");
			session.Run("wait 1");
			Assert.True(music.isPlaying);

			// Sound off keeps the click source silent on the next button.
			Assert.Contains("SettingsScreen/Sound/Text: OFF", session.Run("click SettingsScreen toggleSound"));
			session.Run("click UIManager buyGemsButton");
			Assert.False(Source(session, "uiButtonPressAS").isPlaying);
		}
	}
}
