/*
 * Passes trigger hits on this child collider to the WorkerDrone on its parent; any exception, such
 * as a missing parent or component, is ignored.
 */
using System;
using UnityEngine;

[System.Serializable]
public class BusChild : MonoBehaviour
{
	public virtual void OnTriggerEnter(Collider oth)
	{
		try
		{
			((WorkerDrone)transform.parent.gameObject.GetComponent(typeof(WorkerDrone))).TriggerEnter(oth);
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// The collider is turned back on each time the object is enabled.
	/// </summary>
	public virtual void OnEnable()
	{
		GetComponent<Collider>().enabled = true;
	}
}
