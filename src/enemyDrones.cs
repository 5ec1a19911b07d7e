/*
 * Keeps a pursuer object at a fixed local offset and eases its x toward the drone's Scooter_Mesh
 * every frame. TriggerCrash applies one random crash number to all four animators, Reset returns
 * them to 0 and re-resolves the target, and StartAnimation starts the two riders.
 */
using UnityEngine;
[System.Serializable]
public class enemyDrones : MonoBehaviour {
	public  Transform Target;
	public  UiManager uiMan;
	public  Animator parentAnimator;
	public  Animator thinCopAnimator;
	public  Animator fatCopAnimator;
	public  Animator copBike;
	public  int totalNoOfAnimations;
	
	// Use this for initialization
	public virtual void OnEnable ()
	{
		uiMan = (UiManager)GameObject.Find("UIManager").GetComponent(typeof(UiManager));
		Target = uiMan.drone.transform.Find("Scooter_Mesh");
		totalNoOfAnimations = 2;
		transform.localPosition = new Vector3(5.5f, 0, -7);
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
		if(Target.gameObject.activeInHierarchy)
		{
			// Each frame closes a quarter of the x gap, so moving from 0 toward 8 gives 2, then
			// 3.5. The easing therefore depends on frame rate.
			transform.position = new Vector3(Mathf.Lerp(transform.position.x, Target.position.x,0.25f) , transform.position.y , transform.position.z);
		}
	}
	
	public virtual void TriggerCrash()
	{
		// The integer maximum is exclusive, so i ranges from 1 to totalNoOfAnimations, which means
		// 1 or 2.
		int i = UnityEngine.Random.Range(1 , totalNoOfAnimations+1);
		
		fatCopAnimator.SetInteger("Crash",i);
		thinCopAnimator.SetInteger("Crash",i);
		copBike.SetInteger("Crash",i);
		parentAnimator.SetInteger("accident",i);
	}
	
	public virtual void Reset()
	{
		fatCopAnimator.SetInteger("Crash",0);
		thinCopAnimator.SetInteger("Crash",0);
		copBike.SetInteger("Crash",0);
		parentAnimator.SetInteger("accident",0);
		Target = uiMan.drone.transform.Find("Scooter_Mesh");
	}
	
	public virtual void StartAnimation()
	{
		fatCopAnimator.SetBool("Start",true);
		thinCopAnimator.SetBool("Start",true);
	}
}
