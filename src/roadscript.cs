/*
 * Moves one pooled road patch toward negative z at roadManager's speed * 40 per second while the
 * drone has not crashed, links in the next patch, and retires itself. Once the drone comes within
 * twice roadLength, the patch takes a free patch from the pool and places it at its own "child"
 * transform. After the patch passes z = -1.5 * roadLength, a coroutine deactivates it 3 seconds
 * later.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;
using System.Collections;

[Serializable]
public class roadscript : MonoBehaviour
{
	
	private float speed;
	private float dis;
	private Vector3 dist;
	private Vector3 disnorm;
	private bool destroyed;
	private bool inst = true;
	private bool tagged;
	public float roadLength = -1;
	public GameObject nextRoadPatch;
	private roadManager roadMan;
	private Transform child;
	private UiManager uiMan;
	private GameObject drone;
	private droneScript droneScr;
	public collision hitscript;
	
	public virtual void Start()
	{
		roadMan = (roadManager) GameObject.Find("RoadManager").GetComponent(typeof(roadManager));
		child = transform.Find("child");
	}
	
	public virtual void OnEnable()
	{
		dis = 0;
		dist = Vector3.zero;
		inst = true;
		tagged = false;
		nextRoadPatch = null;
		// Each enable resets the spawn state and sets roadLength to 200, so the next patch spawns
		// when the drone is within 400 units and retirement starts below z = -300.
		roadLength = 200;
		uiMan = (UiManager) GameObject.Find("UIManager").GetComponent(typeof(UiManager));
		drone = uiMan.drone.transform.root.gameObject;
		droneScr = (droneScript) drone.GetComponent(typeof(droneScript));
		destroyed = false;
	}
	
	public virtual void Update()
	{
		speed = roadMan.speed;
		if (!droneScr.isCrashed)
		{
			float z = transform.position.z - Time.deltaTime * speed * 40;
			Vector3 position = transform.position;
			position.z = z;
			transform.position = position;
		}
		dist = drone.transform.position - transform.position;
		dis = dist.magnitude;
		if (inst && dis < roadLength * 2)
		{
			instantiateNextRoadPatch();
			inst = false;
		}
		if (!destroyed)
			if (transform.position.z < roadLength * -1.5f)
			{
				StartCoroutine(Destroy());
				destroyed = true;
			}
	}
	
	public virtual IEnumerator Destroy()
	{
		yield return new WaitForSeconds(3);
		// If hitscript reports a hit, the patch stays active; destroyed remains true, so it is not
		// scheduled again until it is re-enabled.
		if (!hitscript.hit)
		{
			dist = Vector3.zero;
			dis = 0;
			inst = true;
			tagged = false;
			gameObject.SetActive(false);
		}
	}
	
	public virtual void instantiateNextRoadPatch()
	{
		var pos = child.position;
		Quaternion rot = child.rotation;
		GameObject newroad = null;
		// Prefers an inactive patch named randomRoadName, then any inactive patch. If none is
		// free, nothing spawns, and because inst is still cleared this patch does not try again.
		newroad = roadMan.roadPoolRoad.Find(roadMan.IsroadFree);
		if (!newroad)
			newroad = roadMan.roadPoolRoad.Find(roadMan.IsroadHFree);
		if (newroad)
		{
			newroad.transform.position = pos;
			newroad.transform.rotation = rot;
			newroad.SetActive(true);
			nextRoadPatch = newroad;
		}
	}
	
	public virtual void Main()
	{
	}
}
