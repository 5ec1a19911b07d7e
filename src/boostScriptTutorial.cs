/*
 * Animates a pickup that bobs and spins every frame. When a target is assigned and comes within 15
 * units, it plays the rocket sound, activates the HeadStart power-up and deactivates itself.
 */
using UnityEngine;

[System.Serializable]
public class boostScriptTutorial : MonoBehaviour {
	public float ty;
	public float time;
	public float timea;
	public bool act =  true;
	public Vector3 scale;
	public bool noCollider =  true;
	public int div;
	public int vid;
	public GameObject target;
	public Vector3 dist;
	public Vector3 distA;
	public float dis;
	public float dot;
	public Vector3 disnorm;
	private GameObject oTarget;
	public  GameObject  tempTarget;
	public  SoundController sC;

	public GameObject mageffect;


	public virtual void Start(){
		time = 0;
		scale = transform.localScale;
	}

	public virtual void Update(){

		if (target != null){
			dist = target.transform.position - transform.position;
			disnorm = Vector3.Normalize(dist);
			dot = Vector3.Dot(disnorm, Vector3.forward);
			dis = dist.magnitude;

			tempTarget = target;

			if (!((dis >= 15))){sC.Rocket();
				Core.Singleton<PowerUpManager>.Instance[Core.Singleton<PowerUpManager>.Instance.HeadStart].Activate();
				Destroy();
			} else if (!((dis <= 5)) && !((dot <= .5f))) Destroy();
		}
			// The offset swings between -6.4 and 7.6, so after the division by 300 below, y moves
			// by at most about 0.025 per frame.
			ty = Mathf.Sin(timea) * 7 + .6f;

			timea += Time.deltaTime * 7;

			// The y step is skipped while paused, but timea has already advanced.
			if (!((Time.timeScale == 0))){
				        float newY = transform.position.y + ty / 300;
				  Vector3 pos = transform.position;
				  pos.y = newY;
				   transform.position = pos;
			}
	   // Spins 80 degrees per second about the world up axis through its own position.
	   transform.RotateAround(transform.position, Vector3.up, Time.deltaTime * 80);
	}

	public virtual void OnEnable() => time = 0;

	public virtual void Destroy(){
		gameObject.SetActive(false);
	}

	public virtual void Main (){}
}
