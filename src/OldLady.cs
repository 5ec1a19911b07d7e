/*
 * A pooled obstacle that resets on enable, starts its walk animation once its z reaches 200, and
 * returns itself to the pool through free() once its z falls to -100.
 */
using UnityEngine;

[System.Serializable]
public class OldLady : BaseObstacle
{
	public  float dot;

	public  Vector3 dist;

	public  Vector3 disnorm;

	public  float dis;

	public  GameObject obstacle;

	public  SoundController sC;

	private bool countTheDodge;

	private GameObject obstaclesManager;

	public  int idle;

	private bool walked;

	public OldLady()
	{
		countTheDodge = true;
	}

	public virtual void OnEnable()
	{
		countTheDodge = true;
		// Clearing walked lets a reused instance walk again.
		walked = false;
		obstacle.SetActive(true);
		if ((bool)GetComponent(typeof(Collider)))
			((Collider)GetComponent(typeof(Collider))).enabled = true;
	}

	public virtual void Start()
	{
		obstaclesManager = GameObject.Find("ObstaclesManager");
	}

	public virtual void Update()
	{
		if (transform.position.z <= -100) destroy();
		// The walked flag makes StartWalk fire once per activation.
		if (transform.position.z <= 200 && walked == false)
		{
			((Animator)transform.Find("OldLadyAnimation").GetComponent(typeof(Animator))).SetBool("StartWalk", true);
			walked = true;
		}
	}

	public virtual void destroy()
	{
		free();
	}

	public virtual void SetIdleAnimation(int idleState)
	{
		((Animator)transform.Find("OldLadyAnimation").GetComponent(typeof(Animator))).SetInteger("idle", idleState);
	}
}
