/*
 * Moves a pooled tutorial road segment toward the player each frame and recycles it once it has
 * passed. OnEnable resets per-use flags so a reactivated segment behaves like a new one. Update
 * chains the next segment at the child anchor when the drone is within 400 units, and lays a
 * single arc of sky pickups while the HeadStart power-up is active. Once the segment drops below z
 * -530, Destroy deactivates it after a delay unless the collision script reports a hit.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.UI;
using Core;

[Serializable]
public class Tutorialroadscript : MonoBehaviour
{
	public float speed;
	
	public roadManager roadMan;
	
	public droneScript droneScr;
	
	public GameObject drone;
	
	public Vector3 dist;
	
	public float dis;
	
	public Vector3 childdir;
	
	public bool inst = true;
	
	public int rand;
	
	public GameObject coin;
	
	public bool insV;
	
	public float delaytime;
	
	public Transform child;
	
	public bool tagged;
	
	public collision hitscript;
	
	public int ran;
	
	public int randir;
	
	public int i;
	
	public obstacleManager oM;
	
	public int noOfObstacle;
	
	public GameObject obstacle;
	
	public int maxNoObs;
	
	public int minObsDis;
	
	public float next;
	
	private int a = 5;
	
	private int b = 15;
	
	private int c;
	
	private int ranPos;
	
	private int ranPls;
	
	public int noOfRows;
	
	/// <summary>
	/// Grid indexed [row, lane]; Start fills it with local x,y offsets used by fillup and skycoin.
	/// </summary>
	public Vector2[,] positions = new Vector2[3,3];
	
	/// <summary>
	/// Set to 1 by fillup for each occupied row/lane cell.
	/// </summary>
	public int[,] fill = new int[3, 3];
	
	public int ObsPerRow;
	
	public poolcoins coinPool;
	
	public GameObject coinM;
	
	public GameObject coinB;
	
	public bool boostcoin;
	
	public GameObject tutorial;
	
	public Animator anim;
	
	public SoundController sC;
	
	public UiManager uiMan;
	
	public GameObject roadNext;
	
	public GameObject daubleTap;

	public virtual void Start()
	{
		roadMan = (roadManager) GameObject.Find("RoadManager").GetComponent(typeof(roadManager));
		child = transform.Find("child");
		oM = (obstacleManager) GameObject.Find("ObstaclesManager").GetComponent(typeof(obstacleManager));
		// Lanes sit at x -12, 0, 12; rows 0, 1, 2 sit at y 0, 5, 15.
		positions[0, 0] = new Vector2(- 12, 0);
		positions[0, 1] = new Vector2(0, 0);
		positions[0, 2] = new Vector2(12, 0);
		positions[1, 0] = new Vector2(- 12, 5);
		positions[1, 1] = new Vector2(0, 5);
		positions[1, 2] = new Vector2(12, 5);
		positions[2, 0] = new Vector2(- 12, 15);
		positions[2, 1] = new Vector2(0, 15);
		positions[2, 2] = new Vector2(12, 15);
	}

	/// <summary>
	/// Runs on every pool reactivation, so each flag cleared here lets the one-shot steps in Update
	/// fire again for this use.
	/// </summary>
	public virtual void OnEnable()
	{
		uiMan = (UiManager) GameObject.Find("UIManager").GetComponent(typeof(UiManager));
		drone = uiMan.drone.transform.root.gameObject;
		droneScr = (droneScript) drone.GetComponent(typeof(droneScript));
		daubleTap.SetActive(false);
		boostcoin = false;
		tagged = false;
		dist = Vector3.zero;
		dis = 0;
		ran = UnityEngine.Random.Range(- 1, 2);
		randir = UnityEngine.Random.Range(0, 2);
		coin = null;
		inst = true;
		insV = true;
		delaytime = 0;
	}

	/// <summary>
	/// Waits 0.6s, starts the training animation and the swipe-left sound, then hides the tutorial
	/// object 1s later.
	/// </summary>
	public virtual IEnumerator trainingSoundOn()
	{
		yield return new WaitForSeconds(0.6f);
		anim.SetBool("training", true);
		sC.swipeleft();
		yield return new WaitForSeconds(1f);
		tutorial.SetActive(false);
	}

	public virtual void Update()
	{
		bool go = true;
		// boostcoin limits this to one arc per activation, and it starts only once the drone is
		// within 200 units.
		if(!boostcoin && Core.Singleton<PowerUpManager>.Instance[Core.Singleton<PowerUpManager>.Instance.
				        HeadStart].IsActive && !((drone.transform.position - transform.position).magnitude >= 200))
		{
			boostcoin = true;
			skycoin();
		}
		speed = roadMan.speed;
		if(!droneScr.isCrashed)
		{
			// Scales the shared road speed by 40 units per second, and the segment stops moving
			// while the drone is crashed.
			transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z - Time.deltaTime * speed * 40);
		}
		delaytime += Time.deltaTime;
		if(insV == go)
		{
			insV = false;
		}
		dist = drone.transform.position - transform.position;
		dis = dist.magnitude;
		childdir = child.position - drone.transform.position;
		// inst gates this to one next segment per activation, placed once the drone comes within
		// 400 units.
		if(inst == go && !(dis >= 400))
		{
			InstantiateCoin();
			inst = false;
		}
		// tagged is set once the drone's ground object belongs to this segment.
		if(droneScr.ground.transform.root == transform && !tagged)
		{
			tagged = true;
		}
		if(!(transform.position.z >= -530))
		{
			StartCoroutine(Destroy());
		}
	}

	/// <summary>
	/// After 2.5s the segment is reset and pooled only when hitscript.hit is false; otherwise it
	/// stays active.
	/// </summary>
	public virtual IEnumerator Destroy()
	{
		yield return new WaitForSeconds(2.5f);
		if(! hitscript.hit)
		{
			dist = Vector3.zero;
			dis = 0;
			inst = true;
			insV = false;
			tagged = false;
			delaytime = 0;
			gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Uses the assigned roadNext if there is one, else the first free road from the manager's
	/// pool; if neither exists, nothing is placed.
	/// </summary>
	public virtual void InstantiateCoin()
	{
		Vector3 position = child.position;
		Quaternion rotation = child.rotation;
		coin = roadNext;
		if(coin)
		{
			coin.SetActive(true);
			coin.transform.position = position;
			coin.transform.rotation = rotation;
		}
		else
		{
			coin = roadMan.roadPoolRoad.Find(new Predicate<GameObject>(roadMan.IsroadHFree));
			if(coin)
			{
				coin.SetActive(true);
				coin.transform.position = position;
				coin.transform.rotation = rotation;
			}
		}
	}

	public virtual void skycoin()
	{
		// positions.Length is 9, so i is 0, 1 or 2, which picks the lane x of -12, 0 or 12.
		int i = UnityEngine.Random.Range(0, positions.Length / 3);
		int j = 0;
		while(j < 20)
		{
			// Twenty cells at height 38: for j = 3, z is 30 and the y angle is 54 degrees, so the
			// arc spans z 0 to 190.
			fillcoin(positions[1,i].x,38,j * 10,j * 18);
			++j;
		}
	}

	/// <summary>
	/// Arguments arrive boxed and are unboxed as ints for row and lane and a float for z; this does
	/// nothing when obstacle is unset.
	/// </summary>
	public virtual void fillup(object row, object lane, object z)
	{
		if(obstacle)
		{
			obstacle.transform.parent = transform;
			obstacle.transform.localPosition = new Vector3(positions[RuntimeServices.UnboxInt32(row),RuntimeServices.UnboxInt32(lane)].x, positions[RuntimeServices.UnboxInt32(row),RuntimeServices.UnboxInt32(lane)].y, RuntimeServices.UnboxSingle(z));
			obstacle.SetActive(true);
			fill[RuntimeServices.UnboxInt32(row),RuntimeServices.UnboxInt32(lane)] = 1;
		}
	}

	public virtual void fillcoin(object x, object y, object z, object angle)
	{
		// Takes a free arc cell from the obstacle manager and skips placement when none is
		// available.
		coin = oM.getFreeArkCell();
		if(coin)
		{
			coin.transform.parent = transform;
			coin.transform.localPosition = new Vector3(RuntimeServices.UnboxSingle(x), RuntimeServices.UnboxSingle(y), RuntimeServices.UnboxSingle(z));
			coin.SetActive(true);
			Vector3 euler = coin.transform.localEulerAngles;
			euler.y = RuntimeServices.UnboxSingle(angle);
			coin.transform.localEulerAngles = euler;
		}
	}
}
