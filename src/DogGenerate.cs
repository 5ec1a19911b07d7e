/*
 * On enable, takes a free dog from the obstacle manager, attaches it at this spawn point with
 * dogScale applied, and activates it.
 */
using System;
using UnityEngine;

[System.Serializable]
public class DogGenerate : MonoBehaviour
{
	private GameObject dog;

	private obstacleManager obstaclePool;

	private int rand;

	private string dogName;

	public float dogScale;

	public bool instantiated;

	public virtual void Awake()
	{
		obstaclePool = (obstacleManager)GameObject.Find("ObstaclesManager").GetComponent(typeof(obstacleManager));
	}

	public virtual void OnEnable()
	{
		// Random.Range(1, 2) with integer arguments returns only 1. Both cases call getFreeDog the
		// same way.
		rand = UnityEngine.Random.Range(1, 2);
		switch (rand)
		{
		case 1:
			dog = obstaclePool.getFreeDog();
			break;
		case 2:
			dog = obstaclePool.getFreeDog();
			break;
		}
		// If no dog is returned, nothing is placed and instantiated keeps its previous value; it
		// is never set to false here.
		if ((bool)dog)
		{
			instantiated = true;
			dog.transform.parent = transform;
			dog.transform.localPosition = new Vector3(0f, 0f, 0f);
			dog.transform.localScale = new Vector3(dogScale, dogScale, dogScale);
			dog.SetActive(true);
		}
	}
}
