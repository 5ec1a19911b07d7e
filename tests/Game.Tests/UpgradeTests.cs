/*
 * Opens the upgrade screen from the menu and checks buying power-up levels: coins spent against
 * the shown cost, pips switched on per level, the not-enough-coins screen, the FULL state at the
 * top level and the mission task an upgrade counts toward. Coins are written as the walletCoins
 * pref before booting. Results are read from the rendered screen text and from PowerUpManager and
 * Wallet.
 */
using Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	public class UpgradeTests : GameTest
	{
		// The upgrade button: UiManager.upgradebutton (upgradePower) and, in its click list,
		// the upgrade screen switched on.
		static HostSession OpenUpgrades()
		{
			var session = Boot();
			session.Run("wait 2");
			session.Run("click UIManager upgradebutton");
			session.Run("click UpgradeScreen SetActive true");
			session.Run("wait 1");
			return session;
		}

		/// <summary>
		/// True when the pip object for that level of that power is switched on; levels count from
		/// 1.
		/// </summary>
		static bool Pip(HostSession s, string power, int level) => s.Scene.B.At("UpgradeScreen/" + power + "/Level" + level).activeSelf;

		[Fact]
		public void UpgradeWithExactlyThePriceRaisesLevelSpendsCoinsAndTellsTheMission()
		{
			// The balance equals the first price exactly, so the purchase leaves zero and shows
			// that an equal balance is enough.
			PlayerPrefs.SetString("walletCoins", "250");
			PlayerPrefs.SetInt("missionCurrent", 4); // its task 1 is "Upgrade the magnet"
			var session = OpenUpgrades();
			string screen = session.Screen();
			Assert.StartsWith("screens: UpgradeScreen", screen);
			Assert.Contains("UpgradeScreen/CoinCount: 250", screen);
			Assert.Contains("UpgradeScreen/Magnet/UpgradeButton/Cost: 250", screen);
			Assert.False(Pip(session, "Magnet", 1));

			screen = session.Run("click UpgradeScreen onUpgradeMagnetButtonClicked");

			Assert.Equal(1, PowerUpManager.Instance[PowerUpManager.Instance.Magnet].CurrentUpgradeLevel);
			Assert.Equal(0, Wallet.Instance.CoinCount);
			Assert.Contains("UpgradeScreen/CoinCount: 0", screen);
			Assert.Contains("UpgradeScreen/Magnet/UpgradeButton/Cost: 500", screen);
			Assert.True(Pip(session, "Magnet", 1));
			Assert.False(Pip(session, "Magnet", 2));
			Assert.DoesNotContain("NotEnoughCoins", screen);
			// The purchase records progress 1 in task 1 of the seeded mission.
			Assert.Equal(1, PlayerPrefs.GetInt("missionTask1"));
		}

		[Fact]
		public void TooFewCoinsShowsNotEnoughCoinsAndKeepsTheLevel()
		{
			// One coin short of the 250 price.
			PlayerPrefs.SetString("walletCoins", "249");
			var session = OpenUpgrades();
			string screen = session.Run("click UpgradeScreen onUpgradeHelmetButtonClicked");
			// The first screen line lists the open screens, so this checks that NotEnoughCoins
			// opened.
			Assert.Contains("NotEnoughCoins", screen.Split('\n')[0]);
			// The helmet button acts on the Shield power-up, whose level stays at 0 while the
			// coins stay at 249.
			Assert.Equal(0, PowerUpManager.Instance[PowerUpManager.Instance.Shield].CurrentUpgradeLevel);
			Assert.Equal(249, Wallet.Instance.CoinCount);
		}

		[Fact]
		public void EachUpgradeUpToTheTopLevelThenFullAndButtonOff()
		{
			// Enough coins that no level is refused.
			PlayerPrefs.SetString("walletCoins", "1000000");
			var session = OpenUpgrades();
			long spent = 0;
			for (int level = 0; level < Inspector.Upgrades.MaxLevel; level++)
			{
				Core.PowerUp skyDrive = PowerUpManager.Instance[PowerUpManager.Instance.SkyDrive];
				// The cost is read again at each level, so the shown price must follow
				// NextUpgradeCost as it rises. It is added to spent before the click changes it.
				Assert.Contains("UpgradeScreen/SkyDrive/UpgradeButton/Cost: " + skyDrive.NextUpgradeCost(), session.Screen());
				spent += skyDrive.NextUpgradeCost();
				float before = skyDrive.Duration;
				session.Run("click UpgradeScreen onUpgradeSkydriveButtonClicked");
				// Every pip bought gives a longer sky drive.
				Assert.True(skyDrive.Duration > before);
			}
			string screen = session.Screen();
			Assert.Equal(Inspector.Upgrades.MaxLevel, PowerUpManager.Instance[PowerUpManager.Instance.SkyDrive].CurrentUpgradeLevel);
			// The wallet drops by exactly the sum of the prices shown.
			Assert.Equal(1000000 - spent, Wallet.Instance.CoinCount);
			Assert.Contains("UpgradeScreen/SkyDrive/UpgradeButton/Cost: FULL", screen);
			Assert.False(session.Scene.B.Get<Button>("UpgradeScreen/SkyDrive/UpgradeButton").interactable);
			Assert.False(session.Scene.B.At("UpgradeScreen/SkyDrive/UpgradeButton/Image").activeSelf);
			// Every pip from 1 to MaxLevel must be on.
			for (int level = 1; level <= Inspector.Upgrades.MaxLevel; level++) Assert.True(Pip(session, "SkyDrive", level));
			// The magnet beside it is still open to upgrade.
			Assert.True(session.Scene.B.Get<Button>("UpgradeScreen/Magnet/UpgradeButton").interactable);
		}
	}
}
