/*
 * Builds the player's objects and then wires droneScript and its trigger scripts to them. Player()
 * makes a root 30 behind the origin, droneDummy pushed forward by as much so the scooter sits at
 * world z 0, a shared vehicles parent, five vehicles and five riders with only the first of each
 * active, and effect objects that start off. WirePlayer() fills the fields by path through At,
 * which throws for any path not yet built. It must therefore run after Player() and after the
 * camera, sky box, enemy, collider, game screen, marker and prefab objects exist.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
	/// <summary>
	/// The player: "Player" (droneScript, at the origin) with droneDummy (moved across the lanes
	/// and kept at hover height), the vehicles under it (each with Scooter_Mesh/ColliderPosition),
	/// the riders, the camera target and the crash stand-ins.
	/// </summary>
	public sealed partial class MainScene
	{
		const string PlayerPath = "Player";
		const string DummyPath = "Player/droneDummy";
		const string VehiclesPath = "Player/droneDummy/Vehicles";
		const string SelectionCharacters = "Selection_Characters/Character_";
		const string SelectionVehicles = "Selection_Vehicles/Vehicle_";
		const string SelectionHelmets = "Selection_Helmets/Helmet_";

		// UiManager's vehicle order: Bing, Bandit, Minotaur, then drone4 and drone5.
		static readonly string[] VehicleNames = { "Scooter_Bing", "Scooter_Bandit", "Scooter_Minotaur", "Scooter_StarLight", "Scooter_HimalayanDragon" };
		static readonly string[] RiderNames = { "Rider_TeenGirl", "Rider_TeenBoy", "Rider_Sardar", "Rider_MarathiGirl", "Rider_TeenBoyCricket" };

		static string VehiclePath(int i) => VehiclesPath + "/" + VehicleNames[i];
		static string MeshPath(int i) => VehiclePath(i) + "/Scooter_Mesh";
		// droneScript.banko is the vehicles' parent (one inspector value, whichever vehicle is
		// selected): its animator moves them all, and UiManager seats the selected rider on its
		// "Scooter_Mesh", so the rider shows on every vehicle. The riders start there.
		static string RiderPath(int i) => VehiclesPath + "/Scooter_Mesh/" + RiderNames[i];

		void Player()
		{
			// The root sits at z -30 (RootZ). The children below cancel that offset with a local z
			// of +30.
			B.Obj(PlayerPath, 0f, 0f, Inspector.Drone.RootZ);
			Drone = B.Add<droneScript>(PlayerPath);
			// A local z of 30 against the root's -30 puts droneDummy, and the scooter under it, at
			// world z 0.
			B.Obj(DummyPath, 0f, Inspector.Drone.HoverY, -Inspector.Drone.RootZ);
			B.Obj(VehiclesPath, 0f, Inspector.Drone.VehiclesY, 0f);
			B.Add<Animator>(VehiclesPath);
			B.Obj(VehiclesPath + "/Scooter_Mesh", 0f, Inspector.Drone.MeshY, 0f);
			for (int i = 0; i < VehicleNames.Length; i++)
			{
				Vector3 at = Inspector.Drone.VehicleAt;
				// The mesh's local offset undoes the vehicle's. With the vehicle at (0, -3, 2.44)
				// and the mesh at (0, 6.279511 + 3, -2.44), each mesh lands at (0, 6.279511, 0)
				// under Vehicles, the same spot as the shared Scooter_Mesh.
				GameObject v = B.Obj(VehiclePath(i), at.x, at.y, at.z);
				v.AddComponent<Animator>();
				B.Obj(MeshPath(i), 0f, Inspector.Drone.MeshY - at.y, -at.z);
				B.Obj(MeshPath(i) + "/ColliderPosition");
				// Only vehicle 0 starts active, the one whose mesh WirePlayer gives droneScript as
				// droneModel.
				if (i > 0) v.SetActive(false);
			}
			for (int i = 0; i < RiderNames.Length; i++)
			{
				string rider = RiderPath(i);
				// Builder.Add makes the Animator child and the rider object above it as needed.
				B.Add<Animator>(rider + "/Animator");
				// Shield on: PowerupMeterManager shows the selected helmet's child of every
				// "Helmet" object and shrinks every "Hair" object; UiManager hides them again.
				B.Obj(rider + "/Animator/Helmet").tag = "Helmet";
				B.Off(rider + "/Animator/Helmet/Helmet_USA");
				B.Off(rider + "/Animator/Helmet/Helmet_Army");
				B.Off(rider + "/Animator/Helmet/Helmet_PinkFlower");
				B.Obj(rider + "/Animator/Hair").tag = "Hair";
				// Only rider 0 stays on, the one whose Animator WirePlayer gives droneScript as
				// character.
				if (i > 0) B.At(rider).SetActive(false);
			}
			B.Obj(DummyPath + "/Joint", 0f, Inspector.Drone.JointY, 0f);
			// Cam_Target takes the same local place as droneDummy, so it also sits at world z 0 at
			// hover height.
			B.Obj(PlayerPath + "/Cam_Target", 0f, Inspector.Drone.HoverY, -Inspector.Drone.RootZ);
			B.Off(PlayerPath + "/Shield");
			B.Off(PlayerPath + "/DeadReplacement");
			// DeadReplacement is made inactive first, and then given a Rigidbody while it stays
			// off.
			B.Add<Rigidbody>(PlayerPath + "/DeadReplacement");
			B.Obj(DummyPath + "/Exhaust");
			B.Off(DummyPath + "/FX");
			// Pick-up effects near the player; each switches itself off after its time.
			B.Off(DummyPath + "/CoinCollectFX");
			// The object was switched off before the component went on, so the effect starts
			// hidden.
			B.Add<CoinCollectFX>(DummyPath + "/CoinCollectFX").maxTime = Inspector.Effects.CoinFxTime;
			B.Off(DummyPath + "/PowerupCollectFX");
			PowerupCollectFX fx = B.Add<PowerupCollectFX>(DummyPath + "/PowerupCollectFX");
			fx.maxTime = Inspector.Effects.PowerupFxTime;
			// The animator sits on the same object as the effect script that refers to it.
			fx.anim = B.Add<Animator>(DummyPath + "/PowerupCollectFX");
		}

		void WirePlayer()
		{
			droneScript d = Drone;
			d.speed = Inspector.Drone.Speed;
			d.mask = Inspector.World.RoadMask;
			// Each At here throws if its object was never built, so a renamed path fails at
			// wiring, not later.
			d.droneDum = B.At(DummyPath).transform;
			d.banko = B.At(VehiclesPath).transform;
			d.joint = B.At(DummyPath + "/Joint").transform;
			d.character = B.At(RiderPath(0) + "/Animator").transform;
			d.camTarget = B.At(PlayerPath + "/Cam_Target").transform;
			d.shield = B.At(PlayerPath + "/Shield");
			d.deadReplacement = B.At(PlayerPath + "/DeadReplacement");
			d.droneModel = B.At(MeshPath(0));
			d.exust = B.At(DummyPath + "/Exhaust");
			d.FX = B.At(DummyPath + "/FX");
			d.cam = B.At("Main Camera");
			d.skyBox = B.At("SkyBox/SkyBoxSphere").GetComponent<SkyBoxSphere>();
			d.chasingCop = B.At("Enemy/EnemyDrones/CopRig").GetComponent<Animator>();
			d.UiMan = UiManager;
			d.roadMan = RoadManager;
			d.sC = Sound;
			d.colf = B.At("Collider_Objects/DroneFrontCollider").GetComponent<collision>();
			d.colL = B.At("Collider_Objects/DroneLCollider").GetComponent<collisionL>();
			d.colR = B.At("Collider_Objects/DroneRCollider").GetComponent<collisionL>();
			d.Direction = B.At("GameScreen/Panel/Directions");
			d.pause = B.At("GameScreen/Panel/PauseButton");
			d.training = B.At("GameScreen/Panel/Training");
			d.coinCollectionText = B.At("GameScreen/Panel/CoinCount/Text");
			d.headStartButton = B.At("GameScreen/Panel/HeadStartButton");
			d.skipIntro = B.At("GameScreen/Panel/SkipIntro");
			d.daubleTap = B.At("GameScreen/Panel/DoubleTap");
			d.feedbackText = B.At("GameScreen/Panel/FeedbackText");
			// The obstacle containers get the same feedback text object as the player.
			Containers.feedbackText = d.feedbackText;
			d.cubeTapForNextText = B.At(MarkerPath(0, "CubeTapForNextText")).GetComponent<TapForNextText>();
			d.cubeTapForNextTextTuEight = B.At(MarkerPath(7, "CubeTapForNextText")).GetComponent<TapForNextText>();
			d.cubeTapForNextTextTuOO = B.At(EndMarkerPath("CubeTapForNextText")).GetComponent<TapForNextText>();
			d.takepower = B.At(MarkerPath(2, "CubePower")).GetComponent<takePower>();
			d.takeTapFTUE = B.At(MarkerPath(2, "CubeAmmo")).GetComponent<takeTapFTUEProfileScreen>();

			// The front collider receives both side colliders, and each side collider points back
			// to the front one's object.
			collision front = d.colf;
			front.colL = d.colL;
			front.colR = d.colR;
			front.roadMan = RoadManager;
			front.cam = B.At("Main Camera").GetComponent<gameCam>();
			front.powerupCollectFX = B.At(DummyPath + "/PowerupCollectFX");
			front.topHurdleDestroyed = B.At("Prefabs/TopHurdleDestroyed");
			front.midHurdleDestroyed = B.At("Prefabs/MidHurdleDestroyed");
			front.LowerHurdleDestroyed = B.At("Prefabs/LowerHurdleDestroyed");
			d.colL.colF = front.gameObject;
			d.colR.colF = front.gameObject;
			// The cop collider shares the player's feedback text, the front collider's camera
			// script and the road manager.
			CopCollider cop = B.At("Collider_Objects/DroneCopCollider").GetComponent<CopCollider>();
			cop.feedbackText = d.feedbackText;
			cop.cam = front.cam;
			cop.roadMan = RoadManager;
		}
	}
}
