/*
 * Drives whole runs through a HostSession with text commands such as waits, clicks and swipes,
 * then checks the scene objects and screen text they leave. StartRun is the shared start: it
 * boots, resets, writes prefs that skip the tutorial and can replace every level layout, fixes the
 * random seed, boots again and presses Play. Each test then moves game time on with waits and
 * reads state from the scene and the singletons.
 */
using Host;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class RunTests : GameTest
	{
		// A run after the tutorial: the first start seeds the prefs, the tutorial's end leaves
		// "tutorial" at 0; layout (if given) replaces every level layout Config1..30.
		internal static HostSession StartRun(string layout = null, int seed = 1)
		{
			HostSession.Boot();
			Engine.Reset();
			PlayerPrefs.SetInt("tutorial", 0);
			// The layout != null check sits in the loop condition, so a null layout writes nothing
			// and the booted layouts stay; otherwise the same string goes to all 30 keys.
			for (int i = 1; layout != null && i <= 30; i++) PlayerPrefs.SetString("Config" + i, layout);
			// Seeding before the second boot makes the run's random choices repeat from one test
			// run to the next for the same seed.
			Random.InitState(seed);
			// This second session is the one returned, and the prefs above are written before it
			// boots, so it starts from them.
			var session = HostSession.Boot();
			session.Run("wait 3");
			session.Run("click UIManager Play");
			return session;
		}

		[Fact]
		public void PlayStartsRunWithGameScreenAndFirstContainerAheadOfFirstPiece()
		{
			var s = StartRun();
			Assert.StartsWith("screens: GameScreen\n", s.Screen());
			Assert.True(Core.Singleton<GameStateManager>.Instance.IsRunning);
			Assert.Equal(0.5f, s.Scene.RoadManager.arkCellProbabilityRamp);
			s.Run("wait 1.5");
			GameObject first = s.Scene.UiManager.first;
			// Assert.Single fails unless the pool holds exactly one container, and returns that
			// container.
			GameObject container = Assert.Single(s.Scene.Containers.containerPool);
			// The container must begin where the first piece ends: the piece's z plus its
			// collider's length. For example, a piece at z 0 that is 60 long puts the container
			// near 60. Precision 0 compares both values rounded to whole units.
			float end = first.transform.position.z + first.GetComponentInChildren<BoxCollider>().bounds.size.z;
			Assert.Equal(end, container.transform.position.z, 0);
			Assert.True(container.transform.childCount > 5);
		}

		[Fact]
		public void SwipesChangeLaneJumpAndSlideAndDistanceShows()
		{
			var s = StartRun("CD:600");
			s.Run("wait 4.5");
			// From the middle lane, one left swipe gives lane -1 and two right swipes give 0 and
			// then 1; the half-second waits space the swipes apart.
			Assert.Contains("lane -1", s.Run("swipe left"));
			s.Run("wait 0.5");
			Assert.Contains("lane 0", s.Run("swipe right"));
			s.Run("wait 0.5");
			Assert.Contains("lane 1", s.Run("swipe right"));
			s.Run("swipe up");
			Assert.True(s.Scene.Drone.jumpx);
			s.Run("wait 1");
			s.Run("swipe down");
			Assert.True(s.Scene.Drone.ducking);
			s.Run("wait 1");
			// The first mission counts jumps, left and right moves.
			Assert.Equal(new long[] { 1, 1, 2 }, System.Array.ConvertAll(MissionManager.Instance.CurrentMission.tasks, t => t.progress));
			string shown = s.Screen().Split("GameScreen/Panel/Distance/Text: ")[1].Split('\n')[0];
			// The cast happens before the multiply, so dist 57.3 gives 570 and the shown distance
			// must lie in 560..570, which lets the text lag by one step of ten.
			Assert.InRange(int.Parse(shown), (int)s.Scene.Drone.dist * 10 - 10, (int)s.Scene.Drone.dist * 10);
			Assert.True(s.Scene.Drone.dist > 50);
		}

		[Fact]
		public void RoadRecyclesBendsAndNextLevelRunsFaster()
		{
			var s = StartRun("CD:600");
			roadManager road = s.Scene.RoadManager;
			float bend = 0f;
			bool message = false;
			// 108 half-second waits cover 54 s of play. At i 80, after 40.5 s, the level must
			// still be the first, and by the end it must be the second.
			for (int i = 0; i < 108; i++)
			{
				// The |= keeps the flag set once the feedback line has shown in any step.
				message |= s.Run("wait 0.5").Contains("FeedbackText: You're Good!");
				bend = System.Math.Max(bend, System.Math.Abs(road.curvature));
				if (i == 80) Assert.Equal(0, LevelManager.Instance.CurrentLevelIndex);
			}
			Assert.True(bend > 0f);
			Assert.True(message);
			Assert.Equal(1, LevelManager.Instance.CurrentLevelIndex);
			Assert.Equal(LevelManager.Instance.Speed[1], road.speed);
			// The pool's pieces are laid again and again ahead of the player.
			Assert.Contains(road.roadPoolRoad, p => p.activeSelf && p.transform.position.z > 100f);
			Assert.False(s.Scene.Drone.isCrashed);
		}

		[Fact]
		public void CameraFollowsShakesOnCrashAndRoadSideIsFilled()
		{
			var s = StartRun("CD:600");
			gameCam cam = s.Scene.UiManager.cam.GetComponent<gameCam>();
			s.Run("wait 6");
			Assert.NotNull(cam.target);
			Assert.InRange(cam.transform.position.z, -80f, 0f);
			GameObject piece = s.Scene.RoadManager.roadPoolRoad[1];
			Assert.NotNull(piece.GetComponentInChildren<tree>());
			Assert.NotNull(piece.GetComponentInChildren<Dog>());
			// Two stumbles against the road's edge crash: the camera drops the player and shakes.
			s.Run("swipe left");
			s.Run("wait 0.5");
			s.Run("swipe left");
			s.Run("wait 0.5");
			s.Run("swipe left");
			s.Run("wait 0.2");
			Assert.True(s.Scene.Drone.isCrashed);
			Assert.Null(cam.target);
			Assert.True(cam.shake > 0f);
		}
	}
}
