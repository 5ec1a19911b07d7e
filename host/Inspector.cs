using UnityEngine;

namespace Host
{
	/// <summary>
	/// The inspector values the scripts need, in one place. Each says which script field it feeds
	/// and how the number follows from the code that reads it. Positions are in world units;
	/// the road moves toward -z at roadManager.speed * 40 units a second (LevelManager.Speed,
	/// 2 at level 1), and the player's scooter stays at z = 0.
	/// </summary>
	public static class Inspector
	{
		/// <summary>load: the texts of the loading screen (the version is written by load.Start).</summary>
		public static class Loading
		{
			public const string LoadingText = "Loading...";
			public const string TipText = "Swipe left or right to change lanes.";
		}

		/// <summary>Layers and lanes shared by the road, the player and the pools.</summary>
		public static class World
		{
			// droneScript.mask: the casts (droneScript :175-232) must find only road surfaces,
			// so those are on their own layer and the mask holds just that layer.
			public const int RoadLayer = 8;
			public static readonly LayerMask RoadMask = 1 << RoadLayer;

			// Lane x: droneScript.movest puts lane strap at strap * 18; ObstacleContainer.positions
			// and the Tutorial*_populate scripts use -18, 0, 18 too.
			public const float LaneWidth = 18f;

			// Height of the road surface: UiManager puts the first road piece at y 3.579462
			// (destroyallRe) and obstacle containers at y 3.6 with their obstacles at local y 0.
			public const float RoadSurfaceY = 3.579462f;

			// Width of a road surface collider: three lanes of 18 plus the shoulders.
			public const float RoadWidth = 70f;
		}

		/// <summary>Road pieces (roadscript, mainRoadScript, tutorialroadtwo, dummyroad).</summary>
		public static class Roads
		{
			// roadscript.OnEnable takes pieces to be 200 long (spawn within 400, gone below -300),
			// so a pool piece's "child" end marker is at local z 200.
			public const float PieceLength = 200f;

			// Pool pieces in roadManager.roadPoolRoad. A piece lives from about 600 ahead (spawned
			// when the one before is within 400) to -300 plus 3 s of road (roadscript.Destroy);
			// at the top speed 4 that is about 1400 units, 7 pieces; 10 leave room.
			public const int PoolSize = 10;

			// mainRoadScript (the start piece, UiManager.firstT): OnEnable puts it at z -620.1389 and
			// its surface must be under the player (z 0) from there, so it is longer than 620; it
			// is switched off 2 s of road after passing -530, when the player must be past its end
			// (2 s at level-1 speed 2 is 160 units, ending at -690): 660 fits both.
			public const float StartPieceZ = -620.1389f;
			public const float StartPieceLength = 660f;

			// mainRoadScript.go: the start piece lays the next piece only when go is set.
			public const bool StartPieceGo = true;

			// TreeGenerate.treeScale, DogGenerate.dogScale: the pooled model's scale on the road side.
			public const float TreeScale = 1f;
			public const float DogScale = 1f;

			// Road-side spots (trees, lamp posts, dogs) on each piece: x beyond the lanes.
			public const float SideX = 40f;
		}

		/// <summary>The tutorial pieces (UiManager.Tutorial ... tutorialNine, dummyRoadTutorial).</summary>
		public static class Tutorial
		{
			// Length of each piece, from the farthest object its Tutorial*_populate places
			// (e.g. 368.6 on the first) plus room, so the next piece joins behind it.
			// The seventh is as long as the head start's flight (5 s) from its pickup at 40.
			public static readonly float[] Lengths = { 400f, 350f, 250f, 250f, 200f, 250f, 400f, 200f, 300f };
			public const float LastPieceLength = 200f; // dummyRoadTutorial ("Straight_Road_Tutorial_00")

			// TapForNextText.dialogs (placeholder lines; the dialog art is not in the project).
			public static readonly string[] IntroDialogs = { "The police are after you!", "Swipe to steer past the traffic." };
			public static readonly string[] PowerUpDialogs = { "Power-ups help you on the road.", "Each one lasts for a while." };
			public static readonly string[] HeartDialogs = { "Hearts bring you back after a crash.", "Collect them on the road.", "Tap to ride on." };
			public static readonly string[] EndDialogs = { "You are ready!", "Ride on." };

