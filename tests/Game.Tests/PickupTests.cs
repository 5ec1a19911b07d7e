using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class PickupTests : GameTest
	{
		static GameObject Placed(Host.HostSession s, string prefix) =>
			s.Scene.Containers.containerPool.SelectMany(c => c.transform.Cast<Transform>())
				.Select(t => t.gameObject).FirstOrDefault(g => g.activeSelf && g.name.StartsWith(prefix));

		[Fact]
		public void LayoutPlacesObstaclesAtLaneAndDistanceAndPoolTakesThemBackOncePassed()
		{
			// Officers side by side at 300 and 350 in L and R; the coins go to the free middle lane.
			var s = RunTests.StartRun("CD:600/PO:L:300/PO:R:300/PO:L:350/PO:R:350");
			s.Run("wait 3.5");
			GameObject container = s.Scene.Containers.containerPool[0];
			var officers = container.transform.Cast<Transform>().Where(t => t.name.StartsWith("PoliceOfficer")).ToList();
			Assert.Equal(new[] { -18f, -18f, 18f, 18f }, officers.Select(t => t.localPosition.x).OrderBy(x => x));
			Assert.Equal(new[] { 300f, 300f, 350f, 350f }, officers.Select(t => t.localPosition.z).OrderBy(z => z));
			Assert.Contains(container.transform.Cast<Transform>(), t => t.name.StartsWith("ArkCell") && t.localPosition.x == 0f && t.localPosition.z == 300f);
			// The pool of three grew by one for the fourth; passed ones went back inactive.
			Assert.Equal(4, s.Scene.Pools.getPoliceOfficerPool().Count);
			s.Run("wait 8");
			Assert.All(officers, t => Assert.True(!t.gameObject.activeSelf || t.position.z > -100f));
			Assert.False(s.Scene.Drone.isCrashed);
		}

		[Fact]
		public void CellsComeWithTheChancesThePrefsHold()
		{
			var s = CrashTests.StartRun(0, () =>
			{
				PlayerPrefs.SetFloat("arkCellProbabilityObstacles", 0f);
				PlayerPrefs.SetFloat("arkCellProbabilityBetweenObstacles", 0f);
			});
			s.Run("wait 2");
			Assert.NotEmpty(s.Scene.Containers.containerPool);
			Assert.DoesNotContain(s.Scene.Containers.containerPool.SelectMany(c => c.transform.Cast<Transform>()), t => t.name.StartsWith("ArkCell"));
		}

		[Fact]
		public void CrossingLorryShowsTrailerOnlyWhenLayoutAsksForIt()
		{
			var s = RunTests.StartRun("CD:600/LRR:R:300/LRR_T_G:R:500");
			s.Run("wait 5");
			var lorries = s.Scene.Containers.containerPool[0].transform.Cast<Transform>().Select(t => t.GetComponent<TruckHorizontal>()).Where(l => l != null).ToList();
			TruckHorizontal plain = lorries.First(l => l.transform.localPosition.z == 300f);
			TruckHorizontal loaded = lorries.First(l => l.transform.localPosition.z == 500f);
			Assert.False(plain.trailer.activeSelf);
			Assert.True(loaded.trailer.activeSelf && loaded.goods.activeSelf);
		}

		[Fact]
		public void TrafficDrivesOnNearThePlayerAndTheCopFollowsItsLane()
		{
			// A vehicle going the player's way in the left lane, 500 into the first container.
			var s = RunTests.StartRun("CD:600/CRO:L:500");
			s.Run("wait 7");
			WorkerDrone car = s.Scene.Containers.containerPool.SelectMany(c => c.transform.Cast<Transform>()).Select(t => t.GetComponent<WorkerDrone>()).Where(w => w != null && w.gameObject.activeSelf).OrderBy(w => w.dis).First();
			Assert.InRange(car.dis, 1f, 300f);
			float z = car.transform.localPosition.z;
			s.Run("wait 1");
			// Half the road's 40 units a second per unit of level speed.
			Assert.Equal(z + 20 * LevelManager.Instance.Speed[0], car.transform.localPosition.z, 0);
			s.Run("swipe left");
			s.Run("wait 1");
			Transform mesh = s.Scene.UiManager.drone.transform.Find("Scooter_Mesh");
			Assert.True(mesh.position.x < -10f);
			Assert.Equal(mesh.position.x, s.Scene.B.At("Enemy/EnemyDrones").transform.position.x, 0);
		}

		[Fact]
		public void CoinsAddToRunAndWalletAndCountDoubleAfterA2xPickup()
		{
			// With this seed the second pickup is a 2x in the middle lane, met after 25 s.
			var s = RunTests.StartRun("CD:600/POW:M:300/POW:M:500", 2);
			Core.PowerUp twoX = PowerUpManager.Instance[PowerUpManager.Instance.TwoXMultiplier];
			long wallet = Wallet.Instance.CoinCount;
			s.Run("wait 20");
			long coins = Metrics.Instance.OneTimeCoinsCollected;
			Assert.True(coins >= 5);
			Assert.Equal(wallet + coins, Wallet.Instance.CoinCount);
			Assert.Equal(coins, Metrics.Instance.CoinsPicked);
			Assert.Contains("GameScreen/Panel/CoinCount/Text: " + coins, s.Screen());
			Assert.False(twoX.IsActive);
			s.Run("wait 5.5");
			Assert.True(twoX.IsActive);
			coins = Metrics.Instance.OneTimeCoinsCollected;
			int picked = Metrics.Instance.CoinsPicked;
			s.Run("wait 5");
			Assert.True(Metrics.Instance.CoinsPicked > picked);
			Assert.Equal(coins + 2 * (Metrics.Instance.CoinsPicked - picked), Metrics.Instance.OneTimeCoinsCollected);
			// A restart with the next 2x still ahead frees its container.
			s.Run("wait 1");
			GameObject container = Placed(s, "TwoXMultiplier").transform.parent.gameObject;
			s.Run("key escape");
			s.Run("click UIManager Restart");
			s.Run("wait 1");
			Assert.False(container.activeSelf);
			Assert.Empty(Engine.Errors);
		}

		[Fact]
		public void ShieldFromHelmetShowsTakesTheHitInsteadOfCrashOrEndsAfterItsDuration()
		{
			foreach (string layout in new[] { "CD:600/PO:M:500", "CD:600" })
			{
				PlayerPrefs.SetInt("walletHelmets", 1);
				var s = RunTests.StartRun(layout);
				Core.PowerUp shield = PowerUpManager.Instance[PowerUpManager.Instance.Shield];
				s.Run("wait 4.5");
				// A quick second touch that is a swipe over several frames moves the rider and
				// spends no helmet; the swipe back returns to the middle lane.
				s.Run("tap");
				foreach ((TouchPhase phase, float x) in new[] { (TouchPhase.Began, 0f), (TouchPhase.Moved, -100f), (TouchPhase.Moved, -120f), (TouchPhase.Ended, -120f) })
				{
					Engine.SetTouches(new Touch { phase = phase, position = new Vector2(540f + x, 960f), tapCount = 2 });
					Engine.Step();
				}
				Assert.Equal(-1f, s.Scene.Drone.strap);
				Assert.False(shield.IsActive);
				Assert.Equal(1, Wallet.Instance.HelmetCount);
				s.Run("swipe right");
				s.Run("tap 2");
				Assert.True(shield.IsActive);
				Assert.Equal(0, Wallet.Instance.HelmetCount);
				Assert.Contains(GameObject.FindGameObjectsWithTag("Helmet"), h => h.transform.childCount > 0 && h.transform.Cast<Transform>().Any(c => c.gameObject.activeSelf));
				// The officer is met before the 10 s are up: the hit uses the shield, the run goes on.
				s.Run(layout.Contains("PO") ? "wait 8" : "wait 10.2");
				Assert.False(shield.IsActive);
				s.Run("wait 0.5");
				Assert.False(s.Scene.Drone.isCrashed);
				Assert.False(s.Scene.UiManager.saveme.activeInHierarchy);
			}
		}

		[Fact]
		public void RampStartsSkyDriveOverAirCoinsUntilItsDurationEnds()
		{
			var s = RunTests.StartRun("CD:600");
			Core.PowerUp sky = PowerUpManager.Instance[PowerUpManager.Instance.SkyDrive];
			s.Run("wait 29");
			Assert.True(sky.IsActive);
			Assert.Equal(1, Metrics.Instance.OneTimeFlyOversTaken);
			Assert.Equal(4f, s.Scene.RoadManager.speed);
			s.Run("wait 1");
			Assert.True(s.Scene.Drone.droneDum.position.y > 30f);
			s.Run("wait 4");
			Assert.False(sky.IsActive);
			Assert.Equal(LevelManager.Instance.Speed[0], s.Scene.RoadManager.speed);
			Assert.True(Metrics.Instance.OneTimeCoinsCollected >= 5);
		}
	}
}
