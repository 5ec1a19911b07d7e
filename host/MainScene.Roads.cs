using UnityEngine;

namespace Host
{
	/// <summary>
	/// The road: the start piece (mainRoadScript), the pool of pieces (roadscript; the first of
	/// them is UiManager.first), and the tutorial pieces. A piece is a root with the script, a
	/// "child" end marker where the next piece is put, and a ground object (the name and tag
	/// droneScript reads as obname/groundtag) holding the surface box on the road layer, tagged
	/// "road" so the player's triggers ignore it.
	/// </summary>
	public sealed partial class MainScene
	{
		const string StartPiece = "Road_Start";
		const string FirstPiece = "Road_00";
		const string TutorialEndPiece = "Tutorial_Road_00";

		static readonly string[] TutorialGrounds =
		{
			"Straight_Road_Tutorial", "Straight_Road_Tutorial_2", "Straight_Road_Tutorial_3", "Straight_Road_Tutorial_4",
			"Straight_Road_Tutorial_5", "Straight_Road_Tutorial_6", "Straight_Road_Tutorial_7", "Straight_Road_Tutorial_8",
			"Straight_Road_Tutorial_9"
		};
		const string TutorialEndGround = "Straight_Road_Tutorial_00";

		// Grounds tagged "Tutorial" allow only the tutorial's own moves (droneScript.GetInput),
		// and a shielded hit there restarts the tutorial at its fourth piece (collision): the
		// pieces whose markers ask for a given move (left/right, the helmet crash, slide, jump).
		static readonly bool[] TutorialTagged = { true, false, true, true, true, false, false, false, false };

		static string PoolPiece(int i) => "Road_" + i.ToString("00");
		static string TutorialPiece(int i) => "Tutorial_Road_" + (i + 1);
		static string MarkerPath(int piece, string marker) => TutorialPiece(piece) + "/" + TutorialGrounds[piece] + "/Markers/" + marker;
		static string EndMarkerPath(string marker) => TutorialEndPiece + "/" + TutorialEndGround + "/Markers/" + marker;

		/// <summary>Ground, surface box and end marker of a piece whose surface is surfaceY above its root.</summary>
		void Piece(string root, string ground, string groundTag, float length, float surfaceY)
		{
			B.Obj(root + "/" + ground, 0f, surfaceY, 0f).tag = groundTag;
			B.Box(root + "/" + ground + "/Surface", new Vector3(0f, -0.5f, length / 2f), new Vector3(Inspector.World.RoadWidth, 1f, length), "road", Inspector.World.RoadLayer);
			B.Obj(root + "/child", 0f, surfaceY, length);
		}

		/// <summary>Road-side spots filled from the pools each time the piece is switched on.</summary>
		void Roadside(string ground, float length)
		{
			float x = Inspector.Roads.SideX;
			B.Obj(ground + "/TreeSpotL", -x, 0f, length * 0.25f);
			B.Add<TreeGenerate>(ground + "/TreeSpotL").treeScale = Inspector.Roads.TreeScale;
			B.Obj(ground + "/TreeSpotR", x, 0f, length * 0.75f);
			B.Add<TreeGenerate>(ground + "/TreeSpotR").treeScale = Inspector.Roads.TreeScale;
			B.Obj(ground + "/LampSpotL", -x, 0f, length * 0.75f);
			B.Add<LampPostGenerate>(ground + "/LampSpotL");
			B.Obj(ground + "/LampSpotR", x, 0f, length * 0.25f);
			B.Add<LampPostGenerate>(ground + "/LampSpotR");
			B.Obj(ground + "/DogSpot", -x, 0f, length * 0.5f);
			B.Add<DogGenerate>(ground + "/DogSpot").dogScale = Inspector.Roads.DogScale;
		}

