/*
 * Scrolls a stretch of road toward negative z every frame and fills it, just ahead of the drone,
 * with pooled obstacles, coin lines, roadside buildings and sky drive ramps, patches and pillars.
 * Five child markers act as cursors. Update measures the drone's distance to each one and, when a
 * marker is in range, starts a coroutine that places one item, moves that marker forward and
 * re-arms its flag after yielding. Obstacle layouts are read from PlayerPrefs strings into the
 * static Combo class, which every instance shares, and CheckBuildingCombo picks building rows
 * whose length matches the combo's. When the next combo would pass the level's end, the container
 * asks ObstacleContainerManager to load the next level; once it has scrolled past 1.5 times its
 * length, it frees all its children and then itself.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.UI;
using UnityScript.Lang;

/// <summary>
/// Level container driven from Update: the generate flags gate which coroutine may start, the
/// markers hold where the next item goes, and setLevel must be called before anything is generated,
/// because it sets levelLength, the intervals and generateObstacles.
/// </summary>
[Serializable]
public class ObstacleContainer : BaseObstacle
{
	/// <summary>
	/// Constant-like settings filled in by the constructor; any the constructor does not assign
	/// keep the default 0.
	/// </summary>
	private int ASSET_TUNNEL_OBS_NEW;
	private int ASSET_TUNNEL_OBS_OLD;
	private int MAX_GRID_ROWS;
	private int MAX_GRID_COLS;
	private int OBSTACLE_TYPE_LEFT;
	private int OBSTACLE_TYPE_RIGHT;
	private int OBSTACLE_TYPE_CENTER;
	private int FULL_OBSTACLE_CELL_COUNT;
	private int CENTER_PILLAR_PATCH_LENGTH;
	private int POWERUP_2X;
	private int POWERUP_SHOOT;
	private int POWERUP_MAGNET;
	private int POWERUP_SKY_DRIVE;
	private int POWERUP_RESPAWNER;
	private int POWERUP_MYSTERY_BOX;
	private int POLICE_OFFICER;
	private int OLD_LADY;
	/// <summary>
	/// Index into LevelManager's per-level arrays (combo subset range, power-up count), set by
	/// setLevel.
	/// </summary>
	private int level;
	/// <summary>
	/// Distance this container has to cover: the whole level, or what remains of it when resumed.
	/// It stays -1 until setLevel runs. Update also uses it to decide when the container has
	/// scrolled far enough to be destroyed.
	/// </summary>
	private float levelLength;
	private float levelLengthActual;
	/// <summary>
	/// Once true, Update starts no more obstacle, building or pillar coroutines for this container.
	/// </summary>
	private bool levelComplete;
	private bool isPillarPatch;
	/// <summary>
	/// Ready flag for PlaceCombo. instantiateLevelObstacles clears it, and PlaceCombo sets it again
	/// only after its final yield, so at most one PlaceCombo runs at a time. The yield break exits
	/// leave it false.
	/// </summary>
	private bool generateObstacles;
	public bool generateBuildingsL;
	private bool generateBuildingsR;
	private bool generatePillars;
	/// <summary>
	/// Copy of roadMgr.speed, refreshed each frame the drone has not crashed.
	/// </summary>
	private float speed;
	/// <summary>
	/// Local z where the current combo starts. It grows by Combo.length each time a new combo or a
	/// sky drive begins, and it is handed to LoadNextLevel when the level ends.
	/// </summary>
	private int lastGridPos;
	private int tunnelLength;
	/// <summary>
	/// Drone-minus-marker vectors for the four spawn markers; only their magnitudes are compared
	/// against the spawn ranges in Update.
	/// </summary>
	private Vector3 distance;
	private Vector3 distanceB;
	private Vector3 distanceC;
	private Vector3 distanceP;
	private int obstacleGenPageFactor;
	private int numberOfObstacleGrids;
	private float minimumObstacleDistance;
	private int workerDroneTextureIndex;
	private int levelPowerUpCount;
	private int levelSkyDriveCount;
	private float levelPowerUpInterval;
	private float levelSkyDriveInterval;
	private int pillarPatchPillarCount;
	private bool canShowPillarPatch;
	private float minODPillarPatchModifier;
	/// <summary>
	/// Lane (0 to 2) of the last coin line; intantiateIntermediateArkCells starts its bridging
	/// coins from this lane.
	/// </summary>
	private int prevArkCellCol;
	/// <summary>
	/// Coins from intantiateIntermediateArkCells are skipped in this lane; -1 matches no lane.
	/// </summary>
	private int prevRampColumn;
	private float prevRampZPosition;
	private int prevEnemyDroneColumn;
	private bool twodrone;
	private float droneZpos;
	private int prevTwoDroneColumn;
	/// <summary>
	/// Set to the z of the last placed bus, lorry or enemy drone plus 60.
	/// </summary>
	private float prevEnemyDroneZPosition;
	/// <summary>
	/// Three-by-three integer grid, sized by MAX_GRID_ROWS and MAX_GRID_COLS.
	/// </summary>
	private int[,] fill;
	/// <summary>
	/// Three-by-three grid of lane x and height y filled in Awake: columns are x -18, 0 and 18, and
	/// rows are heights 1, 7 and 12.7. Placement code mostly reads row 1.
	/// </summary>
	private Vector2[,] positions;
	private InGameUI inGameUI;
	private UiManager uiManager;
	private roadManager roadMgr;
	private GameObject droneObj;
	private droneScript droneScpt;
	/// <summary>
	/// Obstacle and combo cursor; PlaceCombo and PlaceSkyDrive advance it, and Update spawns once
	/// the drone is within 450 of it.
	/// </summary>
	private GameObject drawMarker;
	/// <summary>
	/// Left-side building cursor, advanced by each building's footprint.
	/// </summary>
	private GameObject drawMarkerB;
	/// <summary>
	/// Right-side building cursor, advanced by each building's footprint.
	/// </summary>
	private GameObject drawMarkerC;
	/// <summary>
	/// Sky drive pillar cursor, advanced by pillarGap per pillar.
	/// </summary>
	private GameObject drawMarkerP;
	/// <summary>
	/// Power-up cursor: PlacePowerUp places nothing until drawMarker has moved past it, then pushes
	/// it a further powerUpPosition ahead.
	/// </summary>
	private GameObject drawMarkerPo;
	private obstacleManager obstaclePool;
	/// <summary>
	/// Inclusive range of config numbers from which PlaceCombo picks the next combo at random.
	/// </summary>
	private int startCombo;
	private int endCombo;
	private int noOfBuildings;
	private int noOfBuildingsL;
	private int noOfBuildingsR;
	private bool BuildingsNotPlaced;
	/// <summary>
	/// Index in Combo.obstacles of the next obstacle PlaceCombo will place. It is reset to 0 when a
	/// new combo loads, but not when a sky drive starts.
	/// </summary>
	private int obstacleNumber;
	private int noOfFlyOverPatches;
	private int buildingNumberL;
	private int buildingNumberR;
	/// <summary>
	/// Distance, within the combo, of the last obstacle placed. Subtracting it from drawMarker's z
	/// gives back the combo's start.
	/// </summary>
	private float prevComboPosition;
	/// <summary>
	/// Combo start z while a combo is laid out; while a sky drive is laid out, the z of the current
	/// road patch.
	/// </summary>
	private float position;
	private float buildingPositionL;
	private float buildingPositionR;
	private GameObject buildingL;
	private GameObject buildingR;
	private int previousObstacleXposition;
	private int tempPreviousObstacleXposition;
	private int currentObstacleXposition;
	private bool previousCurve;
	private int previousCoinDistance;
	/// <summary>
	/// Building codes 1 to 9 for the left and right rows, taken from one of the tables below;
	/// PlaceBuildingComboL and PlaceBuildingComboR walk them in order.
	/// </summary>
	private List<int> buildingComboL = new List<int>();
	private List<int> buildingComboR = new List<int>();
	/// <summary>
	/// Building layouts keyed 0, 1, 2 and so on, one table per combo length; CheckBuildingCombo
	/// picks the table whose number equals Combo.length.
	/// </summary>
	private Dictionary<int, List<int>> buildings600 = new Dictionary<int, List<int>>();
	private Dictionary<int, List<int>> buildings1200 = new Dictionary<int, List<int>>();
	private Dictionary<int, List<int>> buildings840 = new Dictionary<int, List<int>>();
	private Dictionary<int, List<int>> buildings1000 = new Dictionary<int, List<int>>();
	private Dictionary<int, List<int>> buildings1160 = new Dictionary<int, List<int>>();
	private Dictionary<int, List<int>> buildings1320 = new Dictionary<int, List<int>>();
	private Dictionary<int, List<int>> buildings1480 = new Dictionary<int, List<int>>();
	private Dictionary<int, List<int>> buildings1640 = new Dictionary<int, List<int>>();
	private Dictionary<int, List<int>> buildings1800 = new Dictionary<int, List<int>>();
	/// <summary>
	/// Gap after the last placed building, by which the building marker is then advanced: 400 for
	/// codes 1, 5 and 8, 25 for code 4, and 100 for the other codes.
	/// </summary>
	private int buildingDistanceL;
	private int buildingDistanceR;
	/// <summary>
	/// Set when Combo.length matches no building table, so that side jumps its marker by the whole
	/// combo length instead of placing buildings.
	/// </summary>
	private bool skipLevelL;
	private bool skipLevelR;
	private int lorryRandom;
	/// <summary>
	/// Step by which drawMarkerPo advances after each power-up, set from levelPowerUpInterval in
	/// setLevel.
	/// </summary>
	private int powerUpPosition;
	/// <summary>
	/// True while a sky drive section is laid out. Both combo branches of PlaceCombo wait on it,
	/// and PlaceSkyDrive clears it after the end patch.
	/// </summary>
	private bool instantiateSkyDrive;
	private int skyDriveDuration;
	/// <summary>
	/// Both must be true before PlaceCombo starts another combo or sky drive, so buildings keep up
	/// with the obstacles.
	/// </summary>
	private bool buildingsPlacedLeft;
	private bool buildingsPlacedRight;
	/// <summary>
	/// Length of the current sky drive section, which is also written into Combo.length while it
	/// lasts.
	/// </summary>
	private int skyDriveLength;
	private int noOfSkyDrivePatches;
	private int skyDrivePatchno;
	private int noOfSkyDrivePillars;
	private int skyDrivePillarno;
	private float pillarPosition;
	private float pillarGap;
	private int randomPillarPosition;
	private int noOfSkyDrive;
	/// <summary>
	/// Level z past which the next sky drive is due; after each sky drive it is pushed on by
	/// levelSkyDriveInterval.
	/// </summary>
	private int skyDrivePosition;
	/// <summary>
	/// Public inputs read by setLevel: levelPowerupsCount is overwritten there from LevelManager,
	/// while the sky drive count and levelDistance are taken as already set.
	/// </summary>
	public int levelPowerupsCount;
	public int levelSkyDriveCountOriginal;
	public float levelDistance;
	/// <summary>
	/// Makes sure Update starts the destroy coroutine only once per enable.
	/// </summary>
	private bool destroyed = false;
	private int randPolice;
	/// <summary>
	/// Set by destroy; Update returns at once while it is true.
	/// </summary>
	private bool stopObstacleGeneration;


	/// <summary>
	/// One parsed combo entry: the obstacle code, its lane letter (L, M or R), and its distance
	/// from the combo start.
	/// </summary>
	[Serializable]
	public class Obstacle
	{
		public string name;
		public string position;
		public float distance;
	}

	/// <summary>
	/// The combo currently laid out. Because these fields are static, every ObstacleContainer
	/// instance reads and overwrites the same combo, and OnEnable resets it.
	/// </summary>
	private static class Combo
	{
		[System.NonSerialized]
		public static int numberOfObstacles;
		[System.NonSerialized]
		public static float length;
		[System.NonSerialized]
		public static List<Obstacle> obstacles;
	}

	/// <summary>
	/// Fills the constants and sizes both grids to MAX_GRID_ROWS by MAX_GRID_COLS (3 by 3). Cursors
	/// and previous-lane trackers start at -1 where -1 means none. levelLength starts at -1 until
	/// setLevel runs.
	/// </summary>
	public ObstacleContainer()
	{
		ASSET_TUNNEL_OBS_OLD = 1;
		MAX_GRID_ROWS = 3;
		MAX_GRID_COLS = 3;
		OBSTACLE_TYPE_RIGHT = 2;
		OBSTACLE_TYPE_CENTER = 1;
		FULL_OBSTACLE_CELL_COUNT = 3;
		CENTER_PILLAR_PATCH_LENGTH = 3;
		POWERUP_SHOOT = 1;
		POWERUP_MAGNET = 2;
		POWERUP_SKY_DRIVE = 3;
		POWERUP_RESPAWNER = 4;
		POWERUP_MYSTERY_BOX = 5;
		POLICE_OFFICER = 5;
		OLD_LADY = 7;
		levelLength = -1;
		levelLengthActual = -1;
		tunnelLength = 200;
		distance = Vector3.zero;
		distanceB = Vector3.zero;
		distanceC = Vector3.zero;
		distanceP = Vector3.zero;
		obstacleGenPageFactor = 1;
		pillarPatchPillarCount = 5;
		canShowPillarPatch = true;
		minODPillarPatchModifier = 1.25f;
		prevRampColumn = -1;
		prevEnemyDroneColumn = -1;
		prevTwoDroneColumn = -1;
		fill = (int[,])System.Array.CreateInstance(typeof(int), new int[2]
		{
			MAX_GRID_ROWS,
			MAX_GRID_COLS
		});
		positions = (Vector2[,])System.Array.CreateInstance(typeof(Vector2), new int[2]
		{
			MAX_GRID_ROWS,
			MAX_GRID_COLS
		});
		previousObstacleXposition = -1;
		tempPreviousObstacleXposition = -1;
		currentObstacleXposition = -1;
		previousCoinDistance = 30;
	}

	/// <summary>
	/// Places one left-side building per run: the next code in buildingComboL picks a pooled
	/// building and its footprint. The building goes at the marker's z, the marker is advanced, and
	/// after one frame generateBuildingsL is re-armed so Update can place the next. When the list
	/// is used up, buildingsPlacedLeft is set and the flag stays off.
	/// </summary>
	private IEnumerator PlaceBuildingComboL()
	{
		if (!skipLevelL)
		{
			noOfBuildingsL = buildingComboL.Count;
			// The building takes the marker's world z before the marker is advanced, so each
			// building starts where the previous one's footprint ended.
			buildingPositionL = drawMarkerB.transform.position.z;
			if (buildingNumberL < noOfBuildingsL)
			{
				int buildingCode = buildingComboL[buildingNumberL];
				if (buildingCode == 1)
				{
					buildingL = obstaclePool.getFreeShoppingMall();
					buildingDistanceL = 400;
				}
				else
				{
					if (buildingCode == 2)
					{
						buildingL = obstaclePool.getFreebuilding_01();
						buildingDistanceL = 100;
					}
					else
					{
						if (buildingCode == 3)
						{
							buildingL = obstaclePool.getFreeShop();
							buildingDistanceL = 100;
						}
						else
						{
							if (buildingCode == 4)
							{
								buildingL = obstaclePool.getFreeStall_01();
								buildingDistanceL = 25;
							}
							else
							{
								if (buildingCode == 5)
								{
									buildingL = obstaclePool.getFreeFuelStation();
									buildingDistanceL = 400;
								}
								else
								{
									if (buildingCode == 6)
									{
										buildingL = obstaclePool.getFreePoliceStation();
										buildingDistanceL = 100;
									}
									else
									{
										if (buildingCode == 7)
										{
											buildingL = obstaclePool.getFreeHospital();
											buildingDistanceL = 100;
										}
										else
										{
											if (buildingCode == 8)
											{
												buildingL = obstaclePool.getFreePark();
												buildingDistanceL = 400;
											}
											else
											{
												if (buildingCode == 9)
												{
													buildingL = obstaclePool.getFreeResidentialBuilding();
													buildingDistanceL = 100;
												}
											}
										}
									}
								}
							}
						}
					}
				}
				buildingL.SetActive(true);
				// x 73 puts left buildings well outside the outer lane at x -18 or 18; the
				// transform is parented only after this, and Unity's parent setter keeps the world
				// position.
				buildingL.transform.position = new Vector3(73f, 1.9f, buildingPositionL);
				// Negative z scale mirrors the left building relative to the right side's unscaled
				// copy.
				buildingL.transform.localScale = new Vector3(1, 1, -1);
				buildingL.transform.parent = transform;
				buildingNumberL++;
				float newZ = drawMarkerB.transform.localPosition.z + buildingDistanceL;
				Vector3 markerPosition = drawMarkerB.transform.localPosition;
				markerPosition.z = newZ;
				drawMarkerB.transform.localPosition = markerPosition;
				// Waiting a frame before re-arming limits this side to one building per frame,
				// even when the drone is already in range of the advanced marker.
				yield return null;
				generateBuildingsL = true;
			}
			else
			{
				buildingsPlacedLeft = true;
			}
		}
		else
		{
			if (skipLevelL)
			{
				// With no matching layout, the marker skips a whole combo length so the next
				// combo's buildings still line up with drawMarker.
				float newZ = drawMarkerB.transform.localPosition.z + ObstacleContainer.Combo.length;
				Vector3 markerPosition = drawMarkerB.transform.localPosition;
				markerPosition.z = newZ;
				drawMarkerB.transform.localPosition = markerPosition;
				generateBuildingsL = false;
				skipLevelL = false;
				buildingsPlacedLeft = true;
			}
		}
	}

	/// <summary>
	/// Right-side twin of PlaceBuildingComboL, using drawMarkerC, x -73, y 2, an unmirrored scale,
	/// and the buildingsPlacedRight flag.
	/// </summary>
	private IEnumerator PlaceBuildingComboR()
	{
		if (!skipLevelR)
		{
			noOfBuildingsR = buildingComboR.Count;
			buildingPositionR = drawMarkerC.transform.position.z;
			if (buildingNumberR < noOfBuildingsR)
			{
				int buildingCode = buildingComboR[buildingNumberR];
				if (buildingCode == 1)
				{
					buildingR = obstaclePool.getFreeShoppingMall();
					buildingDistanceR = 400;
				}
				else
				{
					if (buildingCode == 2)
					{
						buildingR = obstaclePool.getFreebuilding_01();
						buildingDistanceR = 100;
					}
					else
					{
						if (buildingCode == 3)
						{
							buildingR = obstaclePool.getFreeShop();
							buildingDistanceR = 100;
						}
						else
						{
							if (buildingCode == 4)
							{
								buildingR = obstaclePool.getFreeStall_01();
								buildingDistanceR = 25;
							}
							else
							{
								if (buildingCode == 5)
								{
									buildingR = obstaclePool.getFreeFuelStation();
									buildingDistanceR = 400;
								}
								else
								{
									if (buildingCode == 6)
									{
										buildingR = obstaclePool.getFreePoliceStation();
										buildingDistanceR = 100;
									}
									else
									{
										if (buildingCode == 7)
										{
											buildingR = obstaclePool.getFreeHospital();
											buildingDistanceR = 100;
										}
										else
										{
											if (buildingCode == 8)
											{
												buildingR = obstaclePool.getFreePark();
												buildingDistanceR = 400;
											}
											else
											{
												if (buildingCode == 9)
												{
													buildingR = obstaclePool.getFreeResidentialBuilding();
													buildingDistanceR = 100;
												}
											}
										}
									}
								}
							}
						}
					}
				}
				buildingR.SetActive(true);
				buildingR.transform.position = new Vector3(-73f, 2f, buildingPositionR);
				buildingR.transform.localScale = new Vector3(1, 1, 1);
				buildingR.transform.parent = transform;
				buildingNumberR++;
				float newZ = drawMarkerC.transform.localPosition.z + buildingDistanceR;
				Vector3 markerPosition = drawMarkerC.transform.localPosition;
				markerPosition.z = newZ;
				drawMarkerC.transform.localPosition = markerPosition;
				yield return null;
				generateBuildingsR = true;
			}
			else
			{
				buildingsPlacedRight = true;
			}
		}
		else
		{
			if (skipLevelR)
			{
				// Skips a whole combo length, keeping the right side aligned with the next combo.
				float newZ = drawMarkerC.transform.localPosition.z + ObstacleContainer.Combo.length;
				Vector3 markerPosition = drawMarkerC.transform.localPosition;
				markerPosition.z = newZ;
				drawMarkerC.transform.localPosition = markerPosition;
				generateBuildingsR = false;
				skipLevelR = false;
				buildingsPlacedRight = true;
			}
		}
	}

	/// <summary>
	/// Maps a lane letter to a column index: L is 0, M is 1, R is 2, and any other text is 0.
	/// </summary>
	private int GetIntegerValueFromString(string val)
	{
		int result = 0;
		string text = val;
		if (text == "L")
		{
			result = 0;
		}
		else
		{
			if (text == "M")
			{
				result = 1;
			}
			else
			{
				if (text == "R")
				{
					result = 2;
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Lays one sky drive road piece per call while instantiateSkyDrive holds, called from
	/// instantiateLevelObstacles. Piece 0 puts a ramp at the marker and a curved patch 100 ahead,
	/// then moves the marker by 200; later pieces are straight patches 100 apart. For example, a
	/// 1000 long sky drive has (1000-400)/100 = 6 pieces, which move the marker 200 + 5 × 100 =
	/// 700.
	/// </summary>
	private void PlaceSkyDrive()
	{
		if (skyDrivePatchno < noOfSkyDrivePatches)
		{
			if (skyDrivePatchno == 0)
			{
				position = drawMarker.transform.localPosition.z;
				PlaceRamp("M", position);
				PlaceSkyDriveCurvedRoadPatch("M", position + 100, 1);
				float newZ = drawMarker.transform.localPosition.z + 200;
				Vector3 markerPosition = drawMarker.transform.localPosition;
				markerPosition.z = newZ;
				drawMarker.transform.localPosition = markerPosition;
			}
			else
			{
				// Piece 5 counts the sky drive in PowerUpManager's SkyDrivesPlaced, once per sky
				// drive of at least six pieces; setLevel reads the count when resuming a level.
				if (skyDrivePatchno == 5)
				{
					Core.Singleton<PowerUpManager>.Instance.SkyDrivesPlaced += 1;
				}
				position = drawMarker.transform.localPosition.z;
				PlaceSkyDriveRoadPatch("M", position);
				float newZ = drawMarker.transform.localPosition.z + 100;
				Vector3 markerPosition = drawMarker.transform.localPosition;
				markerPosition.z = newZ;
				drawMarker.transform.localPosition = markerPosition;
			}
			skyDrivePatchno++;
		}
		else
		{
			// After the last piece, the end curve goes 200 past the last straight patch, which is
			// 100 past the marker. Marking both building sides done and clearing
			// instantiateSkyDrive lets PlaceCombo move on to the next combo.
			if (skyDrivePatchno != 0 && instantiateSkyDrive)
			{
				buildingsPlacedLeft = true;
				buildingsPlacedRight = true;
				PlaceSkyDriveCurvedRoadPatchEnd("M", position + 200, -1);
				instantiateSkyDrive = false;
			}
		}
	}

	/// <summary>
	/// Places one sky drive pillar per run from drawMarkerP. Each pillar also gets a bus or enemy
	/// drone 150 ahead in one outer lane and a coin line in the opposite outer lane. The sides
	/// alternate from pillar to pillar.
	/// </summary>
	private IEnumerator PlacePillar()
	{
		// Only noOfSkyDrivePillars - 1 pillars are placed. With a count of 0 or 1 none are, and
		// pillarGap is never divided out.
		if (skyDrivePillarno < noOfSkyDrivePillars - 1)
		{
			if (skyDrivePillarno == 0)
			{
				// The first pillar sits 200 into the sky drive. The remaining length less 400 is
				// split evenly: a 1000 length with 7 pillars gives a gap of 600 / 7, about 85.7.
				float newZ = drawMarkerP.transform.localPosition.z + 200;
				Vector3 markerPosition = drawMarkerP.transform.localPosition;
				markerPosition.z = newZ;
				drawMarkerP.transform.localPosition = markerPosition;
				pillarPosition = drawMarkerP.transform.localPosition.z;
				pillarGap = (ObstacleContainer.Combo.length - 400) / noOfSkyDrivePillars;
				PlacePillarElements(pillarPosition);
				// Random.Range(0, 2) gives 0 or 1, mapped to -1 or 1: 1 sends the vehicle to lane
				// R and the coins to lane L (column 0), and -1 does the opposite.
				randomPillarPosition = UnityEngine.Random.Range(0, 2);
				randomPillarPosition = randomPillarPosition * 2 - 1;
				PlaceBusVertical((randomPillarPosition != -1) ? "R" : "L", pillarPosition + 150, false, -1, 0);
				// The coin line is centred half a gap before the pillar plus 35, so it falls
				// between this pillar and the previous one.
				instantiateArkCells(pillarPosition + 35 - pillarGap / 2, 1, (randomPillarPosition != 1) ? 2 : 0, 5, false, (int)pillarGap);
				float nextPillarZ = drawMarkerP.transform.localPosition.z + pillarGap;
				Vector3 nextMarkerPosition = drawMarkerP.transform.localPosition;
				nextMarkerPosition.z = nextPillarZ;
				drawMarkerP.transform.localPosition = nextMarkerPosition;
			}
			else
			{
				// Flipping the sign alternates the vehicle and coin sides on every later pillar.
				randomPillarPosition *= -1;
				pillarPosition = drawMarkerP.transform.localPosition.z;
				PlacePillarElements(pillarPosition);
				PlaceBusVertical((randomPillarPosition != -1) ? "R" : "L", pillarPosition + 150, false, -1, 0);
				instantiateArkCells(pillarPosition + 35 - pillarGap / 2, 1, (randomPillarPosition != 1) ? 2 : 0, 5, false, (int)pillarGap);
				float nextPillarZ = drawMarkerP.transform.localPosition.z + pillarGap;
				Vector3 nextMarkerPosition = drawMarkerP.transform.localPosition;
				nextMarkerPosition.z = nextPillarZ;
				drawMarkerP.transform.localPosition = nextMarkerPosition;
			}
			skyDrivePillarno++;
			// Waits a frame before re-arming generatePillars so that at most one pillar is placed
			// per frame.
			yield return null;
			generatePillars = true;
		}
		else
		{
			generatePillars = false;
		}
	}

	/// <summary>
	/// Chooses the left and right building layouts for the current Combo.length. Lengths 600 and
	/// 1200 have several layouts, and each side draws one independently. The other listed lengths
	/// have one layout, since Random.Range(0, 1) is always 0. Any other length, compared as exact
	/// floats, sets both skip flags.
	/// </summary>
	private void CheckBuildingCombo(bool comboLoaded)
	{
		int index = 0;
		if (ObstacleContainer.Combo.length == 600)
		{
			// Random.Range(0, 6) picks keys 0 to 5, every layout of buildings600.
			index = UnityEngine.Random.Range(0, 6);
			buildingComboL = buildings600[index];
			index = UnityEngine.Random.Range(0, 6);
			buildingComboR = buildings600[index];
			skipLevelL = false;
			skipLevelR = false;
		}
		else
		{
			if (ObstacleContainer.Combo.length == 1200)
			{
				index = UnityEngine.Random.Range(0, 3);
				buildingComboL = buildings1200[index];
				index = UnityEngine.Random.Range(0, 3);
				buildingComboR = buildings1200[index];
				skipLevelL = false;
				skipLevelR = false;
			}
			else
			{
				if (ObstacleContainer.Combo.length == 1160)
				{
					index = UnityEngine.Random.Range(0, 1);
					buildingComboL = buildings1160[index];
					index = UnityEngine.Random.Range(0, 1);
					buildingComboR = buildings1160[index];
					skipLevelL = false;
					skipLevelR = false;
				}
				else
				{
					if (ObstacleContainer.Combo.length == 840)
					{
						index = UnityEngine.Random.Range(0, 1);
						buildingComboL = buildings840[index];
						index = UnityEngine.Random.Range(0, 1);
						buildingComboR = buildings840[index];
						skipLevelL = false;
						skipLevelR = false;
					}
					else
					{
						if (ObstacleContainer.Combo.length == 1000)
						{
							index = UnityEngine.Random.Range(0, 1);
							buildingComboL = buildings1000[index];
							index = UnityEngine.Random.Range(0, 1);
							buildingComboR = buildings1000[index];
							skipLevelL = false;
							skipLevelR = false;
						}
						else
						{
							if (ObstacleContainer.Combo.length == 1320)
							{
								index = UnityEngine.Random.Range(0, 1);
								buildingComboL = buildings1320[index];
								index = UnityEngine.Random.Range(0, 1);
								buildingComboR = buildings1320[index];
								skipLevelL = false;
								skipLevelR = false;
							}
							else
							{
								if (ObstacleContainer.Combo.length == 1480)
								{
									index = UnityEngine.Random.Range(0, 1);
									buildingComboL = buildings1480[index];
									index = UnityEngine.Random.Range(0, 1);
									buildingComboR = buildings1480[index];
									skipLevelL = false;
									skipLevelR = false;
								}
								else
								{
									if (ObstacleContainer.Combo.length == 1640)
									{
										index = UnityEngine.Random.Range(0, 1);
										buildingComboL = buildings1640[index];
										index = UnityEngine.Random.Range(0, 1);
										buildingComboR = buildings1640[index];
										skipLevelL = false;
										skipLevelR = false;
									}
									else
									{
										if (ObstacleContainer.Combo.length == 1800)
										{
											index = UnityEngine.Random.Range(0, 1);
											buildingComboL = buildings1800[index];
											index = UnityEngine.Random.Range(0, 1);
											buildingComboR = buildings1800[index];
											skipLevelL = false;
											skipLevelR = false;
										}
										else
										{
											skipLevelL = true;
											skipLevelR = true;
										}
									}
								}
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Advances the level by one step per run. While the current combo has obstacles left, it
	/// places the next one, may lay a coin line in a lane left free, and moves drawMarker to that
	/// obstacle. Once the combo is used up and both building sides are done, it starts either a sky
	/// drive or a new combo. The generateObstacles flag is re-armed after the final yield.
	/// </summary>
	private IEnumerator PlaceCombo()
	{
		// Local that hides the field of the same name; every use of previousObstacleXposition in
		// this method refers to this local.
		int previousObstacleXposition;
		if (obstacleNumber < ObstacleContainer.Combo.numberOfObstacles)
		{
			// Lanes still free for coins. Since the list starts as 0, 1, 2, the first RemoveAt at
			// a lane's index removes that lane.
			UnityScript.Lang.Array coinPlace = new UnityScript.Lang.Array(new object[3] { 0, 1, 2 });
			float coinDistance = default(float);
			bool curve = false;
			// This is the combo start, because drawMarker sits at the start plus
			// prevComboPosition.
			position = drawMarker.transform.localPosition.z - prevComboPosition;
			currentObstacleXposition = GetIntegerValueFromString(ObstacleContainer.Combo.obstacles[obstacleNumber].position);
			// Equals this obstacle's distance minus the previous one's. Obstacles at 120 and then
			// 300 give 180, and the first obstacle of a combo gets its own distance.
			coinDistance = ObstacleContainer.Combo.obstacles[obstacleNumber].distance + position - drawMarker.transform.localPosition.z;
			string text = ObstacleContainer.Combo.obstacles[obstacleNumber].name;
			if (text == "PO")
			{
				PlacePoliceOfficer(ObstacleContainer.Combo.obstacles[obstacleNumber].position, ObstacleContainer.Combo.obstacles[obstacleNumber].distance + position);
				coinPlace.RemoveAt(currentObstacleXposition);
			}
			else if (text == "BR")
			{
				PlaceBarricade(ObstacleContainer.Combo.obstacles[obstacleNumber].position, ObstacleContainer.Combo.obstacles[obstacleNumber].distance + position);
				// Curve-type obstacles (BR, POT, SCR, SIND, SSUV) leave their lane open; a coin
				// line chosen in that lane arcs over the obstacle instead.
				curve = true;
			}
			else if (text == "TS")
			{
				PlaceTrafficSignal(ObstacleContainer.Combo.obstacles[obstacleNumber].position, ObstacleContainer.Combo.obstacles[obstacleNumber].distance + position);
			}
			else if (text == "POT")
			{
				PlacePotHole(ObstacleContainer.Combo.obstacles[obstacleNumber].position, ObstacleContainer.Combo.obstacles[obstacleNumber].distance + position);
				curve = true;
			}
			else if (text == "BSI")
			{
				PlaceBusVertical(ObstacleContainer.Combo.obstacles[obstacleNumber].position, ObstacleContainer.Combo.obstacles[obstacleNumber].distance + position, false, -1, 0);
				coinPlace.RemoveAt(currentObstacleXposition);
			}
			else if (text == "BSIR")
			{
				PlaceBusVertical(ObstacleContainer.Combo.obstacles[obstacleNumber].position, ObstacleContainer.Combo.obstacles[obstacleNumber].distance + position, false, -1, 1);
				coinPlace.RemoveAt(currentObstacleXposition + 1);
			}
			else if (text == "BSIL")
			{
				PlaceBusVertical(ObstacleContainer.Combo.obstacles[obstacleNumber].position, ObstacleContainer.Combo.obstacles[obstacleNumber].distance + position, false, -1, 2);
				coinPlace.RemoveAt(currentObstacleXposition - 1);
			}
			else if (text == "BSO")
			{
				PlaceBusVertical(ObstacleContainer.Combo.obstacles[obstacleNumber].position, ObstacleContainer.Combo.obstacles[obstacleNumber].distance + position, false, 1, 0);
				coinPlace.RemoveAt(currentObstacleXposition);
			}
			else if (text == "BSOR")
			{
				PlaceBusVertical(ObstacleContainer.Combo.obstacles[obstacleNumber].position, ObstacleContainer.Combo.obstacles[obstacleNumber].distance + position, false, 1, 2);
				tempPreviousObstacleXposition = GetIntegerValueFromString(ObstacleContainer.Combo.obstacles[obstacleNumber].position) + 1;
				coinPlace.RemoveAt(currentObstacleXposition + 1);
			}
			else if (text == "BSOL")
			{
				PlaceBusVertical(ObstacleContainer.Combo.obstacles[obstacleNumber].position, ObstacleContainer.Combo.obstacles[obstacleNumber].distance + position, false, 1, 1);
				coinPlace.RemoveAt(currentObstacleXposition - 1);
			}
			else if (text == "SBS")
			{
				PlaceBusVertical(ObstacleContainer.Combo.obstacles[obstacleNumber].position, ObstacleContainer.Combo.obstacles[obstacleNumber].distance + position, true, -1, 0);
				coinPlace.RemoveAt(currentObstacleXposition);
			}
			else if (text == "BSR")
			{
				PlaceBusHorizontal(ObstacleContainer.Combo.obstacles[obstacleNumber].position, ObstacleContainer.Combo.obstacles[obstacleNumber].distance + position, false, -1);
			}
			else if (text == "BSL")
			{
				PlaceBusHorizontal(ObstacleContainer.Combo.obstacles[obstacleNumber].position, ObstacleContainer.Combo.obstacles[obstacleNumber].distance + position, false, 1);
			}
			else if (text == "POW")
			{
				PlacePowerUp(ObstacleContainer.Combo.obstacles[obstacleNumber].position, ObstacleContainer.Combo.obstacles[obstacleNumber].distance + position);
				coinPlace.RemoveAt(currentObstacleXposition);
			}
			else if (text == "LRI")
			{
				PlaceLorryVertical(ObstacleContainer.Combo.obstacles[obstacleNumber].position, ObstacleContainer.Combo.obstacles[obstacleNumber].distance + position, false, -1, 0, false, false);
				coinPlace.RemoveAt(currentObstacleXposition);
			}
			else if (text == "LRIR")
			{
				PlaceLorryVertical(ObstacleContainer.Combo.obstacles[obstacleNumber].position, ObstacleContainer.Combo.obstacles[obstacleNumber].distance + position, false, -1, 1, false, false);
				coinPlace.RemoveAt(currentObstacleXposition + 1);
			}
			else if (text == "LRIL")
			{
				PlaceLorryVertical(ObstacleContainer.Combo.obstacles[obstacleNumber].position, ObstacleContainer.Combo.obstacles[obstacleNumber].distance + position, false, -1, 2, false, false);
				coinPlace.RemoveAt(currentObstacleXposition - 1);
			}
			else if (text == "LRO")
			{
				PlaceLorryVertical(ObstacleContainer.Combo.obstacles[obstacleNumber].position, ObstacleContainer.Combo.obstacles[obstacleNumber].distance + position, false, 1, 0, false, false);
				tempPreviousObstacleXposition = GetIntegerValueFromString(ObstacleContainer.Combo.obstacles[obstacleNumber].position);
				coinPlace.RemoveAt(currentObstacleXposition);
			}
			else if (text == "LROR")
			{
				PlaceLorryVertical(ObstacleContainer.Combo.obstacles[obstacleNumber].position, ObstacleContainer.Combo.obstacles[obstacleNumber].distance + position, false, 1, 2, false, false);
				tempPreviousObstacleXposition = GetIntegerValueFromString(ObstacleContainer.Combo.obstacles[obstacleNumber].position) + 1;
				coinPlace.RemoveAt(currentObstacleXposition + 1);
			}
			else if (text == "LROL")
			{
				PlaceLorryVertical(ObstacleContainer.Combo.obstacles[obstacleNumber].position, ObstacleContainer.Combo.obstacles[obstacleNumber].distance + position, false, 1, 1, false, false);
				tempPreviousObstacleXposition = GetIntegerValueFromString(ObstacleContainer.Combo.obstacles[obstacleNumber].position) - 1;
				coinPlace.RemoveAt(currentObstacleXposition - 1);
			}
			else if (text == "SLR")
			{
				PlaceLorryVertical(ObstacleContainer.Combo.obstacles[obstacleNumber].position, ObstacleContainer.Combo.obstacles[obstacleNumber].distance + position, true, -1, 0, false, false);
				tempPreviousObstacleXposition = GetIntegerValueFromString(ObstacleContainer.Combo.obstacles[obstacleNumber].position);
				coinPlace.RemoveAt(currentObstacleXposition);
			}
			else if (text == "LRR")
			{
				PlaceLorryHorizontal(ObstacleContainer.Combo.obstacles[obstacleNumber].position, ObstacleContainer.Combo.obstacles[obstacleNumber].distance + position, false, -1, false, false);
			}
			else if (text == "LRL")
			{
				PlaceLorryHorizontal(ObstacleContainer.Combo.obstacles[obstacleNumber].position, ObstacleContainer.Combo.obstacles[obstacleNumber].distance + position, false, 1, false, false);
			}
			else if (text == "LRI_T")
			{
				PlaceLorryVertical(ObstacleContainer.Combo.obstacles[obstacleNumber].position, ObstacleContainer.Combo.obstacles[obstacleNumber].distance + position, false, -1, 0, true, false);
				coinPlace.RemoveAt(currentObstacleXposition);
			}
			else if (text == "LRIR_T")
			{
				PlaceLorryVertical(ObstacleContainer.Combo.obstacles[obstacleNumber].position, ObstacleContainer.Combo.obstacles[obstacleNumber].distance + position, false, -1, 1, true, false);
				coinPlace.RemoveAt(currentObstacleXposition + 1);
			}
			else if (text == "LRIL_T")
			{
				PlaceLorryVertical(ObstacleContainer.Combo.obstacles[obstacleNumber].position, ObstacleContainer.Combo.obstacles[obstacleNumber].distance + position, false, -1, 2, true, false);
				coinPlace.RemoveAt(currentObstacleXposition - 1);
			}
			else if (text == "LRO_T")
			{
				PlaceLorryVertical(ObstacleContainer.Combo.obstacles[obstacleNumber].position, ObstacleContainer.Combo.obstacles[obstacleNumber].distance + position, false, 1, 0, true, false);
				coinPlace.RemoveAt(currentObstacleXposition);
			}
			else if (text == "LROR_T")
			{
				PlaceLorryVertical(ObstacleContainer.Combo.obstacles[obstacleNumber].position, ObstacleContainer.Combo.obstacles[obstacleNumber].distance + position, false, 1, 2, true, false);
				coinPlace.RemoveAt(currentObstacleXposition + 1);
			}
			else if (text == "LROL_T")
			{
				PlaceLorryVertical(ObstacleContainer.Combo.obstacles[obstacleNumber].position, ObstacleContainer.Combo.obstacles[obstacleNumber].distance + position, false, 1, 1, true, false);
				coinPlace.RemoveAt(currentObstacleXposition - 1);
			}
			else if (text == "SLR_T")
			{
				PlaceLorryVertical(ObstacleContainer.Combo.obstacles[obstacleNumber].position, ObstacleContainer.Combo.obstacles[obstacleNumber].distance + position, true, -1, 0, true, false);
				coinPlace.RemoveAt(currentObstacleXposition);
			}
			else if (text == "LRR_T")
			{
				PlaceLorryHorizontal(ObstacleContainer.Combo.obstacles[obstacleNumber].position, ObstacleContainer.Combo.obstacles[obstacleNumber].distance + position, false, -1, true, false);
			}
			else if (text == "LRL_T")
			{
				PlaceLorryHorizontal(ObstacleContainer.Combo.obstacles[obstacleNumber].position, ObstacleContainer.Combo.obstacles[obstacleNumber].distance + position, false, 1, true, false);
			}
			else if (text == "LRI_T_G")
			{
				PlaceLorryVertical(ObstacleContainer.Combo.obstacles[obstacleNumber].position, ObstacleContainer.Combo.obstacles[obstacleNumber].distance + position, false, -1, 0, true, true);
				coinPlace.RemoveAt(currentObstacleXposition);
			}
			else if (text == "LRIR_T_G")
			{
				PlaceLorryVertical(ObstacleContainer.Combo.obstacles[obstacleNumber].position, ObstacleContainer.Combo.obstacles[obstacleNumber].distance + position, false, -1, 1, true, true);
				coinPlace.RemoveAt(currentObstacleXposition + 1);
			}
			else if (text == "LRIL_T_G")
			{
				PlaceLorryVertical(ObstacleContainer.Combo.obstacles[obstacleNumber].position, ObstacleContainer.Combo.obstacles[obstacleNumber].distance + position, false, -1, 2, true, true);
				coinPlace.RemoveAt(currentObstacleXposition - 1);
			}
			else if (text == "LRO_T_G")
			{
				PlaceLorryVertical(ObstacleContainer.Combo.obstacles[obstacleNumber].position, ObstacleContainer.Combo.obstacles[obstacleNumber].distance + position, false, 1, 0, true, true);
				coinPlace.RemoveAt(currentObstacleXposition);
			}
			else if (text == "LROR_T_G")
			{
				PlaceLorryVertical(ObstacleContainer.Combo.obstacles[obstacleNumber].position, ObstacleContainer.Combo.obstacles[obstacleNumber].distance + position, false, 1, 2, true, true);
				coinPlace.RemoveAt(currentObstacleXposition + 1);
			}
			else if (text == "LROL_T_G")
			{
				PlaceLorryVertical(ObstacleContainer.Combo.obstacles[obstacleNumber].position, ObstacleContainer.Combo.obstacles[obstacleNumber].distance + position, false, 1, 1, true, true);
				coinPlace.RemoveAt(currentObstacleXposition - 1);
			}
			else if (text == "SLR_T_G")
			{
				PlaceLorryVertical(ObstacleContainer.Combo.obstacles[obstacleNumber].position, ObstacleContainer.Combo.obstacles[obstacleNumber].distance + position, true, -1, 0, true, true);
				coinPlace.RemoveAt(currentObstacleXposition);
			}
			else if (text == "LRR_T_G")
			{
				PlaceLorryHorizontal(ObstacleContainer.Combo.obstacles[obstacleNumber].position, ObstacleContainer.Combo.obstacles[obstacleNumber].distance + position, false, -1, true, true);
			}
			else if (text == "LRL_T_G")
			{
				PlaceLorryHorizontal(ObstacleContainer.Combo.obstacles[obstacleNumber].position, ObstacleContainer.Combo.obstacles[obstacleNumber].distance + position, false, 1, true, true);
			}
			else if (text == "CRI")
			{
				PlaceCar(ObstacleContainer.Combo.obstacles[obstacleNumber].position, ObstacleContainer.Combo.obstacles[obstacleNumber].distance + position, false, -1, 0);
				coinPlace.RemoveAt(currentObstacleXposition);
			}
			else if (text == "CRIR")
			{
				PlaceCar(ObstacleContainer.Combo.obstacles[obstacleNumber].position, ObstacleContainer.Combo.obstacles[obstacleNumber].distance + position, false, -1, 1);
				coinPlace.RemoveAt(currentObstacleXposition + 1);
			}
			else if (text == "CRIL")
			{
				PlaceCar(ObstacleContainer.Combo.obstacles[obstacleNumber].position, ObstacleContainer.Combo.obstacles[obstacleNumber].distance + position, false, -1, 2);
				coinPlace.RemoveAt(currentObstacleXposition - 1);
			}
			else if (text == "CRO")
			{
				PlaceCar(ObstacleContainer.Combo.obstacles[obstacleNumber].position, ObstacleContainer.Combo.obstacles[obstacleNumber].distance + position, false, 1, 0);
				coinPlace.RemoveAt(currentObstacleXposition);
			}
			else if (text == "CROL")
			{
				PlaceCar(ObstacleContainer.Combo.obstacles[obstacleNumber].position, ObstacleContainer.Combo.obstacles[obstacleNumber].distance + position, false, 1, 1);
				coinPlace.RemoveAt(currentObstacleXposition - 1);
			}
			else if (text == "CROR")
			{
				PlaceCar(ObstacleContainer.Combo.obstacles[obstacleNumber].position, ObstacleContainer.Combo.obstacles[obstacleNumber].distance + position, false, 1, 2);
				coinPlace.RemoveAt(currentObstacleXposition + 1);
			}
			else if (text == "CRR")
			{
				PlaceCarHorizontal(ObstacleContainer.Combo.obstacles[obstacleNumber].position, ObstacleContainer.Combo.obstacles[obstacleNumber].distance + position, false, -1);
			}
			else if (text == "CRL")
			{
				PlaceCarHorizontal(ObstacleContainer.Combo.obstacles[obstacleNumber].position, ObstacleContainer.Combo.obstacles[obstacleNumber].distance + position, false, 1);
			}
			else if (text == "SCR")
			{
				PlaceIndica(ObstacleContainer.Combo.obstacles[obstacleNumber].position, ObstacleContainer.Combo.obstacles[obstacleNumber].distance + position, true, -1, 0);
				curve = true;
			}
			else if (text == "INDI")
			{
				PlaceIndica(ObstacleContainer.Combo.obstacles[obstacleNumber].position, ObstacleContainer.Combo.obstacles[obstacleNumber].distance + position, false, -1, 0);
				coinPlace.RemoveAt(currentObstacleXposition);
			}
			else if (text == "INDIR")
			{
				PlaceIndica(ObstacleContainer.Combo.obstacles[obstacleNumber].position, ObstacleContainer.Combo.obstacles[obstacleNumber].distance + position, false, -1, 1);
				coinPlace.RemoveAt(currentObstacleXposition + 1);
			}
			else if (text == "INDIL")
			{
				PlaceIndica(ObstacleContainer.Combo.obstacles[obstacleNumber].position, ObstacleContainer.Combo.obstacles[obstacleNumber].distance + position, false, -1, 2);
				coinPlace.RemoveAt(currentObstacleXposition - 1);
			}
			else if (text == "INDO")
			{
				PlaceIndica(ObstacleContainer.Combo.obstacles[obstacleNumber].position, ObstacleContainer.Combo.obstacles[obstacleNumber].distance + position, false, 1, 0);
				coinPlace.RemoveAt(currentObstacleXposition);
			}
			else if (text == "INDOL")
			{
				PlaceIndica(ObstacleContainer.Combo.obstacles[obstacleNumber].position, ObstacleContainer.Combo.obstacles[obstacleNumber].distance + position, false, 1, 1);
				coinPlace.RemoveAt(currentObstacleXposition - 1);
			}
			else if (text == "INDOR")
			{
				PlaceIndica(ObstacleContainer.Combo.obstacles[obstacleNumber].position, ObstacleContainer.Combo.obstacles[obstacleNumber].distance + position, false, 1, 2);
				coinPlace.RemoveAt(currentObstacleXposition + 1);
			}
			else if (text == "INDR")
			{
				PlaceCarHorizontal(ObstacleContainer.Combo.obstacles[obstacleNumber].position, ObstacleContainer.Combo.obstacles[obstacleNumber].distance + position, false, -1);
			}
			else if (text == "INDL")
			{
				PlaceCarHorizontal(ObstacleContainer.Combo.obstacles[obstacleNumber].position, ObstacleContainer.Combo.obstacles[obstacleNumber].distance + position, false, 1);
			}
			else if (text == "SIND")
			{
				PlaceIndica(ObstacleContainer.Combo.obstacles[obstacleNumber].position, ObstacleContainer.Combo.obstacles[obstacleNumber].distance + position, true, -1, 0);
				curve = true;
			}
			else if (text == "SUVI")
			{
				PlaceSuv(ObstacleContainer.Combo.obstacles[obstacleNumber].position, ObstacleContainer.Combo.obstacles[obstacleNumber].distance + position, false, -1, 0);
				coinPlace.RemoveAt(currentObstacleXposition);
			}
			else if (text == "SUVIR")
			{
				PlaceSuv(ObstacleContainer.Combo.obstacles[obstacleNumber].position, ObstacleContainer.Combo.obstacles[obstacleNumber].distance + position, false, -1, 1);
				coinPlace.RemoveAt(currentObstacleXposition + 1);
			}
			else if (text == "SUVIL")
			{
				PlaceSuv(ObstacleContainer.Combo.obstacles[obstacleNumber].position, ObstacleContainer.Combo.obstacles[obstacleNumber].distance + position, false, -1, 2);
				coinPlace.RemoveAt(currentObstacleXposition - 1);
			}
			else if (text == "SUVO")
			{
				PlaceSuv(ObstacleContainer.Combo.obstacles[obstacleNumber].position, ObstacleContainer.Combo.obstacles[obstacleNumber].distance + position, false, 1, 0);
				coinPlace.RemoveAt(currentObstacleXposition);
			}
			else if (text == "SUVOL")
			{
				PlaceSuv(ObstacleContainer.Combo.obstacles[obstacleNumber].position, ObstacleContainer.Combo.obstacles[obstacleNumber].distance + position, false, 1, 1);
				coinPlace.RemoveAt(currentObstacleXposition - 1);
			}
			else if (text == "SUVOR")
			{
				PlaceSuv(ObstacleContainer.Combo.obstacles[obstacleNumber].position, ObstacleContainer.Combo.obstacles[obstacleNumber].distance + position, false, 1, 2);
				coinPlace.RemoveAt(currentObstacleXposition + 1);
			}
			else if (text == "SUVR")
			{
				PlaceCarHorizontal(ObstacleContainer.Combo.obstacles[obstacleNumber].position, ObstacleContainer.Combo.obstacles[obstacleNumber].distance + position, false, -1);
			}
			else if (text == "SUVL")
			{
				PlaceCarHorizontal(ObstacleContainer.Combo.obstacles[obstacleNumber].position, ObstacleContainer.Combo.obstacles[obstacleNumber].distance + position, false, 1);
			}
			else if (text == "SSUV")
			{
				PlaceSuv(ObstacleContainer.Combo.obstacles[obstacleNumber].position, ObstacleContainer.Combo.obstacles[obstacleNumber].distance + position, true, -1, 0);
				curve = true;
			}

			// A coin line is only tried when this obstacle is more than 60 past the previous one.
			if (coinDistance > 60)
			{
				// Looks at up to four following obstacles. Those 40 to 200 ahead block only the
				// lane an incoming (I) vehicle occupies or shifts into. Those 40 or closer block
				// any lane, shifted for R and L codes. Anything farther leaves -1, which matches
				// no lane.
				for (int i = 1; i < 5; i++)
				{
					if (obstacleNumber + i < ObstacleContainer.Combo.numberOfObstacles)
					{
						int nextObstacleXposition = -1;
						int nextObstacleDistance = (int)(ObstacleContainer.Combo.obstacles[obstacleNumber + i].distance - ObstacleContainer.Combo.obstacles[obstacleNumber].distance);
						if (nextObstacleDistance > 40 && nextObstacleDistance < 200)
						{
							string nextObstacleName = ObstacleContainer.Combo.obstacles[obstacleNumber + i].name;
							if (nextObstacleName == "BSIL" || nextObstacleName == "CRIL" || nextObstacleName == "SUVIL" || nextObstacleName == "LRIL_T_G" || nextObstacleName == "LRIL" || nextObstacleName == "LRIL_T" || nextObstacleName == "INDIL")
							{
								nextObstacleXposition = GetIntegerValueFromString(ObstacleContainer.Combo.obstacles[obstacleNumber + i].position) - 1;
							}
							else if (nextObstacleName == "BSIR" || nextObstacleName == "CRIR" || nextObstacleName == "SUVIR" || nextObstacleName == "LRIR_T_G" || nextObstacleName == "LRIR" || nextObstacleName == "LRIR_T" || nextObstacleName == "INDIR")
							{
								nextObstacleXposition = GetIntegerValueFromString(ObstacleContainer.Combo.obstacles[obstacleNumber + i].position) + 1;
							}
							else if (nextObstacleName == "BSI" || nextObstacleName == "LRI" || nextObstacleName == "LRI_T" || nextObstacleName == "LRI_T_G" || nextObstacleName == "CRI" || nextObstacleName == "SUVI" || nextObstacleName == "INDI")
							{
								nextObstacleXposition = GetIntegerValueFromString(ObstacleContainer.Combo.obstacles[obstacleNumber + i].position);
							}
						}
						else if (nextObstacleDistance <= 40)
						{
							string nextObstacleName = ObstacleContainer.Combo.obstacles[obstacleNumber + i].name;
							if (nextObstacleName == "BSIL" || nextObstacleName == "CRIL" || nextObstacleName == "SUVIL" || nextObstacleName == "LRIL_T_G" || nextObstacleName == "LRIL" || nextObstacleName == "LRIL_T" || nextObstacleName == "INDIL")
							{
								nextObstacleXposition = GetIntegerValueFromString(ObstacleContainer.Combo.obstacles[obstacleNumber + i].position) - 1;
							}
							else if (nextObstacleName == "BSIR" || nextObstacleName == "CRIR" || nextObstacleName == "SUVIR" || nextObstacleName == "LRIR_T_G" || nextObstacleName == "LRIR" || nextObstacleName == "LRIR_T" || nextObstacleName == "INDIR")
							{
								nextObstacleXposition = GetIntegerValueFromString(ObstacleContainer.Combo.obstacles[obstacleNumber + i].position) + 1;
							}
							else if (nextObstacleName == "BSI" || nextObstacleName == "LRI" || nextObstacleName == "LRI_T" || nextObstacleName == "LRI_T_G" || nextObstacleName == "CRI" || nextObstacleName == "SUVI" || nextObstacleName == "INDI")
							{
								nextObstacleXposition = GetIntegerValueFromString(ObstacleContainer.Combo.obstacles[obstacleNumber + i].position);
							}
							else if (nextObstacleName == "BSOL" || nextObstacleName == "CROL" || nextObstacleName == "SUVOL" || nextObstacleName == "LROL_T_G" || nextObstacleName == "LROL" || nextObstacleName == "LROL_T" || nextObstacleName == "INDOL")
							{
								nextObstacleXposition = GetIntegerValueFromString(ObstacleContainer.Combo.obstacles[obstacleNumber + i].position) - 1;
							}
							else if (nextObstacleName == "BSOR" || nextObstacleName == "CROR" || nextObstacleName == "SUVOR" || nextObstacleName == "LROR_T_G" || nextObstacleName == "LROR" || nextObstacleName == "LROR_T" || nextObstacleName == "INDOR")
							{
								nextObstacleXposition = GetIntegerValueFromString(ObstacleContainer.Combo.obstacles[obstacleNumber + i].position) + 1;
							}
							else
							{
								nextObstacleXposition = GetIntegerValueFromString(ObstacleContainer.Combo.obstacles[obstacleNumber + i].position);
							}
						}
						for (int j = 0; j < coinPlace.length; j++)
						{
							if (RuntimeServices.EqualityOperator(coinPlace[j], nextObstacleXposition))
							{
								coinPlace.RemoveAt(j);
							}
						}
					}
				}
				// Looks back up to six obstacles. Those 60 to 300 behind block only the lane an
				// outgoing (O) vehicle ends in. Those 60 or closer block their own lane whatever
				// their code.
				for (int k = 1; k < 7; k++)
				{
					if (obstacleNumber - k < 0)
					{
						continue;
					}
					previousObstacleXposition = -1;
					int previousObstacleDistance = (int)(ObstacleContainer.Combo.obstacles[obstacleNumber].distance - ObstacleContainer.Combo.obstacles[obstacleNumber - k].distance);
					if (previousObstacleDistance > 60 && previousObstacleDistance < 300)
					{
						string previousObstacleName = ObstacleContainer.Combo.obstacles[obstacleNumber - k].name;
						if (previousObstacleName == "BSOL" || previousObstacleName == "CROL" || previousObstacleName == "SUVOL" || previousObstacleName == "LROL_T_G" || previousObstacleName == "LROL" || previousObstacleName == "LROL_T" || previousObstacleName == "INDOL")
						{
							previousObstacleXposition = GetIntegerValueFromString(ObstacleContainer.Combo.obstacles[obstacleNumber - k].position) - 1;
						}
						else if (previousObstacleName == "BSOR" || previousObstacleName == "CROR" || previousObstacleName == "SUVOR" || previousObstacleName == "LROR_T_G" || previousObstacleName == "LROR" || previousObstacleName == "LROR_T" || previousObstacleName == "INDOR")
						{
							previousObstacleXposition = GetIntegerValueFromString(ObstacleContainer.Combo.obstacles[obstacleNumber - k].position) + 1;
						}
						else if (previousObstacleName == "BSO" || previousObstacleName == "LRO" || previousObstacleName == "LRO_T" || previousObstacleName == "LRO_T_G" || previousObstacleName == "CRO" || previousObstacleName == "SUVO" || previousObstacleName == "INDO")
						{
							previousObstacleXposition = GetIntegerValueFromString(ObstacleContainer.Combo.obstacles[obstacleNumber - k].position);
						}
					}
					else if (previousObstacleDistance <= 60)
					{
						string previousObstacleName = ObstacleContainer.Combo.obstacles[obstacleNumber - k].name;
						if (previousObstacleName == "BSOL" || previousObstacleName == "CROL" || previousObstacleName == "SUVOL" || previousObstacleName == "LROL_T_G" || previousObstacleName == "LROL" || previousObstacleName == "LROL_T" || previousObstacleName == "INDOL")
						{
							previousObstacleXposition = GetIntegerValueFromString(ObstacleContainer.Combo.obstacles[obstacleNumber - k].position) - 1;
						}
						else if (previousObstacleName == "BSOR" || previousObstacleName == "CROR" || previousObstacleName == "SUVOR" || previousObstacleName == "LROR_T_G" || previousObstacleName == "LROR" || previousObstacleName == "LROR_T" || previousObstacleName == "INDOR")
						{
							previousObstacleXposition = GetIntegerValueFromString(ObstacleContainer.Combo.obstacles[obstacleNumber - k].position) + 1;
						}
						else if (previousObstacleName == "BSO" || previousObstacleName == "LRO" || previousObstacleName == "LRO_T" || previousObstacleName == "LRO_T_G" || previousObstacleName == "CRO" || previousObstacleName == "SUVO" || previousObstacleName == "INDO")
						{
							previousObstacleXposition = GetIntegerValueFromString(ObstacleContainer.Combo.obstacles[obstacleNumber - k].position);
						}
						else
						{
							previousObstacleXposition = GetIntegerValueFromString(ObstacleContainer.Combo.obstacles[obstacleNumber - k].position);
						}
					}
					for (int i = 0; i < coinPlace.length; i++)
					{
						if (RuntimeServices.EqualityOperator(coinPlace[i], previousObstacleXposition))
						{
							coinPlace.RemoveAt(i);
						}
					}
				}
				// A random free lane gets the coin line, centred on this obstacle's z and as long
				// as the gap before it. If that lane is the obstacle's own lane, the curve flag
				// makes the coins arc.
				if (coinPlace.length >= 1)
				{
					int index = UnityEngine.Random.Range(0, coinPlace.length);
					int col = RuntimeServices.UnboxInt32(coinPlace[index]);
					if (col == GetIntegerValueFromString(ObstacleContainer.Combo.obstacles[obstacleNumber].position))
					{
						instantiateArkCells(ObstacleContainer.Combo.obstacles[obstacleNumber].distance + position, 1, col, 5, curve, (int)coinDistance);
					}
					else
					{
						instantiateArkCells(ObstacleContainer.Combo.obstacles[obstacleNumber].distance + position, 1, col, 5, false, (int)coinDistance);
					}
				}
			}
			// Stored for the next step: the previous gap and curve state, and the lane reported by
			// outgoing lorry codes and BSOR.
			previousObstacleXposition = tempPreviousObstacleXposition;
			previousCoinDistance = (int)coinDistance;
			previousCurve = curve;
			// The marker moves to this obstacle, and prevComboPosition keeps its offset so the
			// next run recomputes the same combo start.
			float newZ = position + ObstacleContainer.Combo.obstacles[obstacleNumber].distance;
			Vector3 markerPosition = drawMarker.transform.localPosition;
			markerPosition.z = newZ;
			drawMarker.transform.localPosition = markerPosition;
			prevComboPosition = ObstacleContainer.Combo.obstacles[obstacleNumber].distance;
			// obstacleNumber advances only after a frame. generateObstacles stays false until the
			// later yield, so no second PlaceCombo can read the same index.
			yield return null;
			obstacleNumber++;
		}
		else
		{
			// The finished combo ends at lastGridPos + Combo.length. If that passes
			// skyDrivePosition, a sky drive is laid next instead of a combo, but only after both
			// building sides have finished.
			if (!instantiateSkyDrive && lastGridPos + ObstacleContainer.Combo.length > skyDrivePosition && buildingsPlacedLeft && buildingsPlacedRight)
			{
				skyDrivePosition = (int)(skyDrivePosition + levelSkyDriveInterval);
				lastGridPos = (int)(lastGridPos + ObstacleContainer.Combo.length);
				Vector3 markerPosition = drawMarker.transform.localPosition;
				markerPosition.z = lastGridPos;
				drawMarker.transform.localPosition = markerPosition;
				// Stops the level when a further sky drive interval would reach levelLength,
				// before any sky drive is set up.
				if (!(drawMarker.transform.localPosition.z + levelSkyDriveInterval < levelLength))
				{
					levelComplete = true;
					((ObstacleContainerManager)GameObject.Find("Managers/ObstacleContainerManager").GetComponent(typeof(ObstacleContainerManager))).LoadNextLevel(lastGridPos);
					yield break;
				}
				generatePillars = true;
				// Pillars start from the same z as the sky drive road.
				Vector3 pillarMarkerPosition = drawMarkerP.transform.localPosition;
				pillarMarkerPosition.z = drawMarker.transform.localPosition.z;
				drawMarkerP.transform.localPosition = pillarMarkerPosition;
				// Length covers the power-up's duration times 160, plus 200; a duration of 5 gives
				// 5 × 4 × 40 + 200 = 1000, which is also a building table length.
				skyDriveLength = (int)(Core.Singleton<PowerUpManager>.Instance[Core.Singleton<PowerUpManager>.Instance.SkyDrive].Duration * 4f * 40f + 200f);
				ObstacleContainer.Combo.length = skyDriveLength;
				noOfSkyDrivePatches = (skyDriveLength - 400) / 100;
				// Pillar count grows with level 1 speed over current speed: six patches at equal
				// speeds give (int)(1.3 × 6) = 7.
				noOfSkyDrivePillars = (int)(1.3f * (float)noOfSkyDrivePatches * Core.Singleton<LevelManager>.Instance.Level1Speed / roadMgr.speed);
				skyDrivePatchno = 0;
				skyDrivePillarno = 0;
				instantiateSkyDrive = true;
				CheckBuildingCombo(true);
				yield return null;
				buildingNumberL = 0;
				buildingNumberR = 0;
				generateBuildingsL = true;
				generateBuildingsR = true;
				buildingsPlacedLeft = false;
				buildingsPlacedRight = false;
			}
			else
			{
				if (!instantiateSkyDrive && buildingsPlacedLeft && buildingsPlacedRight) // Added buildingsPlacedLeft and buildingsPlacedRight to go for a new combo only after the last buildings are placed
				{
					// Random.Range with ints excludes the upper bound, so the +1 makes endCombo
					// reachable.
					int comboNumber = UnityEngine.Random.Range(startCombo, endCombo + 1);
					lastGridPos = (int)(lastGridPos + ObstacleContainer.Combo.length);
					Vector3 markerPosition = drawMarker.transform.localPosition;
					markerPosition.z = lastGridPos;
					drawMarker.transform.localPosition = markerPosition;
					tempPreviousObstacleXposition = -1;
					previousObstacleXposition = -1;
					// Combos are stored under keys "Config" followed by the number. GetCombo
					// replaces the static Combo, and CheckBuildingCombo then picks buildings for
					// its length.
					string config = PlayerPrefs.GetString(RuntimeServices.op_Addition("Config", comboNumber.ToString()));
					CheckBuildingCombo(GetCombo(config));
					obstacleNumber = 0;
					prevComboPosition = 0f;
					// The new combo is already loaded, but if it would not end before levelLength,
					// the level is completed instead and generation stops with generateObstacles
					// left false.
					if (!(drawMarker.transform.localPosition.z + ObstacleContainer.Combo.length < levelLength))
					{
						levelComplete = true;
						((ObstacleContainerManager)GameObject.Find("Managers/ObstacleContainerManager").GetComponent(typeof(ObstacleContainerManager))).LoadNextLevel(lastGridPos);
						yield break;
					}
					// Restarts both building rows for the new combo; their flags clear again once
					// each side finishes.
					buildingNumberL = 0;
					buildingNumberR = 0;
					generateBuildingsL = true;
					generateBuildingsR = true;
					buildingsPlacedLeft = false;
					buildingsPlacedRight = false;
				}
			}
		}
		// Runs on every path that does not yield break, including the wait for buildings, so a
		// blocked PlaceCombo retries on the next in-range frame.
		yield return null;
		generateObstacles = true;
	}

	/// <summary>
	/// Lane letter to x from the middle row of positions: L is -18, M is 0, R is 18, and any other
	/// text is 0.
	/// </summary>
	private int GetPositionFromString(string position)
	{
		int x = 0;
		switch (position)
		{
			case "L":
				x = (int)positions[1, 0].x;
				break;
			case "M":
				x = (int)positions[1, 1].x;
				break;
			case "R":
				x = (int)positions[1, 2].x;
				break;
		}
		return x;
	}

	/// <summary>
	/// Every Place method takes an object from the pool and does nothing when the pool gives back
	/// null or a destroyed object, which Unity's bool conversion treats as false.
	/// </summary>
	private void PlacePoliceOfficer(string position, float Z)
	{
		GameObject policeOfficer = obstaclePool.getFreePoliceOfficer();
		if ((bool)policeOfficer)
		{
			float x = GetPositionFromString(position);
			float y = 0;
			policeOfficer.transform.parent = transform;
			policeOfficer.transform.localPosition = new Vector3(x, y, Z);
			policeOfficer.SetActive(true);
		}
	}

	/// <summary>
	/// Raised road pieces sit at height 40. The x scale mirrors the curve: 1 is passed for the
	/// rising start and -1 for the end.
	/// </summary>
	private void PlaceSkyDriveCurvedRoadPatch(string position, float Z, int scale)
	{
		GameObject patch = obstaclePool.getFreeSkyDriveCurvedRoadPatch();
		if ((bool)patch)
		{
			float x = GetPositionFromString(position);
			float y = 40;
			patch.transform.parent = transform;
			patch.transform.localPosition = new Vector3(x, y, Z);
			patch.transform.localScale = new Vector3(scale, 1, 1);
			patch.SetActive(true);
		}
	}

	private void PlaceSkyDriveCurvedRoadPatchEnd(string position, float Z, int scale)
	{
		GameObject patch = obstaclePool.getFreeSkyDriveCurvedRoadPatchEnd();
		if ((bool)patch)
		{
			float x = GetPositionFromString(position);
			float y = 40;
			patch.transform.parent = transform;
			patch.transform.localPosition = new Vector3(x, y, Z);
			patch.transform.localScale = new Vector3(scale, 1, 1);
			patch.SetActive(true);
		}
	}

	private void PlaceSkyDriveRoadPatch(string position, float Z)
	{
		GameObject patch = obstaclePool.getFreeSkyDriveRoadPatch();
		if ((bool)patch)
		{
			float x = GetPositionFromString(position);
			float y = 40;
			patch.transform.parent = transform;
			patch.transform.localPosition = new Vector3(x, y, Z);
			patch.SetActive(true);
		}
	}

	/// <summary>
	/// Pot holes in lane L are mirrored on x.
	/// </summary>
	private void PlacePotHole(string position, float Z)
	{
		GameObject potHole = obstaclePool.getFreePotHole();
		if ((bool)potHole)
		{
			float x = GetPositionFromString(position);
			float y = 1;
			potHole.transform.parent = transform;
			potHole.transform.localPosition = new Vector3(x, y, Z);
			potHole.SetActive(true);
			if (position == "L")
			{
				potHole.transform.localScale = new Vector3(-1, 1, 1);
			}
			else
			{
				potHole.transform.localScale = new Vector3(1, 1, 1);
			}
		}
	}

	/// <summary>
	/// Picks an enemy drone or a double-decker bus with equal odds and sets up its WorkerDrone
	/// component. The forward vector (0, 0, direction) turns it along z, and a moving vehicle with
	/// direction 0 is placed 140 further ahead.
	/// </summary>
	private void PlaceBusVertical(string row, float Z, bool stationary, int direction, int changeLaneState)
	{
		GameObject bus = null;
		int roll = UnityEngine.Random.Range(0, 2);
		if (roll == 0)
		{
			bus = obstaclePool.getFreeEnemyDrone();
		}
		else
		{
			bus = obstaclePool.getFreedoubleDeckerBus();
		}
		if ((bool)bus)
		{
			float z = Z;
			float x = GetPositionFromString(row);
			bus.transform.parent = transform;
			bus.transform.forward = new Vector3(0, 0, direction);
			// The stationary flag and direction decide the extra 140: only a non-stationary
			// vehicle with direction 0 gets it.
			bus.transform.localPosition = new Vector3(x, 0, (stationary || direction != 0) ? z : (z + 140f));
			prevEnemyDroneZPosition = z + 60f;
			bus.SetActive(true);
			((WorkerDrone)bus.GetComponent(typeof(WorkerDrone))).stationary = stationary;
			((WorkerDrone)bus.GetComponent(typeof(WorkerDrone))).direction = direction;
			((WorkerDrone)bus.GetComponent(typeof(WorkerDrone))).changeLaneState = changeLaneState;
		}
	}

	/// <summary>
	/// Crossing bus: placed at the given lane and z and turned along z by direction, with no
	/// component set.
	/// </summary>
	private void PlaceBusHorizontal(string row, float Z, bool stationary, int direction)
	{
		GameObject bus = obstaclePool.getFreeBusHorizontal();
		if ((bool)bus)
		{
			float z = Z;
			float x = GetPositionFromString(row);
			bus.transform.parent = transform;
			bus.transform.forward = new Vector3(0, 0, direction);
			bus.transform.localPosition = new Vector3(x, 0, z);
			prevEnemyDroneZPosition = z + 60f;
			bus.SetActive(true);
		}
	}

	private void PlaceCarHorizontal(string row, float Z, bool stationary, int direction)
	{
		GameObject car = obstaclePool.getFreeCarHorizontal();
		if ((bool)car)
		{
			float z = Z;
			float x = GetPositionFromString(row);
			car.transform.parent = transform;
			car.transform.forward = new Vector3(0, 0, direction);
			car.transform.localPosition = new Vector3(x, 0, z);
			car.SetActive(true);
		}
	}

	/// <summary>
	/// Junctions span the road, so x is 0 whatever lane the combo names.
	/// </summary>
	private void PlaceTrafficSignal(string row, float Z)
	{
		GameObject junction = obstaclePool.getFreeJunction();
		if ((bool)junction)
		{
			float z = Z;
			float x = GetPositionFromString(row);
			junction.transform.parent = transform;
			junction.transform.localPosition = new Vector3(0, 0, Z);
			junction.SetActive(true);
		}
	}

	/// <summary>
	/// Ramps span the road at x 0 regardless of lane.
	/// </summary>
	private void PlaceRamp(string row, float Z)
	{
		GameObject ramp = obstaclePool.getFreeRamp();
		if ((bool)ramp)
		{
			float z = Z;
			float x = GetPositionFromString(row);
			ramp.transform.parent = transform;
			ramp.transform.localPosition = new Vector3(0, 0, Z);
			ramp.SetActive(true);
		}
	}

	/// <summary>
	/// Random.Range(1, 100) gives 1 to 99: rolls above 20 (79 of 99) place a barricade facing +z,
	/// and the rest (20 of 99) place a cow facing -z, both at height 0.3.
	/// </summary>
	private void PlaceBarricade(string row, float Z)
	{
		GameObject barricade = obstaclePool.getFreeBarricade();
		GameObject cow = obstaclePool.getFreeCow();
		int roll = UnityEngine.Random.Range(1, 100);
		float z = Z;
		float x = GetPositionFromString(row);
		if (roll > 20)
		{
			if ((bool)barricade)
			{
				barricade.transform.forward = new Vector3(0, 0, 1);
				barricade.transform.parent = transform;
				barricade.transform.localPosition = new Vector3(x, 0.3f, Z);
				barricade.SetActive(true);
			}
		}
		else
		{
			if ((bool)cow)
			{
				cow.transform.forward = new Vector3(0, 0, -1);
				cow.transform.parent = transform;
				cow.transform.localPosition = new Vector3(x, 0.3f, Z);
				cow.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Pillars stand at x 0 in the road's centre.
	/// </summary>
	private void PlacePillarElements(float Z)
	{
		GameObject pillar = obstaclePool.getFreeSkyDrivePillar();
		if ((bool)pillar)
		{
			float z = Z;
			float x = GetPositionFromString("M");
			pillar.transform.parent = transform;
			pillar.transform.localPosition = new Vector3(0, 0, Z);
			pillar.SetActive(true);
		}
	}

	/// <summary>
	/// Even level indexes draw from the auto pool and odd ones from the car pool. The first forward
	/// only precedes the position set, and the second leaves the car facing along direction.
	/// </summary>
	private void PlaceCar(string row, float Z, bool stationary, int direction, int changeLaneState)
	{
		int levelParity = 0;
		GameObject car = null;
		levelParity = Core.Singleton<LevelManager>.Instance.CurrentLevelIndex % 2;
		if (levelParity == 0)
		{
			car = obstaclePool.getFreeAuto();
		}
		else
		{
			car = obstaclePool.getFreeCar();
		}
		if ((bool)car)
		{
			float z = Z;
			float x = GetPositionFromString(row);
			car.transform.parent = transform;
			car.transform.forward = new Vector3(0, 0, -1);
			car.transform.localPosition = new Vector3(x, 0, (stationary || direction != 0) ? z : (z + 140f));
			car.transform.forward = new Vector3(0, 0, direction);
			car.SetActive(true);
			((WorkerDrone)car.GetComponent(typeof(WorkerDrone))).stationary = stationary;
			((WorkerDrone)car.GetComponent(typeof(WorkerDrone))).direction = direction;
			((WorkerDrone)car.GetComponent(typeof(WorkerDrone))).changeLaneState = changeLaneState;
		}
	}

	/// <summary>
	/// Same placement as PlaceCar, always drawn from the Indica pool.
	/// </summary>
	private void PlaceIndica(string row, float Z, bool stationary, int direction, int changeLaneState)
	{
		GameObject car = null;
		car = obstaclePool.getFreeIndica();
		if ((bool)car)
		{
			float z = Z;
			float x = GetPositionFromString(row);
			car.transform.parent = transform;
			car.transform.forward = new Vector3(0, 0, -1);
			car.transform.localPosition = new Vector3(x, 0, (stationary || direction != 0) ? z : (z + 140f));
			car.transform.forward = new Vector3(0, 0, direction);
			car.SetActive(true);
			((WorkerDrone)car.GetComponent(typeof(WorkerDrone))).stationary = stationary;
			((WorkerDrone)car.GetComponent(typeof(WorkerDrone))).direction = direction;
			((WorkerDrone)car.GetComponent(typeof(WorkerDrone))).changeLaneState = changeLaneState;
		}
	}

	/// <summary>
	/// Same placement as PlaceCar, always drawn from the SUV pool.
	/// </summary>
	private void PlaceSuv(string row, float Z, bool stationary, int direction, int changeLaneState)
	{
		int levelParity = 0;
		GameObject suv = null;
		levelParity = Core.Singleton<LevelManager>.Instance.CurrentLevelIndex % 2;
		suv = obstaclePool.getFreeSuv();
		if ((bool)suv)
		{
			float z = Z;
			float x = GetPositionFromString(row);
			suv.transform.parent = transform;
			suv.transform.forward = new Vector3(0, 0, -1);
			suv.transform.localPosition = new Vector3(x, 0, (stationary || direction != 0) ? z : (z + 140f));
			suv.transform.forward = new Vector3(0, 0, direction);
			suv.SetActive(true);
			((WorkerDrone)suv.GetComponent(typeof(WorkerDrone))).stationary = stationary;
			((WorkerDrone)suv.GetComponent(typeof(WorkerDrone))).direction = direction;
			((WorkerDrone)suv.GetComponent(typeof(WorkerDrone))).changeLaneState = changeLaneState;
		}
	}

	/// <summary>
	/// Crossing lorry: the TruckHorizontal component switches the trailer and goods parts on or
	/// off.
	/// </summary>
	private void PlaceLorryHorizontal(string row, float Z, bool stationary, int direction, bool trailer, bool goods)
	{
		GameObject lorry = obstaclePool.getFreeLorryHorizontal();
		if ((bool)lorry)
		{
			float z = Z;
			float x = GetPositionFromString(row);
			lorry.transform.parent = transform;
			lorry.transform.forward = new Vector3(0, 0, direction);
			lorry.transform.localPosition = new Vector3(x, 0, z);
			lorry.SetActive(true);
			((TruckHorizontal)lorry.GetComponent(typeof(TruckHorizontal))).EnableTrailer(trailer);
			((TruckHorizontal)lorry.GetComponent(typeof(TruckHorizontal))).EnableGoods(goods);
		}
	}

	/// <summary>
	/// Picks one of two vertical lorry models with equal odds, then passes trailer, goods,
	/// stationary, direction and lane change to its Lorry component.
	/// </summary>
	private void PlaceLorryVertical(string row, float Z, bool stationary, int direction, int changeLaneState, bool trailer, bool goods)
	{
		GameObject lorry = null;
		lorryRandom = UnityEngine.Random.Range(0, 2);
		lorry = ((lorryRandom != 0) ? obstaclePool.getFreeLorryVertical() : obstaclePool.getFreeLorryVertical_01());
		if ((bool)lorry)
		{
			float z = Z;
			float x = GetPositionFromString(row);
			lorry.transform.parent = transform;
			lorry.transform.forward = new Vector3(0, 0, direction);
			lorry.transform.localPosition = new Vector3(x, 0, (stationary || direction != 0) ? z : (z + 140f));
			prevEnemyDroneZPosition = z + 60f;
			lorry.SetActive(true);
			((Lorry)lorry.GetComponent(typeof(Lorry))).EnableTrailer(trailer);
			((Lorry)lorry.GetComponent(typeof(Lorry))).EnableGoods(goods);
			((Lorry)lorry.GetComponent(typeof(Lorry))).stationary = stationary;
			((Lorry)lorry.GetComponent(typeof(Lorry))).direction = direction;
			((Lorry)lorry.GetComponent(typeof(Lorry))).changeLaneState = changeLaneState;
		}
	}

	/// <summary>
	/// Fills the lane grid, creates the five markers as children at the origin, and loads the
	/// building layout tables. destroy relies on the markers' names to leave them out when freeing
	/// children.
	/// </summary>
	public virtual void Awake()
	{
		positions[0, 0] = new Vector2(-18, 1);
		positions[0, 1] = new Vector2(0, 1);
		positions[0, 2] = new Vector2(18, 1);
		positions[1, 0] = new Vector2(-18, 7);
		positions[1, 1] = new Vector2(0, 7);
		positions[1, 2] = new Vector2(18, 7);
		positions[2, 0] = new Vector2(-18, 12.7f);
		positions[2, 1] = new Vector2(0, 12.7f);
		positions[2, 2] = new Vector2(18, 12.7f);
		drawMarker = new GameObject();
		drawMarkerB = new GameObject();
		drawMarkerC = new GameObject();
		drawMarkerP = new GameObject();
		drawMarkerPo = new GameObject();
		drawMarker.name = "drawMarker";
		drawMarkerB.name = "drawMarkerB";
		drawMarkerC.name = "drawMarkerC";
		drawMarkerP.name = "drawMarkerP";
		drawMarkerPo.name = "drawMarkerPo";
		drawMarker.transform.parent = transform;
		drawMarker.transform.localPosition = new Vector3(0, 0, 0);
		drawMarkerB.transform.parent = transform;
		drawMarkerB.transform.localPosition = new Vector3(0, 0, 0);
		drawMarkerC.transform.parent = transform;
		drawMarkerC.transform.localPosition = new Vector3(0, 0, 0);
		drawMarkerP.transform.parent = transform;
		drawMarkerP.transform.localPosition = new Vector3(0, 0, 0);
		drawMarkerPo.transform.parent = transform;
		drawMarkerPo.transform.localPosition = new Vector3(0, 0, 0);
		// Building codes: 1 mall, 2 building_01, 3 shop, 4 stall, 5 fuel station, 6 police
		// station, 7 hospital, 8 park, 9 residential, matching the branches in PlaceBuildingComboL
		// and PlaceBuildingComboR.
		buildings600[0] = new List<int>(new int[3] { 1, 2, 3 });
		buildings600[1] = new List<int>(new int[3] { 6, 7, 8 });
		buildings600[2] = new List<int>(new int[3] { 8, 9, 2 });
		buildings600[3] = new List<int>(new int[3] { 5, 6, 7 });
		buildings600[4] = new List<int>(new int[6] { 2, 3, 6, 9, 7, 3 });
		buildings600[5] = new List<int>(new int[6] { 3, 2, 9, 6, 3, 7 });
		buildings1200[0] = new List<int>(new int[6] { 1, 2, 3, 5, 6, 7 });
		buildings1200[1] = new List<int>(new int[6] { 2, 3, 6, 8, 1, 9 });
		buildings1200[2] = new List<int>(new int[6] { 1, 9, 8, 3, 2, 6 });
		buildings1160[0] = new List<int>(new int[11]
			{
				5, 4, 2, 6, 2, 4, 7, 3, 2, 3,
				4
			});
		buildings840[0] = new List<int>(new int[7] { 5, 4, 2, 6, 2, 4, 7 });
		buildings1000[0] = new List<int>(new int[4] { 1, 2, 3, 5 });
		buildings1320[0] = new List<int>(new int[15]
			{
				5, 4, 2, 6, 2, 4, 7, 3, 2, 3,
				4, 2, 3, 6, 4
			});
		buildings1480[0] = new List<int>(new int[6] { 2, 3, 1, 5, 8, 9 });
		buildings1640[0] = new List<int>(new int[9] { 2, 3, 4, 1, 5, 8, 9, 2, 4 });
		buildings1800[0] = new List<int>(new int[6] { 1, 2, 3, 5, 1, 8 });
	}

	/// <summary>
	/// Runs on each enable, including reuse after free. It looks up the scene managers by object
	/// name, resets the markers and building indexes, empties the shared static Combo, and clears
	/// the drone's crash flag.
	/// </summary>
	public virtual void OnEnable()
	{
		stopObstacleGeneration = false;
		roadMgr = (roadManager)GameObject.Find("RoadManager").GetComponent(typeof(roadManager));
		inGameUI = (InGameUI)GameObject.Find("UIManager").GetComponent(typeof(InGameUI));
		uiManager = (UiManager)GameObject.Find("UIManager").GetComponent(typeof(UiManager));
		obstaclePool = (obstacleManager)GameObject.Find("ObstaclesManager").GetComponent(typeof(obstacleManager));
		skipLevelL = false;
		skipLevelR = false;
		destroyed = false;
		// The drone's root object is the point from which Update measures all spawn distances.
		droneObj = uiManager.drone.transform.root.gameObject;
		droneScpt = (droneScript)droneObj.GetComponent(typeof(droneScript));
		buildingNumberL = 0;
		buildingNumberR = 0;
		drawMarker.transform.localPosition = new Vector3(0, 0, 0);
		drawMarkerB.transform.localPosition = new Vector3(0, 0, 0);
		drawMarkerC.transform.localPosition = new Vector3(0, 0, 0);
		drawMarkerP.transform.localPosition = new Vector3(0, 0, 0);
		drawMarkerPo.transform.localPosition = new Vector3(0, 0, 0);
		twodrone = false;
		droneZpos = 0;
		ObstacleContainer.Combo.numberOfObstacles = 0;
		ObstacleContainer.Combo.length = 0;
		ObstacleContainer.Combo.obstacles = new List<Obstacle>();
		ObstacleContainer.Combo.obstacles.Clear();
		droneScpt.isCrashed = false;
	}

	/// <summary>
	/// Moves the container toward -z by deltaTime × speed × 40 each frame, so at speed 1 and 60
	/// frames per second it moves about 0.67 per frame. Spawning starts when the drone is within
	/// 450 of drawMarker, 800 of the building markers, or 500 of the pillar marker. A crashed drone
	/// stops movement and spawning, while pausing also skips the destroy check below.
	/// </summary>
	public virtual void Update()
	{
		if (inGameUI.gamePaused || stopObstacleGeneration)
		{
			return;
		}
		if (!droneScpt.isCrashed)
		{
			speed = roadMgr.speed;
			float newZ = base.transform.position.z - Time.deltaTime * speed * 40f;
			Vector3 containerPosition = base.transform.position;
			containerPosition.z = newZ;
			base.transform.position = containerPosition;
			if (!levelComplete && generateObstacles)
			{
				distance = droneObj.transform.position - drawMarker.transform.position;
				if (!(distance.magnitude > 450f))
				{
					instantiateLevelObstacles();
				}
			}
			if (!levelComplete && generateBuildingsL)
			{
				distanceB = droneObj.transform.position - drawMarkerB.transform.position;
				if (!(distanceB.magnitude > 800f))
				{
					instantiateLevelBuildingsL();
				}
			}
			if (!levelComplete && generateBuildingsR)
			{
				distanceC = droneObj.transform.position - drawMarkerC.transform.position;
				if (!(distanceC.magnitude > 800f))
				{
					instantiateLevelBuildingsR();
				}
			}
			if (!levelComplete && generatePillars)
			{
				distanceP = droneObj.transform.position - drawMarkerP.transform.position;
				if (!(distanceP.magnitude > 500f))
				{
					instantiatePillars();
				}
			}
		}
		// The container is freed once its z reaches -1.5 × levelLength: a levelLength of 4000
		// means -6000.
		if (base.transform.position.z > levelLength * -1.5f || destroyed)
		{
			return;
		}
		StartCoroutine(destroy(true));
		destroyed = true;
	}

	/// <summary>
	/// Stops generation, optionally tells the manager to drop this container, and puts the markers
	/// back at the world origin. It then sends destroy to every child other than the markers, with
	/// overrideDestroy set, and returns this object to the pool a frame later.
	/// </summary>
	public virtual IEnumerator destroy(bool notifyManager)
	{
		stopObstacleGeneration = true;
		if (notifyManager)
		{
			((ObstacleContainerManager)GameObject.Find("Managers/ObstacleContainerManager").GetComponent(typeof(ObstacleContainerManager))).removeContainer(base.gameObject);
		}
		drawMarker.transform.position = new Vector3(0, 0, 0);
		drawMarkerB.transform.position = new Vector3(0, 0, 0);
		drawMarkerC.transform.position = new Vector3(0, 0, 0);
		drawMarkerP.transform.position = new Vector3(0, 0, 0);
		drawMarkerPo.transform.position = new Vector3(0, 0, 0);
		prevArkCellCol = 0;
		prevRampColumn = -1;
		prevRampZPosition = 0;
		prevEnemyDroneColumn = -1;
		prevEnemyDroneZPosition = 0;
		twodrone = false;
		// Children are gathered into a list before any is destroyed, so the transform's child list
		// is not changed while it is being walked.
		List<GameObject> arraywithBase = new List<GameObject>();
		List<GameObject> arraywithoutBase = new List<GameObject>();
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(base.transform);
		while (enumerator.MoveNext())
		{
			object current = enumerator.Current;
			if (!(current is Transform))
			{
				current = RuntimeServices.Coerce(current, typeof(Transform));
			}
			Transform child = (Transform)current;
			if (child.gameObject.name != drawMarker.name && child.gameObject.name != drawMarkerB.name && child.gameObject.name != drawMarkerC.name && child.gameObject.name != drawMarkerP.name && child.gameObject.name != drawMarkerPo.name)
			{
				arraywithBase.Add(child.gameObject);
				UnityRuntimeServices.Update(enumerator, child);
			}
		}
		IEnumerator enumerator2 = UnityRuntimeServices.GetEnumerator(arraywithBase);
		while (enumerator2.MoveNext())
		{
			object current2 = enumerator2.Current;
			if (!(current2 is GameObject))
			{
				current2 = RuntimeServices.Coerce(current2, typeof(GameObject));
			}
			GameObject child = (GameObject)current2;
			if ((bool)child)
			{
				((BaseObstacle)child.GetComponent(typeof(BaseObstacle))).overrideDestroy = true;
				UnityRuntimeServices.Update(enumerator2, child);
				child.SendMessage("destroy");
				UnityRuntimeServices.Update(enumerator2, child);
			}
		}
		// Freeing waits one frame after the children received destroy.
		yield return null;
		base.free();
	}

	/// <summary>
	/// Sets up the level from LevelManager and this object's public counts. A full level uses
	/// levelDistance as is. A partial one uses what remains after roadMgr.distanceElapsed, less the
	/// power-ups and sky drives already placed, so roadMgr must already be set by OnEnable. A
	/// length of 0 or less ends the level at once.
	/// </summary>
	public virtual void setLevel(int lvl, bool fullLevel)
	{
		level = lvl;
		instantiateSkyDrive = false;
		startCombo = Core.Singleton<LevelManager>.Instance.ComboSubsetStart[level];
		endCombo = Core.Singleton<LevelManager>.Instance.ComboSubsetEnd[level];
		levelPowerupsCount = Core.Singleton<LevelManager>.Instance.PowerUpCount[level];
		BuildingsNotPlaced = false;
		obstacleNumber = 0;
		noOfFlyOverPatches = 0;
		buildingsPlacedLeft = true;
		buildingsPlacedRight = true;
		skyDriveLength = 0;
		noOfSkyDrivePatches = 0;
		skyDrivePatchno = 0;
		noOfSkyDrivePillars = 0;
		skyDrivePillarno = 0;
		pillarPosition = 0;
		pillarGap = 0;
		randomPillarPosition = 0;
		if (!fullLevel)
		{
			levelPowerUpCount = Mathf.Clamp(levelPowerupsCount - Core.Singleton<PowerUpManager>.Instance.PowerUpsPlaced, 0, 100);
			levelSkyDriveCount = Mathf.Clamp(levelSkyDriveCountOriginal - Core.Singleton<PowerUpManager>.Instance.SkyDrivesPlaced, 0, 100);
			levelLength = levelDistance - roadMgr.distanceElapsed;
			// The interval is the full level's: the whole level distance over the configured
			// count + 1, whatever is left. A level of 6000 with 2 sky drives gives 2000.
			levelSkyDriveInterval = (levelLength + roadMgr.distanceElapsed) / (float)(levelSkyDriveCountOriginal + 1);
			// Next sky drive, counted from this container's start: with a 2000 interval, 2500
			// elapsed and one placed, 2000 - (2500 - 2000) = 1500, kept within 0 to 90000.
			skyDrivePosition = (int)Mathf.Clamp(levelSkyDriveInterval - (roadMgr.distanceElapsed - levelSkyDriveInterval * (float)Core.Singleton<PowerUpManager>.Instance.SkyDrivesPlaced), 0f, 90000f);
			// Uses the whole level distance over the remaining power-ups plus one: a 6000 level
			// with 3 left gives 1500.
			levelPowerUpInterval = (levelLength + roadMgr.distanceElapsed) / (float)(levelPowerUpCount + 1);
		}
		else
		{
			levelPowerUpCount = levelPowerupsCount;
			levelSkyDriveCount = levelSkyDriveCountOriginal;
			levelLength = levelDistance;
			levelSkyDriveInterval = levelLength / (float)(levelSkyDriveCount + 1);
			skyDrivePosition = (int)levelSkyDriveInterval;
			levelPowerUpInterval = levelLength / (float)(levelPowerUpCount + 1);
			levelPowerUpInterval = levelLength / (float)(levelPowerUpCount + 1);
		}
		// The first power-up may appear once drawMarker passes one interval.
		Vector3 markerPosition = drawMarkerPo.transform.localPosition;
		markerPosition.z = levelPowerUpInterval;
		drawMarkerPo.transform.localPosition = markerPosition;
		if (levelLength <= 0)
		{
			levelComplete = true;
			((ObstacleContainerManager)GameObject.Find("Managers/ObstacleContainerManager").GetComponent(typeof(ObstacleContainerManager))).addNextContainer = true;
			((ObstacleContainerManager)GameObject.Find("Managers/ObstacleContainerManager").GetComponent(typeof(ObstacleContainerManager))).LoadNextLevel(lastGridPos);
		}
		else
		{
			// levelLengthActual is levelLength rounded down to whole obstacle grids of
			// minimumObstacleDistance.
			numberOfObstacleGrids = (int)Mathf.Floor(levelLength / minimumObstacleDistance);
			levelLengthActual = numberOfObstacleGrids * minimumObstacleDistance;
			powerUpPosition = (int)levelPowerUpInterval;
			lastGridPos = 0;
			isPillarPatch = false;
			levelComplete = false;
			generateObstacles = true;
			generateBuildingsL = false;
			generateBuildingsR = false;
			canShowPillarPatch = false;
		}
	}

	public virtual float getLevelLength()
	{
		return levelLength;
	}

	/// <summary>
	/// Random.Range with ints returns 0 to range - 1. The test passes when the roll is at most
	/// probability × range, so 0.3 with range 100 passes on rolls 0 to 30 (31 in 100), and even 0
	/// passes on a roll of 0.
	/// </summary>
	private bool isProbabilityMet(float probability, int range)
	{
		float roll = UnityEngine.Random.Range(0, range);
		return !(roll > probability * (float)range);
	}

	/// <summary>
	/// The coroutine runs up to its first yield inside StartCoroutine, and its re-arm of
	/// generateObstacles comes only after later yields, so clearing the flag here cannot undo it.
	/// When a sky drive is active, its road piece is laid in the same call.
	/// </summary>
	private void instantiateLevelObstacles()
	{
		StartCoroutine(PlaceCombo());
		generateObstacles = false;
		if (instantiateSkyDrive)
		{
			PlaceSkyDrive();
		}
	}

	private void instantiateLevelBuildingsL()
	{
		StartCoroutine(PlaceBuildingComboL());
		generateBuildingsL = false;
	}

	private void instantiateLevelBuildingsR()
	{
		StartCoroutine(PlaceBuildingComboR());
		generateBuildingsR = false;
	}

	private void instantiatePillars()
	{
		StartCoroutine(PlacePillar());
		generatePillars = false;
	}

	/// <summary>
	/// Junction placed 50 ahead of Z across the road at x 0.
	/// </summary>
	private void InstantiateJunction(float Z)
	{
		GameObject junction = obstaclePool.getFreeJunction();
		Z += 50f;
		junction.transform.parent = transform;
		junction.transform.localPosition = new Vector3(0, 0, Z);
		junction.SetActive(true);
	}

	/// <summary>
	/// Places an enemy drone at a grid cell facing -z, 150 ahead of Z unless forceAtZ, and records
	/// its column and z + 60.
	/// </summary>
	private void instantiateEnemyDrone(int row, int col, float Z, bool forceAtZ)
	{
		GameObject enemyDrone = obstaclePool.getFreeEnemyDrone();
		if ((bool)enemyDrone)
		{
			float z = Z;
			if (!forceAtZ)
			{
				z = Z + 150f;
			}
			enemyDrone.transform.parent = transform;
			enemyDrone.transform.forward = new Vector3(0, 0, -1);
			enemyDrone.transform.localPosition = new Vector3(positions[row, col].x, positions[row, col].y, z);
			prevEnemyDroneColumn = col;
			prevEnemyDroneZPosition = z + 60f;
			enemyDrone.SetActive(true);
		}
	}

	/// <summary>
	/// Places a power-up only while the remaining count is above 0 and the obstacle cursor is past
	/// drawMarkerPo. Each success step moves drawMarkerPo one interval on, so at most one power-up
	/// per interval appears. The count drops even when the manager returns nothing or an object
	/// already active.
	/// </summary>
	private void PlacePowerUp(string position, float Z)
	{
		if (levelPowerUpCount > 0)
		{
			GameObject powerUp;
			if (drawMarker.transform.localPosition.z <= drawMarkerPo.transform.localPosition.z)
			{
				return;
			}
			levelPowerUpCount--;
			float newZ = drawMarkerPo.transform.localPosition.z + (float)powerUpPosition;
			Vector3 markerPosition = drawMarkerPo.transform.localPosition;
			markerPosition.z = newZ;
			drawMarkerPo.transform.localPosition = markerPosition;
			powerUp = Core.Singleton<PowerUpManager>.Instance.GetPowerUp();
			if ((bool)powerUp && !powerUp.activeInHierarchy)
			{
				float x = GetPositionFromString(position);
				float y = 6;
				powerUp.transform.parent = transform;
				powerUp.transform.localPosition = new Vector3(x, y, Z);
				powerUp.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Bridges coins between obstacles from prevArkCellCol to nextArkCellCol. CoinFactor coins are
	/// centred half a minimum obstacle distance before Z, with the leftover space shared as gaps.
	/// For example, a distance of 120, a factor of 5 and a spacing of 10 give a gap of (120 - 50) /
	/// 5 = 14 and coins at Z-88, Z-74, Z-60, Z-46 and Z-32.
	/// </summary>
	private void intantiateIntermediateArkCells(int nextArkCellCol, float Z)
	{
		int col = prevArkCellCol;
		int colChange = nextArkCellCol - prevArkCellCol;
		float coinGap = (obstaclePool.MiniumObstacleDis - (float)Core.Singleton<LevelManager>.Instance.CoinFactor * Core.Singleton<LevelManager>.Instance.CoinSpacing) / (float)Core.Singleton<LevelManager>.Instance.CoinFactor;
		float midZ = Z - obstaclePool.MiniumObstacleDis / 2;
		float firstCoinZ = midZ - ((Core.Singleton<LevelManager>.Instance.CoinFactor - 1) * coinGap / 2);
		float coinX = -1f;
		float coinZ = -1f;
		bool placeCoin = false;
		float coinY = 5f;
		for (int h = 0; h < Core.Singleton<LevelManager>.Instance.CoinFactor; h++)
		{
			placeCoin = true;
			coinX = positions[1, col].x;
			coinZ = firstCoinZ + (float)h * coinGap;
			// A one-lane change switches column partway through, at coin index floor(CoinFactor/2)
			// - 1, placing that coin midway between the two lanes.
			if (Mathf.Abs(colChange) == 1)
			{
				if ((float)h == Mathf.Floor(Core.Singleton<LevelManager>.Instance.CoinFactor / 2) - 1f)
				{
					col = nextArkCellCol;
					coinX = (positions[1, col].x + positions[1, prevArkCellCol].x) / 2f;
				}
				if (Core.Singleton<LevelManager>.Instance.CoinFactor / 2 == 0)
				{
					instantiateArkCell(coinX, coinY, coinZ - coinGap / 2f, UnityEngine.Random.Range(0, 10) * 40);
					coinX = positions[1, col].x;
				}
			}
			else
			{
				// A two-lane change puts the first coin midway toward the centre lane and the last
				// midway toward the target; these coins are dropped once the level is complete.
				if (Mathf.Abs(colChange) == 2)
				{
					if (h == 0)
					{
						col += colChange / Mathf.Abs(colChange);
						coinX = (positions[1, col].x + positions[1, prevArkCellCol].x) / 2f;
					}
					else
					{
						if (h == Core.Singleton<LevelManager>.Instance.CoinFactor - 1)
						{
							coinX = (positions[1, col].x + positions[1, nextArkCellCol].x) / 2f;
							col += colChange / Mathf.Abs(colChange);
						}
					}
					placeCoin = !levelComplete;
				}
			}
			// Coins are never placed in prevRampColumn; with -1 every lane gets coins.
			if (placeCoin && col != prevRampColumn)
			{
				instantiateArkCell(coinX, coinY, coinZ, UnityEngine.Random.Range(0, 10) * 40);
			}
		}
	}

	/// <summary>
	/// Lays CoinFactor coins in one lane, centred on Z and spaced CoinSpacing apart, each turned i
	/// × 15 degrees; coins at z 0 or below are skipped. Bridging coins from the previous line come
	/// first, by probability and only for Z above 0. The lane is recorded even if this line then
	/// fails its own probability roll.
	/// </summary>
	private void instantiateArkCells(float Z, int row, int col, float height, bool curve, int length)
	{
		if (Z > 0f)
		{
			if (prevArkCellCol < 0)
			{
				prevArkCellCol = 0;
			}
			if (prevArkCellCol >= 0 && isProbabilityMet(roadMgr.arkCellProbabilityBetweenObstacles, 100))
			{
				intantiateIntermediateArkCells(col, Z);
			}
		}
		prevArkCellCol = col;
		if (!isProbabilityMet(roadMgr.arkCellProbabilityObstacles, 100))
		{
			return;
		}
		float firstCoinZ = Z - (float)(Core.Singleton<LevelManager>.Instance.CoinFactor - 1) * Core.Singleton<LevelManager>.Instance.CoinSpacing / 2f;
		float coinX = positions[row, col].x;
		float coinY = 0f;
		float coinZ = 0f;
		float curveFactor = 0f;
		float peakZ = Z;
		float peakY = 10f + positions[row, col].y;
		float randomAngle = 0f;
		// The arc is a downward parabola through height 10 at the first coin and 10 plus the row's
		// height at Z; row 1 peaks at 17. With Z 300, a factor of 5 and a spacing of 10, the first
		// coin is at 280, the factor is -7/400, and a coin at 290 sits at 15.25.
		if (curve && curveFactor == 0f)
		{
			curveFactor = (10f - peakY) / Mathf.Pow(firstCoinZ - peakZ, 2f);
		}
		for (int i = 0; i < Core.Singleton<LevelManager>.Instance.CoinFactor; i++)
		{
			coinZ = firstCoinZ + (float)i * Core.Singleton<LevelManager>.Instance.CoinSpacing;
			if (!(coinZ <= 0f))
			{
				if (curve)
				{
					coinY = curveFactor * Mathf.Pow(coinZ - peakZ, 2f) + peakY;
				}
				else
				{
					// Without a curve every coin sits at the given height; the callers here pass
					// 5.
					coinY = height;
				}
				randomAngle = UnityEngine.Random.Range(0, 10) * 40;
				instantiateArkCell(coinX, coinY, coinZ, (float)i * 15f);
			}
		}
	}

	/// <summary>
	/// Takes a pooled coin, parents it, sets its local position and y rotation, and activates it;
	/// nothing happens if the pool has none.
	/// </summary>
	private void instantiateArkCell(float x, float y, float z, float angle)
	{
		GameObject arkCell = obstaclePool.getFreeArkCell();
		if ((bool)arkCell)
		{
			arkCell.transform.parent = transform;
			arkCell.transform.localPosition = new Vector3(x, y, z);
			Vector3 localEulerAngles = arkCell.transform.localEulerAngles;
			localEulerAngles.y = angle;
			arkCell.transform.localEulerAngles = localEulerAngles;
			arkCell.SetActive(true);
		}
	}

	/// <summary>
	/// Parses a config string whose entries are separated by '/' and fields by ':'. The second
	/// field of the first entry is the combo length, and each later entry is code:lane:distance.
	/// The entries are then sorted by distance, which PlaceCombo's marker moves and neighbour
	/// checks rely on. An empty config gives a null array here, and indexing it throws.
	/// </summary>
	private bool GetCombo(string config)
	{
		int i = 0;
		string[] stringArray = getStringArray(config);
		string[] splitValue = getSplitValue(stringArray[0]);
		ObstacleContainer.Combo.length = float.Parse(splitValue[1]);
		ObstacleContainer.Combo.numberOfObstacles = stringArray.Length - 1;
		ObstacleContainer.Combo.obstacles = new List<Obstacle>();
		for (i = 0; i < ObstacleContainer.Combo.numberOfObstacles; i++)
		{
			splitValue = getSplitValue(stringArray[i + 1]);
			ObstacleContainer.Combo.obstacles.Add(new Obstacle());
			ObstacleContainer.Combo.obstacles[i].name = splitValue[0];
			splitValue = getSplitValue(stringArray[i + 1]);
			ObstacleContainer.Combo.obstacles[i].position = splitValue[1];
			splitValue = getSplitValue(stringArray[i + 1]);
			ObstacleContainer.Combo.obstacles[i].distance = float.Parse(splitValue[2]);
		}
		// List.Sort is not stable, so entries with equal distances may change order.
		ObstacleContainer.Combo.obstacles.Sort(compare);
		return true;
	}

	/// <summary>
	/// Orders obstacles by ascending distance.
	/// </summary>
	private int compare(Obstacle a, Obstacle b)
	{
		return a.distance.CompareTo(b.distance);
	}

	/// <summary>
	/// Splits on '/'; "/"[0] is that character. An empty string returns null rather than an array.
	/// </summary>
	public virtual string[] getStringArray(string name)
	{
		if (!name.Equals(string.Empty))
		{
			string[] array = null;
			array = name.Split("/"[0]);
			return array;
		}
		return null;
	}

	/// <summary>
	/// Splits on ':' the same way; an empty string returns null.
	/// </summary>
	public virtual string[] getSplitValue(string name)
	{
		if (!name.Equals(string.Empty))
		{
			string[] array = null;
			array = name.Split(":"[0]);
			return array;
		}
		return null;
	}
}
