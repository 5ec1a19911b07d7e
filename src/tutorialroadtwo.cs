/*
 * Moves a road piece toward negative z each frame at the road manager's speed unless the drone has
 * crashed. Once the drone is within twice roadLength, it moves the linked next piece to the child
 * marker and activates it. Past minus 1.5 times roadLength it deactivates itself after a second if
 * nothing was hit. OnEnable resets the flags so the piece can be reused.
 */
using UnityEngine;
using System.Collections;
using Boo.Lang.Runtime;
[System.Serializable]
public class tutorialroadtwo : MonoBehaviour {
    public float speed;

	/// <summary>
	/// Rows are heights (y 1, 7, 12.7) and columns lanes (x about -12.2, 0, 12.2), filled in Start.
	/// </summary>
	private Vector2[,] positions = new Vector2[3,3];

	
	public UiManager uiMan;
	
	public poolcoins coinPool;
	
	public GameObject nextpatch;

    public Vector3 dist = new Vector3();

	public float dis;

	public droneScript droneScr;
	
	public GameObject drone;
	
	public int roadLength = -1;

	public collision hitscript;

    public roadManager roadMan;
	public bool inst ;
	
	public bool tagged;
	
	
	public GameObject coinx;
	
	public Transform child;


	public GameObject powerup1;

	public GameObject powerup2;

	public GameObject powerup3;

	public GameObject LastCollider;

    public GameObject centreObstacle;

    public bool destroyed;

	public virtual void OnEnable (){
	
		uiMan =  (UiManager) GameObject.Find("UIManager").GetComponent(typeof(UiManager));
		dist = Vector3.zero;
		drone =  uiMan.drone.transform.root.gameObject;
		
		droneScr =  (droneScript) drone.GetComponent(typeof(droneScript));
		dis = 0;

		BoxCollider collider = null;

		collider =  GetComponentInChildren(typeof(BoxCollider)) as BoxCollider;

		// With 200 the next piece spawns when the drone is closer than 400, and removal starts
		// once z drops below -300.
		roadLength = 200;

		inst = true;

        destroyed = false;
	}
	
	public virtual void Start (){
		
	roadMan =  (roadManager) GameObject.Find("RoadManager").GetComponent(typeof(roadManager));
	
	positions[0,0] = new Vector2(-12.2f, 1f);
	positions[0,1] = new Vector2(0f, 1f);
	positions[0,2] = new Vector2(12.2f, 1f);
	
	positions[1,0] = new Vector2(-12.2f, 7f);
	positions[1,1] = new Vector2(0f, 7f);
	positions[1,2] = new Vector2(12.2f, 7f);
	
	positions[2,0] = new Vector2(-12f, 12.7f);
	positions[2,1] = new Vector2(0f, 12.7f);
	positions[2,2] = new Vector2(12.2f, 12.7f);

	child = transform.Find("child");
	}
	
	
	
	public virtual void Update (){

		bool t= true;
         dist = drone.transform.position - transform.position;
		dis = dist.magnitude;
		speed = roadMan.speed;
		
		if (droneScr.isCrashed == false)
		{
		
		// Moves speed times 40 units per second; Time.deltaTime makes this frame-rate independent
		// and stops it when timeScale is 0.
		transform.position = new Vector3 (transform.position.x, transform.position.y, transform.position.z - Time.deltaTime * speed*40);
		
		}
		
		
		 
		 // inst lets the next piece spawn once per activation; OnEnable and Destroy set it back to
		 // true.
		 if (inst == t)
		 {
		    if (dis <roadLength*2)
		 {

		 InstantiateNextRoadPatch();
		 inst = false;
		 }
		 }
		// destroyed stops the coroutine from being started again on every frame while the piece
		// stays past the threshold.
		if(!destroyed)
        if (transform.position.z < roadLength*-1.5f)
		{
			StartCoroutine(Destroy());
            destroyed = true;
		}
	}
	
	/// <summary>
	/// If hitscript.hit is true the piece stays active, and destroyed stays true until the next
	/// OnEnable, so no retry happens.
	/// </summary>
	public virtual IEnumerator Destroy (){
		yield return new WaitForSeconds(1f);
		if (!hitscript.hit)
		{
		dist = Vector3.zero;
		
		dis = 0;
		inst = true;
		
		tagged = false;
        gameObject.SetActive(false);
		}
	}
	
	
	public virtual void InstantiateNextRoadPatch (){
	
		// nextpatch is one preassigned object, moved and activated rather than created.
		Vector3 pos = child.position;
	
	nextpatch.transform.position = pos;
	nextpatch.SetActive(true);
	
	}
	
	public virtual void instantiateCoins (){
	
		for(int i = 0;i< 3;i++)
		{
		for(int j = 0;j<10;j++){
		
		// Row 1 (height 7) in each of 3 lanes, 10 cells spaced 20 apart; for example j = 3 gives z
		// 60 and a yaw of 60 degrees.
		fillCoin(positions[1,i].x, positions[1,i].y, j*20, j*20);
		
		}
		}
	
	}
	
	
	/// <summary>
	/// The arguments are boxed objects read back as floats through Boo's
	/// RuntimeServices.UnboxSingle.
	/// </summary>
	public virtual void fillCoin ( object x, object y, object z, object angle){

	coinx =((obstacleManager) GameObject.Find("ObstaclesManager").GetComponent(typeof(obstacleManager))).getFreeArkCell();


	// A null means the pool has no free cell, and nothing is placed.
	if (coinx)
	{
	coinx.transform.parent = transform;
	coinx.transform.localPosition = new Vector3(RuntimeServices.UnboxSingle(x), RuntimeServices.UnboxSingle(y), RuntimeServices.UnboxSingle(z));
	Vector3 euler = coinx.transform.localEulerAngles;
	euler.y = RuntimeServices.UnboxSingle(angle);
	coinx.transform.localEulerAngles = euler;

	coinx.SetActive(true);
	}
	}
}
