/*
 * Pickup for the two-times multiplier: while timeScale is exactly 1, each frame measures the
 * distance from itself to the drone's mesh. Within 8 units it plays the rocket sound, activates
 * the power-up, shows the shared collect effect and disables itself a frame later through Destroy.
 * OnEnable finds the target again and clears collide, so the same object can be enabled again and
 * count again.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class multiplier : MonoBehaviour {
	public  float ty;
	public  float time;
	public  float timea;
	public  bool act = true;
	
	public  Vector3 scale;
	public  bool noCollider = true;
	public  int div;
	public  int vid;
	public  GameObject multiplierText;
	public  GameObject target;
	public  Vector3 dist;
	public  Vector3 distA;
	public  float dis;
	public  float dot;
	public  Vector3 disnorm;
	private  GameObject oTarget;
	public  GameObject tempTarget;
	public  SoundController sC;
	public  GameObject mageffect;
	public  UiManager uiMan;
	public  bool collide;
	public  GameObject powerupCollectFX;
	
	// Use this for initialization
	public virtual void Start () 
	{
		time = 0;
		scale = transform.localScale;
		
	}
	
	public virtual void OnEnable ()
	{
		time = 0;
		uiMan = (UiManager)GameObject.Find("UIManager").GetComponent(typeof(UiManager));
		target = uiMan.drone.transform.Find("Scooter_Mesh").gameObject;
		collide = false;
	}
	
	public virtual void Update()
	{
		if(Time.timeScale == 1)
		{
			if(target)
			{
				dist = target.transform.position - transform.position;
				disnorm = Vector3.Normalize(dist);
				// dot is the cosine between world forward and the direction to the drone, so 0.5
				// means the drone lies within 60 degrees of forward.
				dot = Vector3.Dot(disnorm, Vector3.forward);
				dis = dist.magnitude;
				tempTarget = target;

				// collide makes the pickup count once even though Destroy waits a frame before
				// disabling.
				if(dis < 8 && collide == false)
				{
					sC.Rocket();
					Core.Singleton<PowerUpManager>.Instance[ Core.Singleton<PowerUpManager>.Instance.TwoXMultiplier ].Activate ();
					collide = true;
					powerupCollectFX.SetActive (true);
					StartCoroutine(Destroy());
				}
				
				else if ( dis > 5 && dot > 0.5f)
				{
					// More than 5 units away with the drone ahead means the pickup has been
					// passed, so it is disabled without being collected.
					StartCoroutine(Destroy());
				}
			}
			
			ty = Mathf.Sin(timea) * 7 + 0.6f;
			timea += Time.deltaTime * 7 ;
		}
	}
	
	public virtual IEnumerator Destroy(){
		// Unparented first so it does not move with the road during the frame before it is
		// disabled.
		transform.parent = null;
		yield return null;
		this.gameObject.SetActive(false);
	}	
}
