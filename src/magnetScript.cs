/*
 * A magnet pickup that bobs up and down and, within 8 units of the drone's Scooter_Mesh, activates
 * the magnet power-up, counts it for missions and metrics, shows the collect effect and frees
 * itself. It is also freed once it passes behind z -90. Nothing happens unless Time.timeScale is
 * exactly 1, so a pause freezes it.
 */
using UnityEngine;

[System.Serializable]
public class magnetScript : BaseObstacle {
	public  float ty;
	public  float time;
	public  float timea;
	public  bool act = true;
	public  Vector3 scale;
	public  bool noCollider = true;
	public  int div;
	public  int vid;
	public  GameObject target;
	public  Vector3 dist;
	public  Vector3 distA;
	public  float dis;
	public  float dot;
	public  Vector3 disnorm;
	public  GameObject tempTarget;
	public  SoundController sC;
	public  GameObject mageffect;
	public  UiManager uiMan;
	public  GameObject powerupCollectFX;
	
	// Use this for initialization
	public override void Start ()
	{
		time = 0;
		scale = transform.localScale;
	}
	
	public virtual void OnEnable ()
	{
		time = 0;
		uiMan = (UiManager)GameObject.Find("UIManager").GetComponent(typeof(UiManager));
		target = uiMan.drone.transform.Find("Scooter_Mesh").gameObject;
		// The collect effect is borrowed from the DroneFrontCollider's collision component on
		// every enable.
		powerupCollectFX = ((collision)GameObject.Find("Collider_Objects/DroneFrontCollider").GetComponent(typeof(collision))).powerupCollectFX;
	}

	
	// Update is called once per frame
	public virtual void Update ()
	{
		if(Time.timeScale == 1)
		{
			if(target)
			{
				dist = target.transform.position - transform.position;
				disnorm = Vector3.Normalize(dist);
				dot = Vector3.Dot(disnorm, Vector3.forward);
				dis = dist.magnitude;
				tempTarget = target;
				
				// For example, a drone 7.5 units away triggers collection, while one 8 units away
				// does not.
				if( dis < 8 )
				{
					Core.Singleton<PowerUpManager>.Instance[Core.Singleton<PowerUpManager>.Instance.Magnet].Activate();
					MissionManager.Instance.TrackCollectMagnets(1);
					Core.Singleton<Metrics>.Instance.OneTimeMagnetsCollected = Core.Singleton<Metrics>.Instance.OneTimeMagnetsCollected + 1;
					powerupCollectFX.SetActive (true);
					destroy();
				}
				
				
				
				if( transform.position.z < -90)
				{
					destroy();
				}
			}
			
			
			
			
			
			// ty swings between -9.4 and 10.6, so each frame moves the pickup between about -0.047
			// and 0.053 units. timea advances 7 radians per second, giving a cycle of about 0.9
			// seconds.
			ty = Mathf.Sin(timea) * 10 + 0.6f;
			timea += Time.deltaTime * 7 ;
			transform.position = new Vector3(transform.position.x, transform.position.y + (ty/200), transform.position.z);
		}
	}
	
	/// <summary>
	/// Collection and falling behind both end here, handing the object to BaseObstacle's free().
	/// </summary>
	public virtual void destroy()
	{
		free();
	}
}