		void Roads()
		{
			collision hit = B.At("Collider_Objects/DroneFrontCollider").GetComponent<collision>();

			// The start piece, under the player at the start (no road-side spots: the pools are
			// filled in obstacleManager.Start, after this piece's first OnEnable).
			B.Obj(StartPiece, 0f, 0f, Inspector.Roads.StartPieceZ);
			mainRoadScript start = B.Add<mainRoadScript>(StartPiece);
			Piece(StartPiece, "Straight_Road_Start", "Untagged", Inspector.Roads.StartPieceLength, Inspector.World.RoadSurfaceY);
			start.go = Inspector.Roads.StartPieceGo;
			start.hitscript = hit;
			start.daubleTap = B.At("GameScreen/Panel/DoubleTap");
			start.road = B.Obj(FirstPiece);
			start.Tutorial = B.Obj(TutorialPiece(0));

			// The pool. Road_00 is UiManager.first: the start piece lays it, the obstacle
			// containers start at its end, and a save-me puts it back under the player.
			for (int i = 0; i < Inspector.Roads.PoolSize; i++)
			{
				string root = PoolPiece(i);
				string ground = "Straight_Road_" + i.ToString("00");
				B.Off(root);
				roadscript piece = B.Add<roadscript>(root);
				piece.hitscript = hit;
				Piece(root, ground, "Untagged", Inspector.Roads.PieceLength, 0f);
				Roadside(root + "/" + ground, Inspector.Roads.PieceLength);
				RoadManager.roadPoolRoad.Add(B.At(root));
			}
			// roadManager.enter: the piece whose "PlayGridAll" takes the debris of broken obstacles.
			B.Obj(FirstPiece + "/PlayGridAll");
			RoadManager.enter = B.At(FirstPiece);
		}

		void TutorialRoads()
		{
			collision hit = B.At("Collider_Objects/DroneFrontCollider").GetComponent<collision>();
			float[] lengths = Inspector.Tutorial.Lengths;

			for (int i = 0; i < TutorialGrounds.Length; i++)
			{
				string root = TutorialPiece(i);
				B.Off(root);
				if (i == 0)
				{
					Tutorialroadscript first = B.Add<Tutorialroadscript>(root);
					first.hitscript = hit;
					first.roadNext = B.Obj(TutorialPiece(1));
					first.daubleTap = B.At("GameScreen/Panel/DoubleTap");
					first.tutorial = B.At("GameScreen/Panel/Training");
					first.anim = B.At("GameScreen/Panel/Directions").GetComponent<Animator>();
					first.sC = Sound;
				}
				else
				{
					tutorialroadtwo piece = B.Add<tutorialroadtwo>(root);
					piece.hitscript = hit;
					piece.nextpatch = B.Obj(i + 1 < TutorialGrounds.Length ? TutorialPiece(i + 1) : TutorialEndPiece);
				}
				Piece(root, TutorialGrounds[i], TutorialTagged[i] ? "Tutorial" : "Untagged", lengths[i], 0f);
			}
			B.Add<Tutorial1_populate>(TutorialPiece(0));
			B.Add<Tutorial2_populate>(TutorialPiece(1));
			B.Add<Tutorial3_populate>(TutorialPiece(2));
			B.Add<Tutorial4_populate>(TutorialPiece(3));
			B.Add<Tutorial6_Populate>(TutorialPiece(5));
			B.Add<Tutorial7_Populate>(TutorialPiece(6));
			B.Add<Tutorial8_Populate>(TutorialPiece(7));
			B.Add<Tutorial9_Populate>(TutorialPiece(8));
			// The fifth piece (left, then jump) has no populate: Tutorial_EnemyDronegenerate puts one
			// drone in the left lane, here passed before the left turn (the stand-in never lifts the
			// rider in a jump). Its obstacleManager is set here, as in the inspector (never looked up).
			B.Obj(TutorialPiece(4) + "/EnemyDroneSpot", 0f, 0f, 0f);
			B.Add<Tutorial_EnemyDronegenerate>(TutorialPiece(4) + "/EnemyDroneSpot").oM = Pools;

			// The piece after the save-me of the tutorial (UiManager.dummyRoadTutorial); its last
			// dialogs end the tutorial, and it goes on into the road pool.
			B.Off(TutorialEndPiece);
			B.Add<dummyroad>(TutorialEndPiece).hitscript = hit;
			Piece(TutorialEndPiece, TutorialEndGround, "Untagged", Inspector.Tutorial.LastPieceLength, 0f);

			// The markers: a trigger box across the road at a distance along the piece. Each
			// pauses the run until its swipe or tap.
			TapForNextText intro = Marker<TapForNextText>(MarkerPath(0, "CubeTapForNextText"), 20f);
			intro.dialogs = Inspector.Tutorial.IntroDialogs;
			Marker<takeleft>(MarkerPath(0, "CubeLeft"), 120f);
			Marker<takeright>(MarkerPath(0, "CubeRight"), 290f);
			// Left again past the left lane's last drone: the next piece's right turn is taken from
			// lane -1 only (droneScript.GetInput).
			Marker<takeleft>(MarkerPath(0, "CubeLeft2"), 385f);

			// The taps of CubeEMP and CubeAmmo are taken only with the rider over their own piece
			// (obname), so they stand 20 or more into it: the front box meets a marker 1-9 ahead of
			// the rider.
			Marker<takeTap>(MarkerPath(1, "CubeEMP"), 20f);
			Marker<takeright>(MarkerPath(1, "CubeRight"), 100f);

			Marker<takeTapFTUEProfileScreen>(MarkerPath(2, "CubeAmmo"), 25f);
			takePower power = Marker<takePower>(MarkerPath(2, "CubePower"), 35f);
			power.daubleTap = B.At("GameScreen/Panel/DoubleTap");

			takeduck duck = Marker<takeduck>(MarkerPath(3, "CubeDuck"), 130f);
			duck.duckActionDisplay = Inspector.Tutorial.DuckActionDisplay;

			Marker<takeleft>(MarkerPath(4, "CubeLeft"), 40f);
			Marker<takejump>(MarkerPath(4, "CubeJump"), 120f);

			Marker<takeTap>(MarkerPath(5, "CubeTapToContinue"), 30f);

			TapForNextText powerUps = Marker<TapForNextText>(MarkerPath(6, "CubeTapForNextText"), 20f);
			powerUps.dialogs = Inspector.Tutorial.PowerUpDialogs;
			// The power-up to take after those dialogs: a head start (boostScriptTutorial) in the middle
			// lane that flies the rider over this piece's traffic; its target is the scooter, as in the
			// inspector (the script never looks it up).
			B.Obj(TutorialPiece(6) + "/BoostTutorial", 0f, Inspector.Drone.HoverY - Inspector.World.RoadSurfaceY, 40f);
			boostScriptTutorial boost = B.Add<boostScriptTutorial>(TutorialPiece(6) + "/BoostTutorial");
			boost.target = B.At(MeshPath(0));
			boost.sC = Sound;

			TapForNextText hearts = Marker<TapForNextText>(MarkerPath(7, "CubeTapForNextText"), 100f);
			hearts.dialogs = Inspector.Tutorial.HeartDialogs;

			// The save-me puts this piece at z -107, the rider 107 along it (UiManager.destroyallRe).
			TapForNextText end = Marker<TapForNextText>(EndMarkerPath("CubeTapForNextText"), 150f);
			end.dialogs = Inspector.Tutorial.EndDialogs;
		}

