/*
 * A building segment that, once it passes its z limit, first removes the trees under its
 * TreeLocation children and then frees itself one frame later.
 */
using System;
using System.Collections;
using UnityEngine;

[System.Serializable]
public class Building : BaseObstacle
{
	private SoundController soundController;

	private Transform treelocation;

	private bool isPillar;

	public int length;

	public int distanceForDestroy;

	public virtual void OnEnable()
	{
		soundController = (SoundController)GameObject.Find("UIManager").GetComponent(typeof(SoundController));
	}

	public virtual void Update()
	{
		if (transform.position.z < distanceForDestroy)
		{
			// The coroutine is started again on every frame the building stays below the limit,
			// until free deactivates it.
			StartCoroutine_Auto(DestroyObject());
		}
	}

	private IEnumerator DestroyObject()
	{
		// Only direct children tagged TreeLocation are searched. Every child under them is cast to
		// tree, so each one must carry that component.
		foreach (Transform treeLocation in transform)
		{
			if (treeLocation.gameObject.tag == "TreeLocation")
			{
				foreach (Transform child in treeLocation)
				{
					((tree)child.GetComponent(typeof(tree))).DestroyObject();
				}
			}
		}
		// Waiting one frame lets the trees' own cleanup run before this building is deactivated
		// and reparented.
		yield return null;
		free();
	}

	public virtual void destroy()
	{
		StartCoroutine_Auto(DestroyObject());
	}
}
