/*
 * Plays whole runs through a HostSession driven by text commands (wait, click, key) and checks
 * what follows a crash: the save-me offer, heart-paid and ad revives with their rising price,
 * pausing with its countdown, and the restart, home and replay buttons. StartRun boots once so the
 * first start seeds the prefs, resets the world, overrides prefs, then boots again for a
 * later-session run. Crash steps one second at a time until the save-me offer is open. Wallet and
 * Running are static shortcuts to shared singletons, and most tests end by asserting the engine
 * logged no errors.
 */
using System;
using Host;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class CrashTests : GameTest
	{
		static Wallet Wallet => Core.Singleton<Wallet>.Instance;
		static bool Running => Core.Singleton<GameStateManager>.Instance.IsRunning;

		// A run in a later session: the first start seeds the prefs (InGameUI) and the tutorial's
		// end leaves `tutorial` at 0. Every level layout is one barricade in the middle lane;
		// `arrange` sets more prefs before the start.
		internal static HostSession StartRun(int hearts, Action arrange = null)
		{
			Boot();
			// Clears the world left by the first boot, so the second Boot builds a fresh scene
			// from the prefs set below.
			Engine.Reset();
			PlayerPrefs.SetInt("tutorial", 0);
			// Overwrites every key from Config1 to Config30 with the same layout string.
			for (int i = 1; i <= 30; i++) PlayerPrefs.SetString("Config" + i, "CD:600/BR:M:300");
			PlayerPrefs.SetInt("walletHearts", hearts);
			arrange?.Invoke();
			// A fixed seed makes spawns and chances repeat between test runs.
			UnityEngine.Random.InitState(1);
			HostSession s = Boot();
			// Menu buttons do not answer right after boot, as MenuTests shows, so the menu gets
			// two seconds first.
			s.Run("wait 2");
			s.Run("click UIManager Play");
			return s;
		}

		// Rides on in the middle lane until an obstacle ends the ride and the save-me offer opens.
		internal static string Crash(HostSession s)
		{
			// At most 60 one-second steps; each Run returns the screen text, whose first line
			// lists the open screens.
			for (int i = 0; i < 60; i++)
			{
				// The offer fills its texts a frame after it opens.
				if (s.Run("wait 1").StartsWith("screens: GameScreen SaveMeButton")) return s.Run("wait 0.1");
			}
			throw new Exception("no crash in 60 s:\n" + s.Screen());
		}

		/// <summary>
		/// The ride distance, truncated to whole units, tells whether the ride moved on.
		/// </summary>
		static int Distance(HostSession s) => (int)s.Scene.UiManager.droneScriptInstance.dist;

		[Fact]
		public void CrashOffersSaveMeReviveGoesOnAndQuitEndsTheRun()
		{
			// Five hearts cover the first revive's price of one.
			HostSession s = StartRun(5);
			string offer = Crash(s);
			Assert.Contains("SaveMeButton/WalletHeartCount: 5", offer);
			Assert.Contains("SaveMeButton/HeartCount: 1", offer);
			int crashedAt = Distance(s);

			// The revive pays its price, 5 - 1 leaving 4, and the ride goes on past the crash
			// point.
			s.Run("click UIManager OnReviveClicked");
			Assert.DoesNotContain("SaveMeButton", s.Run("wait 1"));
			Assert.Equal(4, Wallet.HeartCount);
			Assert.True(Running);
			Assert.True(Distance(s) > crashedAt);

			// A second crash, then quitting from the offer leads straight to the scoreboard and
			// stops the run.
			Crash(s);
			Assert.StartsWith("screens: ScoreBoardScreen", s.Run("click UIManager quit"));
			Assert.False(Running);
			Assert.Empty(Engine.Errors);
		}

		[Fact]
		public void RevivePriceDoublesAdReviveChargesAndTooFewHeartsShowBuy()
		{
			// Three hearts: the ad revive charges 1 (3 to 2), the next costs 2 (2 to 0), and the
			// third, priced 4, cannot be paid.
			HostSession s = StartRun(3);
			UiManager ui = s.Scene.UiManager;
			AdPolicyManager ads = Core.Singleton<AdPolicyManager>.Instance;
			// With an ad ready the offer shows the ad icon and its background instead of the
			// no-ads one.
			ads.SetSaveMeAdReady(true);
			Assert.Contains("SaveMeButton/HeartCount: 1", Crash(s));
			Assert.True(ui.adIcon.activeSelf && ui.bgAds.activeSelf && !ui.bgNoAds.activeSelf);
			// The watched ad revives for the shown price (our ad service pays nothing itself).
			s.Run("click GameScreen/Panel OnAdIconClicked");
			Assert.DoesNotContain("SaveMeButton", s.Run("wait 1"));
			Assert.Equal(2, Wallet.HeartCount);

			Assert.Contains("SaveMeButton/HeartCount: 2", Crash(s));
			// The second offer no longer shows the ad icon.
			Assert.False(ui.adIcon.activeSelf);
			s.Run("click UIManager OnReviveClicked");
			Assert.Equal(0, Wallet.HeartCount);

			Assert.Contains("SaveMeButton/HeartCount: 4", Crash(s));
			s.Run("click UIManager OnReviveClicked");
			// Too few hearts bring up the buy button; the offer stays open and the wallet is
			// untouched.
			Assert.True(ui.buyButton.activeSelf);
			Assert.False(ui.empButton.activeSelf);
			Assert.Contains("SaveMeButton", s.Run("wait 1"));
			Assert.Equal(0, Wallet.HeartCount);
			Assert.Empty(Engine.Errors);
		}

		[Fact]
		public void EscapeOrPauseButtonPausesCountdownResumesLeavingEndsTheRun()
		{
			// No hearts are needed, as this test never revives.
			HostSession s = StartRun(0);
			s.Run("wait 3");
			Assert.StartsWith("screens: GameScreen PauseScreen", s.Run("key escape"));
			int pausedAt = Distance(s);
			// Paused time is scaled to 0, so two seconds of steps leave the distance unchanged.
			s.Run("wait 2");
			Assert.Equal(pausedAt, Distance(s));
			Assert.Equal(0f, Time.timeScale);

			// Resuming opens a countdown instead of restarting time at once.
			Assert.StartsWith("screens: GameScreen CountDown", s.Run("click UIManager ResumeFromPause"));
			s.Run("wait 1");
			Assert.Equal(pausedAt, Distance(s));
			// Escape during the countdown pauses again, and the countdown's end does not come.
			s.Run("key escape");
			// Four seconds outlast the countdown; the newline right after PauseScreen shows no
			// other screen is open.
			Assert.StartsWith("screens: GameScreen PauseScreen\n", s.Run("wait 4"));
			Assert.Equal(0f, Time.timeScale);
			Assert.Equal(pausedAt, Distance(s));
			s.Run("click UIManager ResumeFromPause");
			// The countdown's end restarts time.
			s.Run("wait 3");
			Assert.Equal(1f, Time.timeScale);
			Assert.True(s.Scene.UiManager.pause.gameObject.activeSelf);
			s.Run("wait 1");
			Assert.True(Distance(s) > pausedAt);

			Assert.StartsWith("screens: GameScreen PauseScreen", s.Run("click UIManager Pause"));
			// Leaving from the pause screen ends the run and puts time back to 1.
			Assert.StartsWith("screens: ScoreBoardScreen", s.Run("click UIManager leavePauseScreen"));
			Assert.False(Running);
			Assert.Equal(1f, Time.timeScale);
			Assert.Empty(Engine.Errors);
		}

		[Fact]
		public void RestartHomeAndReplayFromSaveMeAfterASkippedTutorial()
		{
			// A new install skips the tutorial; every run meets the middle lane's barricade.
			HostSession s = Boot();
			s.Run("wait 3");
			for (int i = 1; i <= 30; i++) PlayerPrefs.SetString("Config" + i, "CD:600/BR:M:300");
			// A high score far above any run keeps the main menu's value at 1000000 for the check
			// below.
			PlayerPrefs.SetString("highScore", "1000000");
			s.Run("click UIManager Play");
			s.Run("wait 2");
			s.Run("click GameScreen/Panel SkipTutorial");
			Assert.DoesNotContain("TutorialDialog", s.Run("wait 1"));
			Crash(s);
			s.Run("click UIManager quit");
			s.Run("wait 1");
			// Restart from the scoreboard begins a new run from the start: one second later the
			// distance is 1 to 10.
			s.Run("click UIManager restartButton");
			Assert.StartsWith("screens: GameScreen", s.Run("wait 1"));
			Assert.True(Running);
			Assert.InRange(Distance(s), 1, 10);

			Crash(s);
			s.Run("click UIManager quit");
			s.Run("wait 1");
			s.Run("click UIManager playgameButton");
			// Home shows the stored high score and resets the road distance and the run's coin
			// count.
			Assert.StartsWith("screens: MainScreen\n  MainScreen/HighScore/HighScoreText: 1000000", s.Run("wait 1"));
			Assert.False(Running);
			Assert.Equal(0f, s.Scene.RoadManager.distanceElapsed);
			Assert.Equal(0, Core.Singleton<Metrics>.Instance.OneTimeCoinsCollected);

			s.Run("click UIManager Play");
			Crash(s);
			s.Run("click UIManager quit");
			s.Run("wait 1");
			s.Run("click UIManager FuRetry");
			Assert.StartsWith("screens: MainScreen\n", s.Run("wait 1"));

			s.Run("click UIManager Play");
			Crash(s);
			// Replay from the save-me offer starts over without passing the scoreboard.
			s.Run("click UIManager savemeScreenReplayButton");
			Assert.StartsWith("screens: GameScreen\n", s.Run("wait 1"));
			Assert.True(Running);
			Assert.InRange(Distance(s), 1, 10);
			// Three scoreboards; the replay skips it.
			Assert.Equal(3, Core.Singleton<Metrics>.Instance.TotalRuns);
			Crash(s);
			Assert.Empty(Engine.Errors);
		}

		[Fact]
		public void RevivesBeforeAndAfterTheLevelsFirstSkyDriveLayEachInItsPlace()
		{
			// A long first level with three sky-drive slots (two sky drives, 3750 apart) of 1000
			// units, upgrade level 1.
			HostSession s = StartRun(5, () =>
			{
				PlayerPrefs.SetInt("SkyDriveUpgradeLevel", 1);
				LevelManager.Instance.Distance[0] = 150;
				LevelManager.Instance.SkyDriveCount[0] = 3;
			});
			Core.PowerUp skyDrive = Core.Singleton<PowerUpManager>.Instance[Core.Singleton<PowerUpManager>.Instance.SkyDrive];
			LevelManager levels = Core.Singleton<LevelManager>.Instance;
			roadManager road = s.Scene.RoadManager;
			Crash(s);
			// Barricade-free layouts from here, so the revived ride can reach the sky drives.
			for (int i = 1; i <= 30; i++) PlayerPrefs.SetString("Config" + i, "CD:600");
			s.Run("click UIManager OnReviveClicked");
			// Half-second steps, up to 60 s, until the sky drive starts or the level changes.
			for (int i = 0; i < 120 && levels.CurrentLevelIndex == 0 && !skyDrive.IsActive; i++) s.Run("wait 0.5");
			Assert.True(skyDrive.IsActive);
			Assert.Equal(0, levels.CurrentLevelIndex);
			// The first sky drive comes near its slot at 3750 although the crash came before it.
			Assert.InRange(road.distanceElapsed, 3750f, 4350f);

			for (int i = 0; i < 40 && skyDrive.IsActive; i++) s.Run("wait 0.5");
			Assert.Equal(1, Core.Singleton<PowerUpManager>.Instance.SkyDrivesPlaced);
			for (int i = 1; i <= 30; i++) PlayerPrefs.SetString("Config" + i, "CD:600/BR:M:300");
			Crash(s);
			Assert.InRange(road.distanceElapsed, 4750f, 7000f);
			for (int i = 1; i <= 30; i++) PlayerPrefs.SetString("Config" + i, "CD:600");
			s.Run("click UIManager OnReviveClicked");
			for (int i = 0; i < 120 && !skyDrive.IsActive; i++) s.Run("wait 0.5");
			Assert.True(skyDrive.IsActive);
			// The second comes near 7500 (3750 x 2), not shifted by the second crash and revive.
			Assert.InRange(road.distanceElapsed, 7500f, 8700f);
		}
	}
}
