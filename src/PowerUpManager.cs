using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the power-ups (reached by key through the indexer), ticks the active ones with game time,
/// and hands out the pickups that obstacle containers place on the road.
/// </summary>
public class PowerUpManager : Core.Singleton<PowerUpManager>
{
	/// <summary>
	/// Inactive pickup templates (magnet, 2x, mystery box, ...), set like inspector fields. Each
	/// gets its own pool; hearts come from obstacleManager's heart pool.
	/// </summary>
	public GameObject[] pickups;

	private readonly Dictionary<GameObject, List<GameObject>> pickupPools = new Dictionary<GameObject, List<GameObject>>();

	// Durations in seconds per upgrade level. The sky-drive ones give the lengths that
	// ObstacleContainer has building rows for (840 to 1800).
	private readonly Core.PowerUp[] powerUps = new Core.PowerUp[]
	{
		new Core.PowerUp("Magnet", new float[] { 10, 12, 14, 16, 18, 20, 22 }),
		new Core.PowerUp("Shield", new float[] { 10, 12, 14, 16, 18, 20, 22 }),
		new Core.PowerUp("SkyDrive", new float[] { 4, 5, 6, 7, 8, 9, 10 }),
		new Core.PowerUp("HeadStart", new float[] { 5 }),
		new Core.PowerUp("Shoot", new float[] { 10 }),
		new Core.PowerUp("TwoXMultiplier", new float[] { 10 }),
		new PowerUpMagicFreeze("MagicTimeFreeze", new float[] { 10 })
	};

	public int Magnet { get { return 0; } }

	public int Shield { get { return 1; } }

	public int SkyDrive { get { return 2; } }

	public int HeadStart { get { return 3; } }

	public int Shoot { get { return 4; } }

	public int TwoXMultiplier { get { return 5; } }

	public int MagicTimeFreeze { get { return 6; } }

	public Core.PowerUp this[int key]
	{
		get { return powerUps[key]; }
	}

	/// <summary>
	/// Pickups handed out since the current level started.
	/// </summary>
	public int PowerUpsPlaced { get; private set; }

	/// <summary>
	/// Sky drives laid since the current level started (counted by ObstacleContainer).
	/// </summary>
	public int SkyDrivesPlaced { get; set; }

	public virtual void Awake()
	{
		LevelManager.Instance.OnLevelStart += OnLevelStart;
	}

	public virtual void Update()
	{
		foreach (Core.PowerUp powerUp in powerUps)
			powerUp.Tick(Time.deltaTime);
	}

	private void OnLevelStart()
	{
		PowerUpsPlaced = 0;
		SkyDrivesPlaced = 0;
	}

	/// <summary>
	/// A free pickup, chosen at random with equal chances among the templates and a heart. The
	/// caller places and activates it. An empty template slot gives null.
	/// </summary>
	public virtual GameObject GetPowerUp()
	{
		int count = pickups == null ? 0 : pickups.Length;
		int pick = Random.Range(0, count + 1);
		GameObject pickup = null;
		if (pick < count)
		{
			if ((bool)pickups[pick])
				pickup = getFreePickup(pickups[pick]);
		}
		else
		{
			obstacleManager obstaclePool = getObstaclePool();
			if ((bool)obstaclePool)
				pickup = obstaclePool.getFreeHeart();
		}
		if ((bool)pickup)
			PowerUpsPlaced++;
		return pickup;
	}

	public virtual void DeactivateAll()
	{
		foreach (Core.PowerUp powerUp in powerUps)
			powerUp.Deactivate();
	}

	/// <summary>
	/// Returns every pickup, in use or not, to its pool.
	/// </summary>
	public virtual void DeactivateAllPowerUpsInAllPools()
	{
		foreach (List<GameObject> pool in pickupPools.Values)
			freePool(pool);
		obstacleManager obstaclePool = getObstaclePool();
		if ((bool)obstaclePool)
			freePool(obstaclePool.getHeartPool());
	}

	private GameObject getFreePickup(GameObject template)
	{
		List<GameObject> pool;
		if (!pickupPools.TryGetValue(template, out pool))
		{
			pool = new List<GameObject>();
			pickupPools[template] = pool;
		}
		// As in obstacleManager: an inactive copy is free, and the pool grows when none is.
		GameObject pickup = pool.Find(p => !p.activeInHierarchy);
		if (!(bool)pickup)
		{
			pickup = Instantiate(template);
			pickup.name = template.name + "_" + pool.Count;
			pickup.SetActive(false);
			pickup.transform.parent = transform;
			BaseObstacle baseObstacle = pickup.GetComponent<BaseObstacle>();
			if ((bool)baseObstacle)
				baseObstacle.setContainer(gameObject);
			pool.Add(pickup);
		}
		return pickup;
	}

	private void freePool(List<GameObject> pool)
	{
		foreach (GameObject pickup in pool)
		{
			BaseObstacle baseObstacle = pickup.GetComponent<BaseObstacle>();
			if ((bool)baseObstacle)
			{
				baseObstacle.free();
				continue;
			}
			pickup.transform.parent = transform;
			pickup.SetActive(false);
		}
	}

	private obstacleManager getObstaclePool()
	{
		GameObject obstaclesManager = GameObject.Find("ObstaclesManager");
		if (!(bool)obstaclesManager)
			return null;
		return (obstacleManager)obstaclesManager.GetComponent(typeof(obstacleManager));
	}
}
