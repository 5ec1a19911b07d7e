/*
 * Base class for the world objects in this document. free deactivates an object and moves it back
 * under the container set by setContainer, or to the scene root if no container was set.
 */
using System;
using UnityEngine;

[System.Serializable]
public class BaseObstacle : MonoBehaviour
{
	protected GameObject hierarchyContainer;

	public bool overrideDestroy;

	public bool template;

	public virtual void Start()
	{
	}

	public virtual void free()
	{
		if ((bool)hierarchyContainer)
		{
			transform.parent = hierarchyContainer.transform;
		}
		else
		{
			transform.parent = null;
		}
		gameObject.SetActive(false);
		// free also clears overrideDestroy, so the next use of the object starts with the flag
		// off.
		overrideDestroy = false;
	}

	public virtual void setContainer(GameObject container)
	{
		hierarchyContainer = container;
	}
}