		/// <summary>A marker with its script and the objects the marker scripts show or call.</summary>
		T Marker<T>(string path, float z) where T : MonoBehaviour
		{
			B.Obj(path, 0f, 0f, z);
			B.Box(path, new Vector3(0f, 5f, 0f), new Vector3(Inspector.World.RoadWidth, 10f, 2f), "road").isTrigger = true;
			T m = B.Add<T>(path);
			GameObject dialog = B.At("GameScreen/Panel/TutorialDialog");
			GameObject directions = B.At("GameScreen/Panel/Directions");
			GameObject coins = B.At("GameScreen/Panel/CoinCount/Text");
			switch ((MonoBehaviour)m)
			{
				case takeleft s: s.Direction = directions; s.sC = Sound; s.tutorialDialog = dialog; break;
				case takeright s: s.Direction = directions; s.sC = Sound; s.tutorialDialog = dialog; break;
				case takejump s: s.Direction = directions; s.sC = Sound; s.tutorialDialog = dialog; break;
				case takeduck s: s.Direction = directions; s.sC = Sound; s.tutorialDialog = dialog; break;
				case takePower s: s.sC = Sound; s.tutorialDialog = dialog; break;
				case takeTap s: s.sC = Sound; s.tutorialDialog = dialog; s.coinCollection = coins; break;
				case takeTapFTUEProfileScreen s: s.sC = Sound; s.tutorialDialog = dialog; s.coinCollection = coins; break;
				case TapForNextText s:
					s.sC = Sound;
					s.tutorialDialog = dialog;
					s.coinCollection = coins;
					s.colf = B.At("Collider_Objects/DroneFrontCollider").GetComponent<collision>();
					s.tutorialPowerUpsImage = B.At("GameScreen/Panel/PowerUpsDialogImage1");
					s.tutorialPowerUpsImage2 = B.At("GameScreen/Panel/PowerUpsDialogImage2");
					s.Skipintro = B.At("GameScreen/Panel/SkipIntro");
					s.dialogs = new string[0];
					break;
			}
			return m;
		}
	}
}
