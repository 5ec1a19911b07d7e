/*
 * Runs one pooled road segment. While the drone has not crashed and the segment's collision script
 * reports no hit, Update slides the segment toward negative z at the road manager's speed. When
 * the drone comes within 400 units, it places one more segment from roadMan.roadPoolRoad at the
 * "child" marker. Once the segment passes z -530, a coroutine waits two seconds and deactivates
 * it, clearing its flags. Start caches the managers once, and OnEnable re-resolves the drone and
 * resets per-use state each time the segment is reactivated.
 */
using UnityEngine;

using System.Collections;

using System;



[System.Serializable]

public class dummyroad : MonoBehaviour {



	public  float speed;

	public  roadManager roadMan;

	public  droneScript droneScr;

	public  GameObject drone;

	public  Vector3 dist;

	public  float dis;

	public  bool inst = true;

	public  float dot;

	public  Vector3 disnorm;

	public  int rand;

	public  GameObject coin;

	public  float vehidis;

	public  GameObject vehi;

	public  Transform child;

	public  float dotchild;

	public  bool insV;

	public  bool ab;

	public  float delaytime;

	public  bool tagged;

	public  bool destroyed;

	public  collision hitscript;

	public  int ran;

	public  int randir;

	public  bool insti = true;

	public  int[] x;

	public  int[] y;

	public  int[] z;

	public  obstacleManager oM;

	public  int obstacleID;

	public  int noOfObstacle;

	public  GameObject obstacle;

	public  int maxNoObs;

	public  int minObsDis;

	public  float next;

	private int ranPos;

	private int ranPls;

	public  int noOfRows;

	public  Vector2[,] positions = new Vector2[3 , 3];

	public  int[,] fill = new int[3 , 3];

	public  int ObsPerRow;

	public  UiManager uiMan;



	// Use this for initialization

	public virtual void Start () 

	{

		// Start runs once per instance, but Update and InstantiateCoin need roadMan and child on
		// every reuse, so they are cached here rather than in OnEnable.
		roadMan = (roadManager)GameObject.Find("RoadManager").GetComponent(typeof(roadManager));

		child = transform.Find("child");

		oM = (obstacleManager)GameObject.Find("ObstaclesManager").GetComponent(typeof(obstacleManager));

		// The 3x3 grid holds rows at y 1, 7 and 12.7 and columns at x -12.2, 0 and 12.2; cell
		// [2,0] uses -12.
		positions[0,0] = new Vector2(-12.2f  ,1f);

		positions[0,1] = new Vector2(0f,1f);

		positions[0,2] = new Vector2(12.2f ,1f);



		positions[1,0] = new Vector2(-12.2f  ,7f);

		positions[1,1] = new Vector2(0f,7f);

		positions[1,2] = new Vector2(12.2f ,7f);



		positions[2,0] = new Vector2(-12f  ,12.7f);

		positions[2,1] = new Vector2(0f,12.7f);

		positions[2,2] = new Vector2(12.2f ,12.7f);

	}



	public virtual void OnEnable () 

	{

		tagged = false;

		dist = Vector3.zero;

		dis = 0;

		dot = 1;

		// The drone is looked up again on every enable, so a reused segment tracks whatever drone
		// UiManager currently holds, taking the root of its hierarchy.
		uiMan = (UiManager)GameObject.Find("UIManager").GetComponent(typeof(UiManager));

		drone = uiMan.drone.transform.root.gameObject;

		droneScr = (droneScript)drone.GetComponent(typeof(droneScript));

		// Integer Random.Range excludes its maximum, so ran is -1, 0 or 1 and randir is 0 or 1.
		ran = UnityEngine.Random.Range(-1 , 2);

		randir = UnityEngine.Random.Range(0 , 2);

		coin = null;



		insti = true;

		inst = true;

		insV = true;

		ab = true;

		delaytime = 0;



		x = new int[2];

		y = new int[2];

		z = new int[2];



		destroyed = false;



	}





	public virtual void Update ()

	{

		bool go = true;



			// All movement and every check below stop once a hit or crash is reported.
			if(hitscript.hit == (false) && (!droneScr.isCrashed))

			{

				speed = roadMan.speed;



				// At speed 2 and 60 fps, the segment moves 2*40/60 ≈ 1.33 units per frame.
				transform.position = new Vector3(transform.position.x , transform.position.y , transform.position.z 

					- Time.deltaTime * speed * 40);



				delaytime += Time.deltaTime;



				dist = drone.transform.position - transform.position;

				dis = dist.magnitude;



				// go is always true, so this only tests inst, which is cleared after the first
				// spawn; each activation places at most one follow-up segment.
				if(inst == go)

				{	

					if(dis >= 400)

					{

						

					}

					else

					{

						StartCoroutine(InstantiateCoin());



						inst = false;

					}



				}



				// tagged latches the first frame the drone's ground object belongs to this
				// segment's hierarchy; OnEnable and Destroy clear it.
				if(droneScr.ground.transform.root == transform && tagged == false)

				{

					tagged = true;

				}



				// The destroyed flag keeps the coroutine from starting again on every later frame
				// spent below -530.
				if(transform.position.z < -530 && destroyed == false)

				{

					StartCoroutine(Destroy());

					destroyed = true;

				}



			}

	}





	public virtual IEnumerator Destroy()

	{

		yield return new WaitForSeconds(2);



		// If a hit is reported within the two-second wait, the segment stays active and its flags
		// are left as they are.
		if(hitscript.hit == false)

		{

			dist = Vector3.zero;

			dis = 0;

			dot = 1;

			inst = true;

			insV = false;

			ab = true;

			tagged = false;

			delaytime = 0;

			this.gameObject.SetActive(false);

		}



	}





	public virtual IEnumerator InstantiateCoin ()

	{

		Vector3 newPosition = child.position;

		Quaternion newRotation = child.rotation;

		ab = false;



		// List.Find returns null when no element matches, which is why the IsroadHFree test is
		// tried next.
		coin = roadMan.roadPoolRoad.Find(roadMan.IsroadFree);



		if(!coin)

		{

			coin = roadMan.roadPoolRoad.Find(roadMan.IsroadHFree);

		}





		// Copying child's pose makes the next segment continue from this segment's marker.
		coin.transform.position = newPosition;

		coin.transform.rotation = newRotation;

		coin.SetActive(true);



		yield return null;



		insti = false;

	}

}
