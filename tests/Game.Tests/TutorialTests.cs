using System;
using Host;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class TutorialTests : GameTest
	{
		// Waits (in tenths of a second, at most 20 s) until the condition holds.
		static void Until(HostSession s, Func<bool> done)
		{
			for (int i = 0; i < 200 && !done(); i++) s.Run("wait 0.1");
			Assert.True(done(), "timed out at: " + s.Screen());
		}

		// A marker has stopped time: answer it.
		static string AtMarker(HostSession s, string answer)
		{
			Until(s, () => Time.timeScale == 0f);
			return s.Run(answer);
		}

		static droneScript Player(HostSession s) => s.Scene.UiManager.droneScriptInstance;

		static HostSession StartTutorial()
		{
			HostSession s = Boot();
			s.Run("wait 3");
			s.Run("click UIManager Play");
			return s;
		}

		// From the first marker to the crash on the ninth piece, each marker answered as asked.
		static void RideToTheLastCrash(HostSession s)
		{
			AtMarker(s, "swipe left");
			AtMarker(s, "swipe right");
			AtMarker(s, "swipe left");
			AtMarker(s, "tap");
			AtMarker(s, "swipe right");
			Assert.Contains("TutorialProfileScreen", AtMarker(s, "tap"));
			Wallet wallet = Core.Singleton<Wallet>.Instance;
			long coins = wallet.CoinCount;
			s.Run("click GameScreen/Panel HideTutorialProfileScreen");
			// The shop's 300-coin helmet is refused, as a balance never goes below zero.
			Assert.True(coins < 300);
			Assert.Equal(coins, wallet.CoinCount);
			Assert.Equal(0, wallet.HelmetCount);
			// The helmet wants a double tap: a single one leaves it waiting.
			Assert.Contains("(time stopped)", AtMarker(s, "tap"));
			s.Run("tap 2");
			Until(s, () => Player(s).obname == "Straight_Road_Tutorial_4"); // the helmet crash restarts there
			AtMarker(s, "swipe down");
			AtMarker(s, "swipe left");
			Assert.NotNull(s.Scene.UiManager.tutorialFive.transform.Find("EnemyDroneSpot").GetComponentInChildren<WorkerDrone>());
			AtMarker(s, "swipe up");
			AtMarker(s, "tap");
			s.Run("wait 0.5");
			s.Run("swipe right"); // into the middle lane, where the head start waits
			Until(s, () => Player(s).obname == "Straight_Road_Tutorial_8" && Time.timeScale < 1f);
			Assert.Contains("Hearts bring you back", s.Run("wait 1.5")); // these dialogs step on by taps only
			for (int i = 0; i < 3; i++) { s.Run("tap"); s.Run("wait 0.5"); }
			Assert.Equal(1f, Time.timeScale);
			Until(s, () => s.Screen().Contains("SaveMeButton"));
			Assert.Contains("Save me", s.Screen());
		}

		[Fact]
		public void TutorialRunsFromFreshInstallToItsEndAndTheNextRunIsNormal()
		{
			HostSession s = StartTutorial();
			RideToTheLastCrash(s);
			s.Run("click UIManager OnReviveClicked");
			Until(s, () => PlayerPrefs.GetInt("tutorial") == 0);
			Assert.DoesNotContain("TutorialDialog", s.Run("wait 1"));
			Assert.StartsWith("Straight_Road_", Player(s).obname);

			// The next start: the start piece lays the ordinary road.
			Engine.Reset();
			s = StartTutorial();
			s.Run("wait 3");
			Assert.Equal(0, PlayerPrefs.GetInt("tutorial"));
			Assert.False(s.Scene.UiManager.Tutorial.activeSelf);
			Assert.Matches("^Straight_Road_[0-9]+$", Player(s).obname);
			Assert.Equal(1f, Time.timeScale);
		}

		[Fact]
		public void MarkerWaitsForItsOwnSwipe()
		{
			HostSession s = StartTutorial();
			foreach (string wrong in new[] { "swipe right", "swipe up", "swipe down", "tap" })
			{
				string screen = AtMarker(s, wrong);
				Assert.Contains("(time stopped)", screen);
				Assert.Equal(0, Player(s).Tlorr);
				Assert.Equal(0f, Player(s).strap);
			}
			Assert.DoesNotContain("(time", AtMarker(s, "swipe left"));
			Assert.Equal(-1f, Player(s).strap);
		}

		[Fact]
		public void TutorialEndsOnlyAfterItsLastDialogTappedThrough()
		{
			HostSession s = StartTutorial();
			RideToTheLastCrash(s);
			s.Run("click UIManager OnReviveClicked");
			Until(s, () => s.Screen().Contains("You are ready!"));
			Assert.Equal(1, PlayerPrefs.GetInt("tutorial"));
			Assert.Contains("Ride on.", s.Run("tap"));
			Assert.Equal(1, PlayerPrefs.GetInt("tutorial"));
			s.Run("tap");
			s.Run("tap");
			Assert.Equal(0, PlayerPrefs.GetInt("tutorial"));
			Assert.Equal(1f, Time.timeScale);
			Assert.False(s.Scene.B.At("GameScreen/Panel/SkipIntro").activeSelf);
		}
	}
}
