/*
 * Runs the first road segment of a run. OnEnable places it at z -620.1389 and resets its flags.
 * Once the game state reports running for over a second, Update slides it toward negative z unless
 * the drone has crashed. When go is true and the drone is within 600 units, it places either the
 * tutorial or the regular road at its "child" marker. Past z -530, it deactivates after two
 * seconds if no hit was reported, and resetdrone re-resolves the drone reference.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

[System.Serializable]
public class mainRoadScript : MonoBehaviour {

	public  float speed;
	
	public  roadManager roadMan;
	
	public  droneScript droneScr;
	
	public  GameObject drone;
	
	public  Vector3 dist;
	
	public  float dis;
	
	public  bool inst = true;
	
	public  GameObject coinPrefab;
	
	public  int rand;
	
	public  GameObject coin;
	
	public  float vehidis;
	
	public  GameObject vehi;
	
	public  float dotchild;
	
	public  Vector3 childdir;
	
	public  bool insV;
	
	public  GameObject vehi1;
	
	public  bool ab;
	
	public  float upcurvetime;
	
	public  Transform child;
	
	public  bool tagged;
	
	public  int g = 1;

	public  collision hitscript;
	
	public  int ran;
	
	public  int randir;
	
	public  Transform vehiclePos;

	public  Transform vehiclePos1;

	public  Transform vehiclePos2;
	
	public  bool insti = true;
	
	public  int[] a = new int[2];

	public  int[] b = new int[2];

	public  int[] c = new int[2];
	
	public  int[] x;

	public  int[] y;

	public  int[] z;
	
	public  Transform posA;
	
	public  Transform posB;
	
	public  float delayTime;
	
	public  bool go;
	
	public  GameObject road;
	
	public  GameObject Tutorial;
	
	public  UiManager uiMan;
	
	public  GameObject daubleTap;
	
	public  bool destroyed = false;
	
	// Use this for initialization
	public virtual void Start () 
	{
		roadMan = (roadManager)GameObject.Find("RoadManager").GetComponent(typeof(roadManager));
		// transform.Find searches only direct children named "child"; Update and InstantiateCoin
		// both use this marker.
		child = transform.Find("child");
	}
	
	public virtual void OnEnable ()
	{
		daubleTap.SetActive(false);
		uiMan = (UiManager)GameObject.Find("UIManager").GetComponent(typeof(UiManager));
		drone = uiMan.drone.transform.root.gameObject;
		droneScr = (droneScript)drone.GetComponent(typeof(droneScript));
		tagged = false;
		dist = Vector3.zero;
		dis = 0;
		transform.position = new Vector3 (0f,0,-620.1389f);
		ran = UnityEngine.Random.Range(-1 , 2);
		randir = UnityEngine.Random.Range(0 , 2);
		coin = null;
		insti = true;
		inst = true;
		insV = false;
		ab = true;
		upcurvetime = 0;
		// The spawn check requires g to be 0, which OnEnable sets here.
		g = 0;

		x = new int[2];
		
		y = new int[2];
		
		z = new int[2];
		
		destroyed = false;
	}
	
	// Update is called once per frame
	public virtual void Update () 
	{
		bool nl = true;

		if(Core.Singleton<GameStateManager>.Instance.IsRunning)
		{
			// delayTime advances only while the game is running, and the segment waits until it
			// passes one second.
			delayTime += Time.deltaTime;
			
			if(delayTime > 1)
			{
				speed = roadMan.speed;
				
				// Only a crash stops movement here; a hit does not.
				if(droneScr.isCrashed == false)
				{
					
					transform.position = new Vector3(transform.position.x , transform.position.y , transform.position.z - Time.deltaTime * speed * 40);
				}
				
				upcurvetime += Time.deltaTime;
				
				// nl is always true, so while go is set, insV is cleared on every frame.
				if(insV == nl && go == true )
					insV = false;


				
				
				dist = drone.transform.position - transform.position;
				dis = dist.magnitude;
				
				childdir = child.position - drone.transform.position;
				
				// Spawning waits until go is true, and nothing in this class sets it. inst then
				// limits each activation to one placement.
				if(inst == nl && g == 0 && go == true)
				{
					if(dis >= 600)
					{
						
					}
					else
					{
						StartCoroutine(InstantiateCoin());
						inst = false;
					}
				}
				
				if(droneScr.ground.transform.root == transform && tagged == false)
				{
					
					tagged = true;
				}
				
				if(transform.position.z < -530 && destroyed == false)
				{
					StartCoroutine(Destroy());
					destroyed = true;
				}
			}
		}
	}
	
	public virtual IEnumerator Destroy()
	{
		// The hit is checked before the wait, so a hit reported during the two seconds does not
		// prevent deactivation.
		if(hitscript.hit == false)
		{
			yield return new WaitForSeconds(2);
			dist = Vector3.zero;
			dis = 0;
			inst = true;
			insV = false;
			ab = true;
			tagged = false;
			upcurvetime = 0;
			this.gameObject.SetActive(false);
		}
		
	}
	
	public virtual IEnumerator InstantiateCoin ()
	{
		Vector3 newPosition = child.position;
		Quaternion newRotation = child.rotation;
		ab = false;
		
		// GetInt returns 0 for a missing key, so only a stored value of 1 selects the tutorial and
		// notifies GameStateManager. Any other value selects road.
		if(PlayerPrefs.GetInt("tutorial") == 1)
		{
			coin = Tutorial;
			Core.Singleton<GameStateManager>.Instance.TutorialStart();
		}
		
		else
		coin = road;
		
		// The chosen object is moved to the marker pose whether or not it was already active.
		coin.transform.position = newPosition;
		coin.transform.rotation = newRotation;
		coin.SetActive(true);
		yield return null;
		insti = false;
	}
	
	/// <summary>
	/// Refreshes the drone and its script when UiManager's drone changes without this segment being
	/// re-enabled.
	/// </summary>
	public virtual void resetdrone ()
	{
		drone = uiMan.drone.transform.root.gameObject;
		droneScr = (droneScript)drone.GetComponent(typeof(droneScript));
	}
}
