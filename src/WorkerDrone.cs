/*
 * Moves a pooled obstacle along its local z axis once the player's mesh is within 300 units, and
 * plays a lane-change animation while it is that close. OnEnable runs on each spawn: it looks up
 * the player mesh and script through UiManager, resets the distance and timer fields, and reads
 * the current level's speed. Update then uses those values every frame. The object goes back
 * through the base class's free when a bullet hits it or when it passes z -170.
 */
using UnityEngine;
//custom
using Core;

[System.Serializable]
public class WorkerDrone : BaseObstacle {

	public Transform drone;

	public float ty;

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
	public bool fxon;

	public int rand;

	public  collision hitscript;

	public float time; 
	public int direction = -1; 

	public SoundController sC;

	public UiManager uiMan;
	[System.Serializable]
	public enum ChangeLanestates{
		LEFT = 1,
		SAME = 0,
		RIGHT = 2
	}
	/// <summary>
	/// Compared against the ChangeLanestates values in ChangeLane; 0 or any other value leaves the
	/// animator's Move parameter as it was.
	/// </summary>
	public int changeLaneState;

	public Animator anim;
	public virtual void OnEnable(){
		uiMan = (UiManager)GameObject.Find("UIManager").GetComponent(typeof(UiManager));
		drone = uiMan.drone.transform.Find("Scooter_Mesh");
		droneScr = (droneScript)uiMan.drone.transform.root.GetComponent(typeof(droneScript));
		time = 0;
		dist = Vector3.zero;
		dis = 0;
		dot = 1;
		ran = Random.Range(0, 2);
		rand = Random.Range(1, 4);
		direction = -1;
		speed = LevelManager.Instance.Speed[LevelManager.Instance.CurrentLevelIndex];
	}

	public virtual void TriggerEnter(Collider oth){
		if ((oth.gameObject.tag == "bullet")) {
			destroy();
			sC.onMagic();
		}
	}

	public virtual void Update(){

		// Time only accumulates at normal time scale, so slowed or paused frames add nothing.
		if (1 == Time.timeScale) time += Time.deltaTime;

		dist = drone.transform.position - transform.position;

		dis = dist.magnitude;

		if (!((dis >= 300))) ChangeLane(changeLaneState);

	
		// This check runs every frame whatever the distance, so the object is released even when
		// the player is far away.
		if (!((transform.position.z >= -170))) destroy();
			if (!((dis >= 300)) && !droneScr.isCrashed && !stationary) {
			 // With direction -1 the product is speed * -40 * -1, so z falls by 40*speed per
			 // second; with direction 1 it is -20, so z rises by 20*speed per second.
			 float newZ = transform.localPosition.z - (Time.deltaTime * speed * ((direction != -1) ? -20 : -40) * direction);
			  Vector3 localPos = transform.localPosition;
			  localPos.z = newZ;
			   transform.localPosition = localPos;
		}

	}

	public virtual void destroy(){
		base.free();
	}


	public virtual void ChangeLane(int changeState){
		// The animator plays at half the current level's speed.
		anim.speed = LevelManager.Instance.Speed[LevelManager.Instance.CurrentLevelIndex] / 2;
		switch (changeState) {
		case (int)ChangeLanestates.LEFT:

			anim.SetInteger("Move", 1);
			break;
		case (int)ChangeLanestates.RIGHT:

			anim.SetInteger("Move", 2);
			break;
		}
	}
}
