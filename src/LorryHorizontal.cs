/*
 * Tracks its world z each frame and clears a dodge flag when passed while HeadStart or SkyDrive is
 * active. At z -100 or below it starts a staged removal: a coroutine disables the collider at
 * once, hides the obstacle child after 0.2 s and calls free() 0.3 s later. OnEnable turns the
 * child and the collider back on for reuse.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class LorryHorizontal : BaseObstacle
{
	public float dot;

	public Vector3 dist;

	public Vector3 disnorm;

	public float dis;

	public GameObject obstacle;

	public SoundController sC;

	private bool countTheDodge = true;

	private GameObject obstaclesManager;

	public int idle;

	private bool ran;

	public void OnEnable()
	{
		countTheDodge = true;
		ran = false;
		obstacle.SetActive(true);
		if ((bool)GetComponent<Collider>())
		{
			GetComponent<Collider>().enabled = true;
		}
	}

	public virtual void Start()
	{
		obstaclesManager = GameObject.Find("ObstaclesManager");
	}

	public virtual void Update()
	{
		if (countTheDodge && !(gameObject.transform.position.z > -1f) && (Core.Singleton<PowerUpManager>.Instance[Core.Singleton<PowerUpManager>.Instance.HeadStart].IsActive || Core.Singleton<PowerUpManager>.Instance[Core.Singleton<PowerUpManager>.Instance.SkyDrive].IsActive))
		{
			countTheDodge = false;
		}
		if (!(gameObject.transform.position.z > -100f))
		{
			if (countTheDodge)
			{
				countTheDodge = false;
			}
			StartCoroutine_Auto(destroy());
		}
	}

	public virtual IEnumerator destroy()
	{
		if ((bool)GetComponent<Collider>())
		{
			GetComponent<Collider>().enabled = false;
		}
		// WaitForSeconds uses scaled time, so the removal waits while timeScale is 0 during a
		// pause.
		yield return new WaitForSeconds(0.2f);
		obstacle.SetActive(false);
		yield return new WaitForSeconds(0.3f);
		ev();
	}

	internal void ev()
	{
		free();
	}
}
