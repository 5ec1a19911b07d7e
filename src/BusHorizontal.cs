/*
 * Tracks an obstacle's world z each frame. It clears a dodge flag when the obstacle is passed
 * during HeadStart or SkyDrive, starts a child's run animation once, and calls free() once the
 * obstacle is far behind. OnEnable resets the per-activation flags so a reused instance starts
 * over.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class BusHorizontal : BaseObstacle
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
		// If HeadStart or SkyDrive is active when z reaches -1 or below, the pass is not counted
		// as a dodge.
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
			destroy();
		}
		// Fires on the first frame that z is 200 or less, and only once per activation, because
		// OnEnable clears ran again.
		if (!(gameObject.transform.position.z > 200f) && !ran)
		{
			((Animator)gameObject.transform.Find("worker_Drone").GetComponent(typeof(Animator))).SetBool("startRun", true);
			ran = true;
		}
	}

	public virtual void destroy()
	{
		free();
	}
}
