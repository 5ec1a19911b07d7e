/*
 * Checks the flow at the end of a run: the scoreboard count-up, the high score, mission rewards
 * and the analytics events sent. Each test writes prefs through the arrange action given to
 * CrashTests.StartRun, plays with swipes and waits, crashes through CrashTests.Crash and clicks
 * through the screens. Expected values come from Score, which rebuilds the score from the player's
 * distance and the run's coins, and from Shown, which picks one labelled line out of the screen
 * text.
 */
using System;
using System.Linq;
using GameAnalyticsSDK;
using Host;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class ScoreTests : GameTest
	{
		static Metrics Metrics => Core.Singleton<Metrics>.Instance;
		static Wallet Wallet => Core.Singleton<Wallet>.Instance;

		/// <summary>
		/// Every test here passes its prefs, such as mission progress, coins or best score, through
		/// arrange.
		/// </summary>
		static HostSession StartRun(Action arrange) => CrashTests.StartRun(0, arrange);

		// The line "path: text" of what the screen shows.
		static string Shown(string screen, string path) =>
			screen.Split('\n').Select(l => l.Trim()).FirstOrDefault(l => l.StartsWith(path + ": "))?.Substring(path.Length + 2);

		/// <summary>
		/// Rebuilds the score as the whole distance times ten plus coins times the multiplier; for
		/// example, dist 42.7 and 12 coins at x7 give 420 + 84 = 504.
		/// </summary>
		static ulong Score(HostSession s, int multiplier) =>
			(ulong)((int)s.Scene.UiManager.droneScriptInstance.dist * 10 + Metrics.OneTimeCoinsCollected * multiplier);

		/// <summary>
		/// Sets the current mission index, then the progress of each task in order starting with
		/// task 0; task keys not given keep their values.
		/// </summary>
		static void Tasks(int mission, params int[] progress)
		{
			PlayerPrefs.SetInt("missionCurrent", mission);
			for (int i = 0; i < progress.Length; i++) PlayerPrefs.SetInt("missionTask" + i, progress[i]);
		}

		[Fact]
		public void ScoreboardCountsUpStoresNewBestAndCountsTheRun()
		{
			HostSession s = StartRun(() => PlayerPrefs.SetInt("mysteryBoxCoins", 100));
			CrashTests.Crash(s);
			ulong score = Score(s, 1);
			// Emptying the recorded events leaves only those sent from the quit onward, so the
			// Contains checks below belong to this scoreboard.
			GameAnalytics.Events.Clear();
			Assert.Equal("0", Shown(s.Run("click UIManager quit"), "ScoreBoardScreen/ScoreboardPanel/ScoreText"));
			// One second after the board appears at 0 it is still counting, so it shows a value
			// strictly between 0 and the final score; 1.5 s more brings it to the full value.
			Assert.InRange(ulong.Parse(Shown(s.Run("wait 1"), "ScoreBoardScreen/ScoreboardPanel/ScoreText")), 1UL, score - 1);
			string shown = s.Run("wait 1.5");
			Assert.Equal(score.ToString(), Shown(shown, "ScoreBoardScreen/ScoreboardPanel/ScoreText"));
			Assert.Equal(score.ToString(), Shown(shown, "HighScoreScreen/Panel/scoreText"));
			// No best was seeded, so this score is stored as the high score, and the new-best
			// screen shows it too.
			Assert.Equal(score, Metrics.HighScore);
			Assert.Equal(1, Metrics.TotalRuns);
			Assert.True(Metrics.RunTime > 0);
			Assert.Contains(("Events:UI Flows:UI_NewHighScore", 1f), GameAnalytics.Events);
			Assert.Contains(("Events:Game Play Events:Coins_Collected", (float)Metrics.OneTimeCoinsCollected), GameAnalytics.Events);
			Assert.Contains(GameAnalytics.Events, e => e.eventName == "Events:Game Play Events:Run_Time");

			// Closing it runs the mission flow: no mission done, so the closed mystery box opens.
			// The run is still counted once.
			Assert.DoesNotContain("HighScoreScreen", s.Run("click UIManager quitHighScore"));
			// The box's 100 coins are added to the cells the run had already put in the wallet.
			Assert.Equal(100 + Metrics.OneTimeCoinsCollected, Wallet.CoinCount);
			Assert.Equal(1, Metrics.TotalRuns);
			Assert.Empty(Engine.Errors);
		}

		[Fact]
		public void FinishedTasksShowOnTheHudAndScoreboardShowsTheMissionAndPays()
		{
			// Each task of mission 0 stands one short of its goal. A best of a million keeps this
			// run from setting a new high score.
			HostSession s = StartRun(() => { Tasks(0, 4, 4, 4); PlayerPrefs.SetString("highScore", "1000000"); });
			s.Run("wait 4.2");
			// Each swipe makes the last step of one task, and the popup names that task. The third
			// completion closes the mission, so the popup names the quest and mission 1 becomes
			// current.
			Assert.Equal("Jump 5 times", Shown(s.Run("swipe up"), "GameScreen/Panel/TaskCompletionPopUp/Description"));
			s.Run("wait 0.5");
			Assert.Equal("Move left 5 times", Shown(s.Run("swipe left"), "GameScreen/Panel/TaskCompletionPopUp/Description"));
			s.Run("wait 0.5");
			Assert.Equal("Quest 1", Shown(s.Run("swipe right"), "GameScreen/Panel/TaskCompletionPopUp/Description"));
			Assert.Equal(1, MissionManager.Instance.CurrentMission.id);
			// The notice's clip switches it off.
			Assert.Null(Shown(s.Run("wait 2"), "GameScreen/Panel/TaskCompletionPopUp/Description"));

			CrashTests.Crash(s);
			string board = s.Run("click UIManager quit");
			Assert.Equal("1", Shown(board, "MissionCompletePopUp/CompletedMission"));
			Assert.Equal("2", Shown(board, "MissionCompletePopUp/NextMission"));
			Assert.Equal("2", Shown(board, "MissionCompletePopUp/Multiplier"));
			// Finishing mission 1 pays 250 on top of the run's cells.
			Assert.Equal(250 + Metrics.OneTimeCoinsCollected, Wallet.CoinCount);
			Assert.Empty(Engine.Errors);
		}

		[Fact]
		public void ScoreWithMultiplierEqualToTheBestSkipsHighScoreAndLastMissionHasNoNext()
		{
			// A jump finishes the last mission: the multiplier becomes 7.
			HostSession s = StartRun(() => Tasks(5, 1, 1, 49));
			s.Run("wait 4.2");
			s.Run("swipe up");
			Assert.Equal(7, MissionManager.Instance.CoinMultiplier);
			// A trip to the left lane picks up energy cells, then back to the barricade.
			s.Run("wait 0.5");
			s.Run("swipe left");
			s.Run("wait 1.5");
			s.Run("swipe right");
			CrashTests.Crash(s);
			long coins = Metrics.OneTimeCoinsCollected;
			Assert.True(coins > 0);
			ulong score = Score(s, 7);
			// Storing exactly this score as the best tests a tie: an equal score does not count as
			// a new best.
			Metrics.HighScore = score;
			GameAnalytics.Events.Clear();

			string board = s.Run("click UIManager quit");
			Assert.DoesNotContain("HighScoreScreen", board);
			Assert.DoesNotContain(("Events:UI Flows:UI_NewHighScore", 1f), GameAnalytics.Events);
			Assert.Equal(score, Metrics.HighScore);
			Assert.Equal("6", Shown(board, "MissionCompletePopUp/CompletedMission"));
			// Shown returns null when no line carries the label, so the last mission lists no next
			// mission.
			Assert.Null(Shown(board, "MissionCompletePopUp/NextMission"));
			Assert.Equal("7", Shown(board, "MissionCompletePopUp/Multiplier"));
			// The reward comes on top of the run's energy cells, which went to the wallet as picked.
			Assert.Equal(2000 + coins, Wallet.CoinCount);

			// 2.5 s matches the 1 + 1.5 s the first test needed for the count to reach the full
			// score.
			s.Run("wait 2.5");
			string detail = s.Run("click ScoreBoardScreen/ScoreInfoButton OnHidePanel");
			Assert.Equal("Bonus X 7", Shown(detail, "ScoreBoardScreen/DetailedScoreInfo/BonusMultiplier/BonusText"));
			// The bonus result is the coins times the multiplier; for example, 12 coins give 84.
			Assert.Equal((coins * 7).ToString(), Shown(detail, "ScoreBoardScreen/DetailedScoreInfo/BonusMultiplier/ResultScore"));
			Assert.Equal(score.ToString(), Shown(detail, "ScoreBoardScreen/DetailedScoreInfo/TotalScore"));
			Assert.Empty(Engine.Errors);
		}

		[Fact]
		public void QuestFinishedInTheMenuShowsNoNoticeInTheNextRun()
		{
			// Task 1 of mission 4 counts the magnet upgrade, and the seeded 250 coins cover its
			// price exactly.
			HostSession s = StartRun(() => { Tasks(4, 0, 0, 0); PlayerPrefs.SetString("walletCoins", "250"); });
			// Pausing and then leaving the run returns to the menus, so the upgrade is bought
			// outside a run.
			s.Run("key escape");
			s.Run("click UIManager leavePauseScreen");
			s.Run("wait 1");
			s.Run("click UIManager playgameButton");
			s.Run("wait 1");
			s.Run("click UpgradeScreen SetActive true");
			s.Run("click UpgradeScreen onUpgradeMagnetButtonClicked");
			Assert.True(MissionManager.Instance.CurrentMission.tasks[1].IsComplete);
			s.Run("click UpgradeScreen SetActive false");
			// The task was finished in the menu, so starting the next run shows no completion
			// popup for it.
			Assert.Null(Shown(s.Run("click UIManager Play"), "GameScreen/Panel/TaskCompletionPopUp/Description"));
			Assert.Empty(Engine.Errors);
		}
	}
}
