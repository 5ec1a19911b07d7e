/*
 * A cow obstacle that picks a random animation state on enable and frees itself once it passes its
 * z limit.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Cow : BaseObstacle
{
	private SoundController soundController;

	public Animator anim;

	private bool isPillar;

	public int length;

	public int distanceForDestroy;

	public virtual void OnEnable()
	{
		soundController = (SoundController)GameObject.Find("UIManager").GetComponent(typeof(SoundController));
		int animState;
		// The integer form of Random.Range excludes its maximum, so the state is 1 or 2.
		animState = UnityEngine.Random.Range(1, 3);
		anim.SetInteger("CowState", animState);
	}

	public virtual void Update()
	{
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
