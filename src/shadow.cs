/*
 * Keeps this object 3 units above the drone's "Scooter_Mesh" child each frame and copies that
 * mesh's local yaw onto its own; Reset looks up the mesh again.
 */
using System;
using UnityEngine;
using Core;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class shadow : MonoBehaviour
{
	public Transform drone;
	public UiManager uiMan;
	
	public virtual void OnEnable()
	{
		uiMan = (UiManager) GameObject.Find("UIManager").GetComponent(typeof(UiManager));
		drone = uiMan.drone.transform.Find("Scooter_Mesh");
	}
	
	public virtual void Update()
	{
		transform.position = drone.position + new Vector3(0, 3, 0);
		float y = drone.localEulerAngles.y;
		var angles = transform.localEulerAngles;
		angles.y = y;
		transform.localEulerAngles = angles;
	}
	
	public virtual void Reset()
	{
		drone = uiMan.drone.transform.Find("Scooter_Mesh");
	}
	
	public virtual void Main()
	{
	}
}
