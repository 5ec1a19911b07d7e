/*
 * Keeps reusable, inactive copies of prefab templates so that game objects can be reused instead
 * of created on each request. Start launches one coroutine per template, and each fills its own
 * list with a fixed number of inactive copies parented under a shared folder object. Some of those
 * runs first switch the template on for one frame, so their lists stay empty until the next frame.
 * Callers either take a list directly from a getPool method or ask a getFree method, which returns
 * the first inactive copy and instantiates and appends a new one when none is free. A copy counts
 * as free purely by being inactive, so a caller holds a copy from the moment it activates it until
 * it deactivates it again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;
using Random = UnityEngine.Random;

[Serializable]
public class obstacleManager : MonoBehaviour
{
	private int randomPoolObstacle;

	/// <summary>
	/// Name that IsobstacleFree compares against; only an inactive object whose name matches this
	/// string counts as free there.
	/// </summary>
	private string randomObstacleName;

	private int count;

	private bool obstaclefree;

	private int level;

	public bool restart;

	/// <summary>
	/// Seconds accumulated since the component was last enabled: OnEnable sets it to zero and
	/// Update adds each frame's delta.
	/// </summary>
	private float time;

	private int maxNumObs;

	private int minNumObs;

	private float ran;

	public int noOfObstacles;

	public float MiniumObstacleDis;

	public GameObject black;

	/// <summary>
	/// Each list below holds the copies of one template field further down. createObjectPool fills
	/// it at start and getFreeObjectFromPool may grow it later, so its size is the start count plus
	/// any extra copies made on demand.
	/// </summary>
	private readonly List<GameObject> enemyDronePool = new List<GameObject>();

	private readonly List<GameObject> doubleDeckerBusPool = new List<GameObject>();

	private readonly List<GameObject> junctionsPool = new List<GameObject>();

	private readonly List<GameObject> busHorizontalPool = new List<GameObject>();

	private readonly List<GameObject> carHorizontalPool = new List<GameObject>();

	private readonly List<GameObject> lorryHorizontalPool = new List<GameObject>();

	/// <summary>
	/// Filled from the lorry template, while lorryVerticalPool_01 below is filled from lorry_01.
	/// </summary>
	private readonly List<GameObject> lorryVerticalPool = new List<GameObject>();

	private readonly List<GameObject> lorryVerticalPool_01 = new List<GameObject>();

	private readonly List<GameObject> arkCellPool = new List<GameObject>();

	private readonly List<GameObject> heartPool = new List<GameObject>();

	private readonly List<GameObject> obstacleContainerPool = new List<GameObject>();

	private readonly List<GameObject> policeOfficerPool = new List<GameObject>();

	private readonly List<GameObject> policeStationPool = new List<GameObject>();

	private readonly List<GameObject> potHolePool = new List<GameObject>();

	private readonly List<GameObject> hospitalPool = new List<GameObject>();

	private readonly List<GameObject> carPool = new List<GameObject>();

	private readonly List<GameObject> indicaPool = new List<GameObject>();

	private readonly List<GameObject> suvPool = new List<GameObject>();

	private readonly List<GameObject> autoPool = new List<GameObject>();

	private readonly List<GameObject> building_01Pool = new List<GameObject>();

	private readonly List<GameObject> shoppingMallPool = new List<GameObject>();

	private readonly List<GameObject> fuelStationPool = new List<GameObject>();

	private readonly List<GameObject> parkPool = new List<GameObject>();

	private readonly List<GameObject> residentialBuildingPool = new List<GameObject>();

	private readonly List<GameObject> shopPool = new List<GameObject>();

	private readonly List<GameObject> stall_01Pool = new List<GameObject>();

	/// <summary>
	/// Unlike the other pools this list is public, so Unity serializes it and any entries set in
	/// the Inspector sit ahead of the generated copies that Start appends.
	/// </summary>
	public List<GameObject> tree1Pool = new List<GameObject>();

	private readonly List<GameObject> tree2Pool = new List<GameObject>();

	private readonly List<GameObject> tree3Pool = new List<GameObject>();

	private readonly List<GameObject> tree4Pool = new List<GameObject>();

	private readonly List<GameObject> tree5Pool = new List<GameObject>();

	private readonly List<GameObject> tree6Pool = new List<GameObject>();

	private readonly List<GameObject> lampPostPool = new List<GameObject>();

	private readonly List<GameObject> transformerPool = new List<GameObject>();

	private readonly List<GameObject> rampPool = new List<GameObject>();

	private readonly List<GameObject> barricadePool = new List<GameObject>();

	private readonly List<GameObject> cowPool = new List<GameObject>();

	private readonly List<GameObject> dogPool = new List<GameObject>();

	private readonly List<GameObject> skyDriveRoadPatchPool = new List<GameObject>();

	private readonly List<GameObject> skyDrivePillarPool = new List<GameObject>();

	private readonly List<GameObject> skyDriveCurvedRoadPatchPool = new List<GameObject>();

	private readonly List<GameObject> skyDriveCurvedRoadPatchEndPool = new List<GameObject>();

	/// <summary>
	/// Parent of every copy made here; each copy also receives it through setContainer. It must
	/// exist before any pool coroutine runs, because both createObjectPool and
	/// getFreeObjectFromPool dereference it.
	/// </summary>
	private GameObject poolObjectsHierarchyFolder;

	/// <summary>
	/// Prefab templates assigned in the Inspector. Each is cloned into its matching pool, and a
	/// template left unassigned makes its pool coroutine end without adding anything.
	/// </summary>
	public GameObject enemyDrone;

	public GameObject doubleDeckerBus;

	public GameObject arkCell;

	public GameObject heart;

	public GameObject lampPost;

	public GameObject transformer;

	public GameObject obstacleContainer;

	public GameObject policeOfficer;

	public GameObject policeStation;

	public GameObject potHole;

	public GameObject car;

	public GameObject indica;

	public GameObject suv;

	public GameObject auto;

	public GameObject lorry;

	public GameObject lorry_01;

	public GameObject hospital;

	public GameObject junction;

	public GameObject busHorizontal;

	public GameObject carHorizontal;

	public GameObject lorryHorizontal;

	public GameObject building_01;

	public GameObject shoppingMall;

	public GameObject fuelStation;

	public GameObject park;

	public GameObject residentialBuilding;

	public GameObject shop;

	public GameObject stall_01;

	public GameObject tree1;

	public GameObject tree2;

	public GameObject tree3;

	public GameObject tree4;

	public GameObject tree5;

	public GameObject tree6;

	public GameObject ramp;

	public GameObject barricade;

	public GameObject cow;

	public GameObject dog;

	public GameObject skyDriveRoadPatch;

	public GameObject skyDriveCurvedRoadPatch;

	public GameObject skyDriveCurvedRoadPatchEnd;

	public GameObject skyDrivePillar;

	/// <summary>
	/// Creates the folder first because every pool coroutine parents its copies under it. Each call
	/// passes a template, its target list and a start count. A trailing false skips the one-frame
	/// activation of the template, so those pools are filled inside the StartCoroutine call itself,
	/// while the others are filled one frame later. Example: arkCell gets 30 copies, named after
	/// the template with suffixes _0 to _29, on the following frame.
	/// </summary>
	public virtual void Start()
	{
		poolObjectsHierarchyFolder = new GameObject();
		poolObjectsHierarchyFolder.name = "Instantiated Objects Pool";
		StartCoroutine(createObjectPool(enemyDrone, enemyDronePool, 3));
		StartCoroutine(createObjectPool(doubleDeckerBus, doubleDeckerBusPool, 3));
		StartCoroutine(createObjectPool(arkCell, arkCellPool, 30));
		StartCoroutine(createObjectPool(heart, heartPool, 3));
		StartCoroutine(createObjectPool(obstacleContainer, obstacleContainerPool, 3, false));
		StartCoroutine(createObjectPool(policeOfficer, policeOfficerPool, 3));
		StartCoroutine(createObjectPool(policeStation, policeStationPool, 2, false));
		StartCoroutine(createObjectPool(potHole, potHolePool, 3));
		StartCoroutine(createObjectPool(hospital, hospitalPool, 1, false));
		StartCoroutine(createObjectPool(car, carPool, 3));
		StartCoroutine(createObjectPool(indica, indicaPool, 3));
		StartCoroutine(createObjectPool(suv, suvPool, 2));
		StartCoroutine(createObjectPool(auto, autoPool, 2));
		StartCoroutine(createObjectPool(junction, junctionsPool, 1, false));
		StartCoroutine(createObjectPool(busHorizontal, busHorizontalPool, 1, false));
		StartCoroutine(createObjectPool(carHorizontal, carHorizontalPool, 1, false));
		StartCoroutine(createObjectPool(lorryHorizontal, lorryHorizontalPool, 1, false));
		StartCoroutine(createObjectPool(lorry, lorryVerticalPool, 1, false));
		StartCoroutine(createObjectPool(lorry_01, lorryVerticalPool_01, 1, false));
		StartCoroutine(createObjectPool(building_01, building_01Pool, 2, false));
		StartCoroutine(createObjectPool(shoppingMall, shoppingMallPool, 1, false));
		StartCoroutine(createObjectPool(fuelStation, fuelStationPool, 1, false));
		StartCoroutine(createObjectPool(park, parkPool, 1, false));
		StartCoroutine(createObjectPool(residentialBuilding, residentialBuildingPool, 1, false));
		StartCoroutine(createObjectPool(shop, shopPool, 2, false));
		StartCoroutine(createObjectPool(stall_01, stall_01Pool, 2, false));
		StartCoroutine(createObjectPool(tree1, tree1Pool, 5, false));
		StartCoroutine(createObjectPool(tree2, tree2Pool, 5, false));
		StartCoroutine(createObjectPool(tree3, tree3Pool, 5, false));
		StartCoroutine(createObjectPool(tree4, tree4Pool, 5, false));
		StartCoroutine(createObjectPool(tree5, tree5Pool, 5, false));
		StartCoroutine(createObjectPool(tree6, tree6Pool, 5, false));
		StartCoroutine(createObjectPool(ramp, rampPool, 1, false));
		StartCoroutine(createObjectPool(barricade, barricadePool, 1));
		StartCoroutine(createObjectPool(cow, cowPool, 1));
		StartCoroutine(createObjectPool(dog, dogPool, 1));
		StartCoroutine(createObjectPool(skyDriveRoadPatch, skyDriveRoadPatchPool, 5));
		StartCoroutine(createObjectPool(skyDrivePillar, skyDrivePillarPool, 5));
		StartCoroutine(createObjectPool(skyDriveCurvedRoadPatch, skyDriveCurvedRoadPatchPool, 1));
		StartCoroutine(createObjectPool(skyDriveCurvedRoadPatchEnd, skyDriveCurvedRoadPatchEndPool, 1));
		StartCoroutine(createObjectPool(lampPost, lampPostPool, 3, false));
		StartCoroutine(createObjectPool(transformer, transformerPool, 1));
	}

	/// <summary>
	/// Resets the elapsed time whenever the component is enabled again, so time measures only the
	/// current enabled stretch.
	/// </summary>
	public virtual void OnEnable()
	{
		time = 0f;
	}

	public virtual void Update()
	{
		time += Time.deltaTime;
		randomPoolObstacle = Random.Range(0, 1);
	}

	/// <summary>
	/// Predicate handed to List.Find. Because copies sit under the folder, a copy also reads as not
	/// free-to-use-as-active if the folder itself is deactivated, in which case every copy would
	/// count as free.
	/// </summary>
	public virtual bool isObjectFree(GameObject @object)
	{
		return !@object.activeInHierarchy;
	}

	/// <summary>
	/// A stricter test than isObjectFree. The object must be inactive and also named exactly
	/// randomObstacleName, and an active object returns false without the name ever being compared.
	/// </summary>
	public virtual bool IsobstacleFree(GameObject road)
	{
		bool isFree = !road.activeInHierarchy;
		if (isFree)
		{
			isFree = road.name == randomObstacleName;
		}
		return isFree;
	}

	/// <summary>
	/// Coroutine that fills pool with poolSize inactive copies of template. A null or destroyed
	/// template fails the Unity bool test and the coroutine ends at once. The template, and
	/// therefore every copy, must carry a BaseObstacle component, or GetComponent returns null and
	/// the calls on it throw.
	/// </summary>
	private IEnumerator createObjectPool(GameObject template, List<GameObject> pool, int poolSize, bool setActive = true)
	{
		if ((bool)template)
		{
			// The BaseObstacle template flag is raised only while the template itself is being
			// switched on and off, and it is cleared again before any copy is instantiated.
			template.GetComponent<BaseObstacle>().template = true;
			// With setActive true the template is enabled for exactly one frame and then disabled,
			// and the copies are created only after that yield. With setActive false nothing
			// yields, so the whole pool exists as soon as StartCoroutine returns.
			if (setActive)
			{
				template.SetActive(true);
				yield return null;
				template.SetActive(false);
			}
			template.GetComponent<BaseObstacle>().template = false;
			if (RuntimeServices.EqualityOperator(pool, null))
			{
				pool = new List<GameObject>();
			}
			// Copies are named with their loop index, so a pool of 3 gets suffixes _0, _1 and _2.
			// Each copy is deactivated before being parented and handed the folder, so it starts
			// out free.
			for (int i = 0; i < poolSize; i++)
			{
				GameObject copy = Instantiate(template);
				copy.name = template.name + "_" + i;
				copy.SetActive(false);
				copy.transform.parent = poolObjectsHierarchyFolder.transform;
				copy.GetComponent<BaseObstacle>().setContainer(poolObjectsHierarchyFolder);
				pool.Add(copy);
			}
		}
	}

	/// <summary>
	/// Searches in list order and returns the first inactive copy. When all copies are active, or
	/// the list is still empty because its coroutine has not yet run, it instantiates one more
	/// copy, names it with the current count (a full pool of 3 gives _3), and appends it. The
	/// object comes back inactive, so the caller must activate it; otherwise the next call returns
	/// the same object again.
	/// </summary>
	private GameObject getFreeObjectFromPool(GameObject template, List<GameObject> pool)
	{
		GameObject copy = pool.Find(isObjectFree);

		// The Unity bool conversion is false when Find found no inactive copy and returned null.
		if (!(bool)copy)
		{
			copy = Instantiate(template);
			copy.name = template.name + "_" + pool.Count;
			copy.SetActive(false);
			copy.transform.parent = poolObjectsHierarchyFolder.transform;
			copy.GetComponent<BaseObstacle>().setContainer(poolObjectsHierarchyFolder);
			pool.Add(copy);
		}
		return copy;
	}

	/// <summary>
	/// The getPool methods return the live list itself, not a copy. Adding, removing or reordering
	/// entries through it changes what getFreeObjectFromPool searches and appends to.
	/// </summary>
	public virtual List<GameObject> getEnemyDronePool()
	{
		return enemyDronePool;
	}

	public virtual List<GameObject> getDoubleDeckerBusPool()
	{
		return doubleDeckerBusPool;
	}

	public virtual List<GameObject> getArkCellPool()
	{
		return arkCellPool;
	}

	public virtual List<GameObject> getHeartPool()
	{
		return heartPool;
	}

	public virtual List<GameObject> getObstacleContainerPool()
	{
		return obstacleContainerPool;
	}

	public virtual List<GameObject> getPoliceOfficerPool()
	{
		return policeOfficerPool;
	}

	public virtual List<GameObject> getPoliceStationPool()
	{
		return policeStationPool;
	}

	public virtual List<GameObject> getPotHolePool()
	{
		return potHolePool;
	}

	public virtual List<GameObject> getHospitalPool()
	{
		return hospitalPool;
	}

	public virtual List<GameObject> getCarPool()
	{
		return carPool;
	}

	public virtual List<GameObject> getIndicaPool()
	{
		return indicaPool;
	}

	public virtual List<GameObject> getSuvPool()
	{
		return suvPool;
	}

	public virtual List<GameObject> getAutoPool()
	{
		return autoPool;
	}

	/// <summary>
	/// Returns the list filled from busHorizontal, which starts with a single copy.
	/// </summary>
	public virtual List<GameObject> getBusHorizontalPool()
	{
		return busHorizontalPool;
	}

	public virtual List<GameObject> getCarHorizontalPool()
	{
		return carHorizontalPool;
	}

	public virtual List<GameObject> getbuilding_01Pool()
	{
		return building_01Pool;
	}

	public virtual List<GameObject> getShoppingMallPool()
	{
		return shoppingMallPool;
	}

	public virtual List<GameObject> getFuelStationPool()
	{
		return fuelStationPool;
	}

	public virtual List<GameObject> getParkPool()
	{
		return parkPool;
	}

	public virtual List<GameObject> getResidentialBuildingPool()
	{
		return residentialBuildingPool;
	}

	public virtual List<GameObject> getShopPool()
	{
		return shopPool;
	}

	public virtual List<GameObject> getStall_01Pool()
	{
		return stall_01Pool;
	}

	/// <summary>
	/// Returns the public list, which includes any Inspector entries as well as the generated
	/// copies.
	/// </summary>
	public virtual List<GameObject> getTree1Pool()
	{
		return tree1Pool;
	}

	public virtual List<GameObject> getTree2Pool()
	{
		return tree2Pool;
	}

	public virtual List<GameObject> getTree3Pool()
	{
		return tree3Pool;
	}

	public virtual List<GameObject> getTree4Pool()
	{
		return tree4Pool;
	}

	public virtual List<GameObject> getTree5Pool()
	{
		return tree5Pool;
	}

	public virtual List<GameObject> getTree6Pool()
	{
		return tree6Pool;
	}

	public virtual List<GameObject> getRampPool()
	{
		return rampPool;
	}

	public virtual List<GameObject> getBarricadePool()
	{
		return barricadePool;
	}

	public virtual List<GameObject> getCowPool()
	{
		return cowPool;
	}

	public virtual List<GameObject> getDogPool()
	{
		return dogPool;
	}

	public virtual List<GameObject> getSkyDriveRoadPatchPool()
	{
		return skyDriveRoadPatchPool;
	}

	public virtual List<GameObject> getSkyDrivePillarPool()
	{
		return skyDrivePillarPool;
	}

	public virtual List<GameObject> getSkyDriveCurvedRoadPatchPool()
	{
		return skyDriveCurvedRoadPatchPool;
	}

	public virtual List<GameObject> getSkyDriveCurvedRoadPatchEndPool()
	{
		return skyDriveCurvedRoadPatchEndPool;
	}

	public virtual List<GameObject> getlampPostPool()
	{
		return lampPostPool;
	}

	public virtual List<GameObject> getTransformerPool()
	{
		return transformerPool;
	}

	public virtual List<GameObject> getLorryHorizontalPool()
	{
		return lorryHorizontalPool;
	}

	/// <summary>
	/// Returns the list filled from the lorry template; the next method returns the one filled from
	/// lorry_01.
	/// </summary>
	public virtual List<GameObject> getLorryVerticalPool()
	{
		return lorryVerticalPool;
	}

	public virtual List<GameObject> getLorryVerticalPool_01()
	{
		return lorryVerticalPool_01;
	}

	/// <summary>
	/// Each getFree method passes one template and its matching list to getFreeObjectFromPool, so a
	/// request never comes back empty. A pool grows by one copy for each request made while all of
	/// its copies are active.
	/// </summary>
	public virtual GameObject getFreeEnemyDrone()
	{
		return getFreeObjectFromPool(enemyDrone, enemyDronePool);
	}

	public virtual GameObject getFreedoubleDeckerBus()
	{
		return getFreeObjectFromPool(doubleDeckerBus, doubleDeckerBusPool);
	}

	/// <summary>
	/// The arkCell pool starts with 30 copies, so it grows only after more than 30 are active at
	/// once.
	/// </summary>
	public virtual GameObject getFreeArkCell()
	{
		return getFreeObjectFromPool(arkCell, arkCellPool);
	}

	public virtual GameObject getFreeHeart()
	{
		return getFreeObjectFromPool(heart, heartPool);
	}

	public virtual GameObject getFreeObstacleContainer()
	{
		return getFreeObjectFromPool(obstacleContainer, obstacleContainerPool);
	}

	public virtual GameObject getFreePoliceOfficer()
	{
		return getFreeObjectFromPool(policeOfficer, policeOfficerPool);
	}

	public virtual GameObject getFreePoliceStation()
	{
		return getFreeObjectFromPool(policeStation, policeStationPool);
	}

	public virtual GameObject getFreePotHole()
	{
		return getFreeObjectFromPool(potHole, potHolePool);
	}

	public virtual GameObject getFreeHospital()
	{
		return getFreeObjectFromPool(hospital, hospitalPool);
	}

	public virtual GameObject getFreeCar()
	{
		return getFreeObjectFromPool(car, carPool);
	}

	public virtual GameObject getFreeIndica()
	{
		return getFreeObjectFromPool(indica, indicaPool);
	}

	public virtual GameObject getFreeSuv()
	{
		return getFreeObjectFromPool(suv, suvPool);
	}

	public virtual GameObject getFreeAuto()
	{
		return getFreeObjectFromPool(auto, autoPool);
	}

	/// <summary>
	/// Draws from junctionsPool, which starts with one copy, so a second junction active at the
	/// same time causes a new copy to be instantiated.
	/// </summary>
	public virtual GameObject getFreeJunction()
	{
		return getFreeObjectFromPool(junction, junctionsPool);
	}

	public virtual GameObject getFreeBusHorizontal()
	{
		return getFreeObjectFromPool(busHorizontal, busHorizontalPool);
	}

	public virtual GameObject getFreeCarHorizontal()
	{
		return getFreeObjectFromPool(carHorizontal, carHorizontalPool);
	}

	public virtual GameObject getFreebuilding_01()
	{
		return getFreeObjectFromPool(building_01, building_01Pool);
	}

	public virtual GameObject getFreeShoppingMall()
	{
		return getFreeObjectFromPool(shoppingMall, shoppingMallPool);
	}

	public virtual GameObject getFreeFuelStation()
	{
		return getFreeObjectFromPool(fuelStation, fuelStationPool);
	}

	public virtual GameObject getFreePark()
	{
		return getFreeObjectFromPool(park, parkPool);
	}

	public virtual GameObject getFreeResidentialBuilding()
	{
		return getFreeObjectFromPool(residentialBuilding, residentialBuildingPool);
	}

	public virtual GameObject getFreeShop()
	{
		return getFreeObjectFromPool(shop, shopPool);
	}

	public virtual GameObject getFreeStall_01()
	{
		return getFreeObjectFromPool(stall_01, stall_01Pool);
	}

	/// <summary>
	/// Find checks any Inspector entries in tree1Pool before the generated copies, so an inactive
	/// Inspector entry is handed out first.
	/// </summary>
	public virtual GameObject getFreeTree1()
	{
		return getFreeObjectFromPool(tree1, tree1Pool);
	}

	public virtual GameObject getFreeTree2()
	{
		return getFreeObjectFromPool(tree2, tree2Pool);
	}

	public virtual GameObject getFreeTree3()
	{
		return getFreeObjectFromPool(tree3, tree3Pool);
	}

	public virtual GameObject getFreeTree4()
	{
		return getFreeObjectFromPool(tree4, tree4Pool);
	}

	public virtual GameObject getFreeTree5()
	{
		return getFreeObjectFromPool(tree5, tree5Pool);
	}

	public virtual GameObject getFreeTree6()
	{
		return getFreeObjectFromPool(tree6, tree6Pool);
	}

	public virtual GameObject getFreeRamp()
	{
		return getFreeObjectFromPool(ramp, rampPool);
	}

	public virtual GameObject getFreeBarricade()
	{
		return getFreeObjectFromPool(barricade, barricadePool);
	}

	public virtual GameObject getFreeCow()
	{
		return getFreeObjectFromPool(cow, cowPool);
	}

	public virtual GameObject getFreeDog()
	{
		return getFreeObjectFromPool(dog, dogPool);
	}

	/// <summary>
	/// The sky drive road patch and pillar pools each start with five copies created one frame
	/// after Start.
	/// </summary>
	public virtual GameObject getFreeSkyDriveRoadPatch()
	{
		return getFreeObjectFromPool(skyDriveRoadPatch, skyDriveRoadPatchPool);
	}

	public virtual GameObject getFreeSkyDrivePillar()
	{
		return getFreeObjectFromPool(skyDrivePillar, skyDrivePillarPool);
	}

	public virtual GameObject getFreeSkyDriveCurvedRoadPatch()
	{
		return getFreeObjectFromPool(skyDriveCurvedRoadPatch, skyDriveCurvedRoadPatchPool);
	}

	public virtual GameObject getFreeSkyDriveCurvedRoadPatchEnd()
	{
		return getFreeObjectFromPool(skyDriveCurvedRoadPatchEnd, skyDriveCurvedRoadPatchEndPool);
	}

	public virtual GameObject getFreelampPost()
	{
		return getFreeObjectFromPool(lampPost, lampPostPool);
	}

	/// <summary>
	/// The transformer pool starts with a single copy that is activated for one frame with its
	/// template before copying.
	/// </summary>
	public virtual GameObject getFreeTransformer()
	{
		return getFreeObjectFromPool(transformer, transformerPool);
	}

	public virtual GameObject getFreeLorryHorizontal()
	{
		return getFreeObjectFromPool(lorryHorizontal, lorryHorizontalPool);
	}


	/// <summary>
	/// Pairs the lorry template with lorryVerticalPool; the following method pairs lorry_01 with
	/// lorryVerticalPool_01 in the same way.
	/// </summary>
	public virtual GameObject getFreeLorryVertical()
	{
		return getFreeObjectFromPool(lorry, lorryVerticalPool);
	}

	public virtual GameObject getFreeLorryVertical_01()
	{
		return getFreeObjectFromPool(lorry_01, lorryVerticalPool_01);
	}
}