			// takeduck.duckActionDisplay: the slide marker shows its hint text.
			public const bool DuckActionDisplay = true;
		}

		/// <summary>droneScript (the player).</summary>
		public static class Drone
		{
			// The player's root (droneScript's object) sits 30 behind the scooter: the road
			// scripts measure from the root, and mainRoadScript lays its follower only while its
			// pivot (put at -620.14, moving back from its first moving frame at about -623) is
			// within 600 of the root, so the root must be behind z -23; 30 is the nearest round
			// offset. Everything that measures from the root (ObstacleContainer's 450 to its
			// marker, the road pieces' 400) is that much later than from the scooter, which stays
			// at z 0 (droneDummy and below), ahead of where passed objects are retired (-90 to
			// -170) and on the piece a save-me puts at -107 (UiManager.destroyallRe).
			public const float RootZ = -30f;

			// droneScript.speed: ApplySteering adds speed * 4 to dist each second. At 2 (the
			// level-1 road speed) dist counts the road's units / 10 at that speed.
			public const int Speed = 2;

			// droneDummy height: checkposition keeps it 2.8416 above the road hit point.
			public const float HoverY = World.RoadSurfaceY + 2.8416f;

			// UiManager puts the vehicles' parent at local (0, -6.279511, 0) under droneDummy; the
			// scooter mesh sits back up by as much, at the hover height.
			public const float VehiclesY = -6.279511f;
			public const float MeshY = 6.279511f;

			// UiManager puts the selected vehicle back at local (0, -3, 2.44) on a restart: that is
			// its place; its mesh sits back by as much, so the mesh keeps its place in the world.
			public static readonly Vector3 VehicleAt = new Vector3(0f, -3f, 2.44f);

			// The joint ray (7.84 long from 7 above) hits ground within 0.84 under the joint.
			public const float JointY = -2.5f;
		}

		/// <summary>The player's trigger boxes (Collider_Objects, placed 2.6 above ColliderPosition).</summary>
		public static class PlayerColliders
		{
			// The front box reaches from 0.5 above the road to the mesh and 1..9 ahead. The side
			// boxes (collisionL: a side hit is a stumble, checked before the front) are beside the
			// scooter and behind the front box, so traffic met head-on reaches the front box at
			// least a frame before them (12 units, more than a frame's closing at top speed). The
			// cop box (a slide under a police officer) is ahead of the front box. None of them
			// touch each other: a touch would be a trigger between the player's own boxes.
			public static readonly Vector3 FrontCenter = new Vector3(0f, -2.5f, 5f);
			public static readonly Vector3 FrontSize = new Vector3(5f, 5f, 8f);
			public static readonly Vector3 LeftCenter = new Vector3(-4f, -2.5f, -6f);
			public static readonly Vector3 RightCenter = new Vector3(4f, -2.5f, -6f);
			public static readonly Vector3 SideSize = new Vector3(2f, 5f, 6f);
			public static readonly Vector3 CopCenter = new Vector3(0f, -2.5f, 11f);
			public static readonly Vector3 CopSize = new Vector3(5f, 5f, 2f);
		}

		/// <summary>Sizes of the pooled objects' boxes (width, height, length), pivot on the road.</summary>
		public static class Obstacles
		{
			public static readonly Vector3 Car = new Vector3(10f, 8f, 20f);
			public static readonly Vector3 Bus = new Vector3(12f, 14f, 40f);
			public static readonly Vector3 Lorry = new Vector3(12f, 14f, 40f);
			public static readonly Vector3 Barricade = new Vector3(14f, 5f, 8f);
			public static readonly Vector3 Cow = new Vector3(6f, 8f, 12f);
			public static readonly Vector3 Person = new Vector3(4f, 10f, 8f);
			public static readonly Vector3 PotHole = new Vector3(10f, 2f, 10f);
			// Junction.OnEnable reads its box depth as objectLength (it is retired 2 lengths behind).
			public static readonly Vector3 Junction = new Vector3(World.RoadWidth, 1f, 40f);
			// The ramp's box reaches 20 back from its pivot, so the player meets it before
			// RampScript frees it (pivot below z 1.75).
			public static readonly Vector3 RampCenter = new Vector3(0f, 2f, -10f);
			public static readonly Vector3 Ramp = new Vector3(3 * World.LaneWidth, 4f, 20f);
			// Sky-drive road patches are 100 long (ObstacleContainer.PlaceSkyDrive steps 100).
			public const float SkyPatchLength = 100f;

