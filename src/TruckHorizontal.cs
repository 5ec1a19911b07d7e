/*
 * Obstacle that re-arms on enable by showing its obstacle child and enabling its collider. Once it
 * passes z -100 it returns itself through base.free. Below z 200 it starts the worker_Drone run
 * animation once, latched by ran. EnableGoods changes the goods only while the trailer is active
 * in the hierarchy.
 */
using UnityEngine;

[System.Serializable]
public class TruckHorizontal : BaseObstacle {

	public float dot;
	public Vector3 dist;
	public Vector3 disnorm;
	public float dis;
	public GameObject obstacle;

	public SoundController sC;
	public GameObject trailer;
	public GameObject goods;
	bool countTheDodge = true;
	
	private GameObject obstaclesManager;

	public int idle;
	bool ran = false;

	public virtual void OnEnable()
	{
		countTheDodge = true;
		ran = false;
		obstacle.SetActive(true);
		if(this.GetComponent<UnityEngine.Collider>())
			this.GetComponent<UnityEngine.Collider>().enabled = true;
		
	}
	public override void Start () {
		
		obstaclesManager = UnityEngine.GameObject.Find("ObstaclesManager");

	}
	
	// Update is called once per frame
	public virtual void Update () {
		
		if(this.transform.position.z <= -100)
		{
			destroy();
		}
		
		if(this.transform.position.z < 200 && !ran)
		{
			((UnityEngine.Animator)this.transform.Find("worker_Drone").GetComponent(typeof(UnityEngine.Animator))).SetBool("startRun", true);
			ran = true;
		}
	}
	
	public virtual void destroy() {
		
		base.free();
		
	}


	public virtual void EnableTrailer(bool trail)
	{
		trailer.SetActive (trail);

	}

	public virtual void EnableGoods(bool good)
	{
		if(trailer.activeInHierarchy)
		goods.SetActive (good);
	}


}
