/*
 * Keeps a collider rig following a transform under the drone and, on request, resets the rig's
 * four child collider scripts. ExecuteInEditMode makes these callbacks run in the editor as well.
 */
using System;
using UnityEngine;

[Serializable]
[ExecuteInEditMode]
public class Colliders_script : MonoBehaviour
{
	public Transform drone;

	public UiManager uiMan;

	public virtual void Start()
	{
		uiMan = (UiManager)GameObject.Find("UIManager").GetComponent(typeof(UiManager));
	}

	public virtual void OnEnable()
	{
		uiMan = (UiManager)GameObject.Find("UIManager").GetComponent(typeof(UiManager));
	}

	public virtual void LateUpdate()
	{
		// Subtracting (0, -2.6, 0) lifts the rig 2.6 units above the drone: a drone at (1, 0, 5)
		// puts the rig at (1, 2.6, 5). The drone's world position is written as this object's
		// localPosition.
		gameObject.transform.localPosition = drone.position - new Vector3(0f, -2.6f, 0f);
	}

	public virtual void reset()
	{
		if (uiMan != null)
		{
			drone = uiMan.drone.transform.Find("Scooter_Mesh/ColliderPosition");
			((collision)gameObject.transform.Find("DroneFrontCollider").GetComponent(typeof(collision))).reset();
			((collisionL)gameObject.transform.Find("DroneLCollider").GetComponent(typeof(collisionL))).reset();
			((collisionL)gameObject.transform.Find("DroneRCollider").GetComponent(typeof(collisionL))).reset();
			((CopCollider)gameObject.transform.Find("DroneCopCollider").GetComponent(typeof(CopCollider))).reset();
		}
	}

	public virtual void Main()
	{
	}
}
