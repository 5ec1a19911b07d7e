/*
 * A lorry obstacle. Within 300 units of the drone it drives its lane-change animation and slides
 * along local z each frame, unless it is stationary or the drone has crashed. It frees itself
 * below world z -170, or when TriggerEnter receives a collider tagged bullet. OnEnable re-finds
 * the drone, rerolls the random values and reads the current level's speed.
 */
using System;
using UnityEngine;

[Serializable]
public class Lorry : BaseObstacle
{
	public Transform drone;

	public float ty;

	public float timea;

	public float dot;

	public Vector3 dist;

	public Vector3 disnorm;

	public float dis;

	public GameObject child;

	public GameObject fx;

	public GameObject WDrone;

	public int ran;

	public roadManager roadMan;

	public droneScript droneScr;

	public bool stationary;

	private float speed;

	public GameObject trailer;

	public GameObject goods;

	public bool fxon;

	public int rand;

	public collision hitscript;

	public float time;

	public SoundController sC;

	public UiManager uiMan;

	/// <summary>
	/// Set to -1 by default and on each enable; with a value of 1 the lorry moves the other way at
	/// half the rate (see Update).
	/// </summary>
	public int direction = -1;

	public int changeLaneState;

	public Collider childCollider;

	public Animator anim;

	public void OnEnable()
	{
		uiMan = (UiManager)GameObject.Find("UIManager").GetComponent(typeof(UiManager));
		drone = uiMan.drone.transform.Find("Scooter_Mesh");
		droneScr = (droneScript)uiMan.drone.transform.root.GetComponent(typeof(droneScript));
		WDrone.SetActive(true);
		time = 0f;
		dist = Vector3.zero;
		dis = 0f;
		dot = 1f;
		ran = UnityEngine.Random.Range(0, 2);
		rand = UnityEngine.Random.Range(1, 4);
		// rand is 1 to 3 because Range's int upper bound is exclusive, so timea grows by 50, 100
		// or 150; it is added to, not reset.
		timea += (float)(rand * 50);
		direction = -1;
		speed = Core.Singleton<LevelManager>.Instance.Speed[Core.Singleton<LevelManager>.Instance.CurrentLevelIndex];
	}

	public virtual void OnDisable()
	{
	}

	public virtual void TriggerEnter(Collider oth)
	{
		if (oth.gameObject.tag == "bullet")
		{
			destroy();
			sC.onMagic();
		}
	}

	public virtual void Update()
	{
		if (Time.timeScale == 1f)
		{
			time += Time.deltaTime;
		}
		timea += Time.deltaTime * 5f;
		dist = drone.transform.position - gameObject.transform.position;
		dis = dist.magnitude;
		if (dis < 300f)
		{
			ChangeLane(changeLaneState);
		}
		if (!(gameObject.transform.position.z >= -170f))
		{
			destroy();
		}
		if (dis >= 300f || droneScr.isCrashed || stationary)
		{
			return;
		}
		// With speed 2 and deltaTime 0.02, direction -1 lowers z by 2 × 0.02 × 40 = 1.6, while
		// direction 1 raises it by 0.8.
		int speedFactor = (direction == -1) ? -40 : -20;
		float z = gameObject.transform.localPosition.z - (Time.deltaTime * speed * (float)speedFactor * (float)direction);
		Vector3 localPosition = this.gameObject.transform.localPosition;
		localPosition.z = z;
		this.gameObject.transform.localPosition = localPosition;
	}

	public virtual void destroy()
	{
		free();
	}

	public virtual void ChangeLane(int changeState)
	{
		// Animation playback runs at half the level speed; state 0 (SAME) leaves the Move
		// parameter unchanged.
		anim.speed = Core.Singleton<LevelManager>.Instance.Speed[Core.Singleton<LevelManager>.Instance.CurrentLevelIndex] / 2f;
		switch (changeState)
		{
		case 1:
			anim.SetInteger("Move", 1);
			break;
		case 2:
			anim.SetInteger("Move", 2);
			break;
		}
	}

	public virtual void EnableTrailer(bool trail)
	{
		trailer.SetActive(trail);
	}

	public virtual void EnableGoods(bool good)
	{
		// Goods change only while the trailer is active in the hierarchy, so EnableTrailer(true)
		// must come first.
		if (trailer.activeInHierarchy)
		{
			goods.SetActive(good);
		}
	}

	[Serializable]
	public enum ChangeLanestates
	{
		LEFT = 1,
		SAME = 0,
		RIGHT = 2
	}
}
