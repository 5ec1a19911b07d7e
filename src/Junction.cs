/*
 * An obstacle that frees itself once its z is more than two of its own collider lengths below
 * zero.
 */
using System;
using UnityEngine;

[Serializable]
public class Junction : BaseObstacle
{
	private int ARK_CELL_SPACING = 10;

	private float objectLength;

	private float roofArkCellProbability = 0.5f;

	private obstacleManager obsManager;

	public int obstacleType;

	public GameObject lorry;

	public virtual void Start()
	{
	}

	public void OnEnable()
	{
		BoxCollider boxCollider = (BoxCollider)gameObject.GetComponent(typeof(BoxCollider));
		objectLength = boxCollider.size.z;
		obsManager = (obstacleManager)GameObject.Find("ObstaclesManager").GetComponent(typeof(obstacleManager));
	}

	public virtual void Update()
	{
		// With a BoxCollider size.z of 30, the cutoff is z -60; objectLength is read in OnEnable.
		if (!(gameObject.transform.position.z < (0f - objectLength) * 2f))
		{
			return;
		}
		Destroy();
	}

	public virtual void Destroy()
	{
		free();
	}

	public virtual void destroy()
	{
		// destroy frees only when the inherited overrideDestroy is set, while Destroy always
		// frees.
		if (overrideDestroy)
		{
			Destroy();
		}
	}
}