			// Barricade/Cow/Building.distanceForDestroy: freed once past this z, behind the player
			// like the others (-90 to -170).
			public const int BarricadeDestroyZ = -100;
			public const int CowDestroyZ = -100;
			public const int BuildingDestroyZ = -300;
		}

		/// <summary>obstacleManager.</summary>
		public static class Pools
		{
			// obstacleManager.MiniumObstacleDis: the stretch between two obstacles that the
			// in-between coin trail spreads over (ObstacleContainer.intantiateIntermediateArkCells,
			// whose comment takes 200 with 5 coins 20 apart).
			public const float MinimumObstacleDistance = 200f;
		}

		/// <summary>Effects that switch themselves off.</summary>
		public static class Effects
		{
			// CoinCollectFX.maxTime, PowerupCollectFX.maxTime: seconds shown.
			public const float CoinFxTime = 0.5f;
			public const float PowerupFxTime = 1f;
		}

		/// <summary>UpgradeScreen.</summary>
		public static class Upgrades
		{
			// maxMagnetUpLvl, maxHelmetUpLvl, maxSkydriveUpLvl: PowerUp holds 7 durations for each
			// (levels 0-6; the sky drive's 4-10 s are the seven building rows 840-1800 that
			// ObstacleContainer has) and 6 upgrade costs, so the top is 6 and each pip array has 6
			// entries. (UiManager.getpercentage's 7 steps serve handleUpgradePercentDisplay, which
			// nothing calls.)
			public const int MaxLevel = 6;
		}

		/// <summary>SoundController.</summary>
		public static class Sound
		{
			// backgroundMusicList: game tracks played in turn (Update takes the next modulo the count).
			public const int GameTracks = 3;

			// Lengths of the blank clips: effects are short (playSound skips a sound still
			// playing), music tracks long (the next game track starts when one ends).
			public const float EffectSeconds = 0.5f;
			public const float MusicSeconds = 120f;
		}

		/// <summary>UiManager.</summary>
		public static class Ui
		{
			// Characters (Selection_Characters children, MAX_CHARACTER_COUNT), vehicles
			// (MAX_SCOOTER_COUNT, drone1..5) and helmets (MAX_HELMET_COUNT) of UiManager.
			public const int Characters = 5;
			public const int Vehicles = 5;
			public const int Helmets = 3;

			// Lengths of the clips whose end events the host fires: the "3, 2, 1" countdown after
			// a resume (CountDown.Disable) and the white fade after a revive (DisableWhiteFade.disable);
			// the task-complete notice's clip switches the notice off.
			public const float CountDownSeconds = 3f;
			public const float WhiteFadeSeconds = 1f;
			public const float TaskNoticeSeconds = 2f;

			// UiManager.playerIconPos: where the high-score screen puts the rider icon, by character.
			public static readonly Vector3[] PlayerIconPos =
			{
				new Vector3(-120f, 40f, 0f), new Vector3(-120f, 40f, 0f), new Vector3(-120f, 40f, 0f),
				new Vector3(-120f, 40f, 0f), new Vector3(-120f, 40f, 0f)
			};

			// UiManager.descFull: the vehicle descriptions of the pop-up book (bookOpen), by vehicle.
			public static readonly string[] VehicleDescriptions = { "Bing", "Bandit", "Minotaur", "Himalayan Dragon", "Star Light" };

			// The store's item ids (BuyCoinsMenu's buttons; placeholders, as no billing is here).
			public static readonly string[] StoreItems = { "Item1", "Item2", "Item3" };

			// The dialogs' own texts (GenericAlertScreen header/description set in the scene).
			public const string QuitHeader = "QUIT";
			public const string QuitText = "DO YOU WANT TO QUIT THE GAME?";
			public const string ComingSoonHeader = "COMING SOON";
			public const string ComingSoonText = "THIS IS NOT AVAILABLE YET.";
		}
	}
}
