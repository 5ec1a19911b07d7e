/*
 * A dog obstacle that picks a random animation state each time it is enabled. destroy returns it
 * through free.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Dog : BaseObstacle
{
	private SoundController soundController;

	public Animator anim;

	public virtual void OnEnable()
	{
		soundController = (SoundController)GameObject.Find("UIManager").GetComponent(typeof(SoundController));
		int animState;
		// The integer Random.Range excludes 3, so DogState is 1 or 2.
		animState = UnityEngine.Random.Range(1, 3);
		anim.SetInteger("DogState", animState);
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
