/*
 * A roadside obstacle that frees itself once it has scrolled behind the z limit in
 * distanceForDestroy.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Barricade : BaseObstacle
{
	private SoundController soundController;

	private bool isPillar;

	public int length;

	public int distanceForDestroy;

	public Animator anim;

	public virtual void OnEnable()
	{
		soundController = (SoundController)GameObject.Find("UIManager").GetComponent(typeof(SoundController));
	}

	public virtual void Update()
	{
		// The limit is set per instance, so different prefabs can be removed at different points
		// behind the player.
		if (transform.position.z < distanceForDestroy)
		{
			DestroyObject();
		}
	}

	private void DestroyObject()
	{
		free();
	}

	public virtual void destroy()
	{
		DestroyObject();
	}
}
