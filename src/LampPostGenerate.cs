/*
 * On enable, places a lamp post or, less often, a transformer from the obstacle pool at this spawn
 * point and activates it.
 */
using System;
using UnityEngine;

[System.Serializable]
public class LampPostGenerate : MonoBehaviour
{
	private GameObject lampPost;

	private obstacleManager obstaclePool;

	private int probability;

	public virtual void Awake()
	{
		obstaclePool = (obstacleManager)GameObject.Find("ObstaclesManager").GetComponent(typeof(obstacleManager));
	}

	public virtual void OnEnable()
	{
		// Range(0, 10) returns 0 to 9, so values 0 to 8 give a lamp post (9 in 10) and 9 gives a
		// transformer (1 in 10).
		probability = UnityEngine.Random.Range(0, 10);
		if (probability < 9)
		{
			lampPost = obstaclePool.getFreelampPost();
		}
		else
		{
			lampPost = obstaclePool.getFreeTransformer();
		}
		// If the pool returns nothing, this spawn point stays empty.
		if ((bool)lampPost)
		{
			lampPost.transform.parent = transform;
			// The object sits one unit above the spawn point, turned 90 degrees about y, at unit
			// scale.
			lampPost.transform.localPosition = new Vector3(0f, 1f, 0f);
			lampPost.transform.localEulerAngles = new Vector3(0f, 90f, 0f);
			lampPost.transform.localScale = new Vector3(1f, 1f, 1f);
			lampPost.SetActive(true);
		}
	}
}
