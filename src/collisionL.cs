/*
 * Side trigger that records the last obstacle, stumble post, train or tunnel it touches in
 * hittruck and raises hit. The front collision trigger reads hittruck to skip objects already hit
 * from this side.
 */
using UnityEngine;
//custom
using Core;

[System.Serializable]
public class collisionL : MonoBehaviour{
	public bool hit;
	public droneScript droneScr;
	public float time;
	public GameObject colF;
	public UiManager uiMan;
	public GameObject hittruck;

	public virtual void OnEnable(){
		uiMan = (UiManager)GameObject.Find("UIManager").GetComponent(typeof(UiManager));
		droneScr = (droneScript)uiMan.drone.transform.root.GetComponent(typeof(droneScript));
	
	

			}

	public virtual void OnTriggerEnter(Collider oth){
		
		if ((((oth.gameObject.tag == "obstacle") || (oth.gameObject.tag == "Stumblepost")) || (oth.gameObject.tag == "train")) || (oth.gameObject.tag == "tunnel"))
			{if (!(Core.Singleton<PowerUpManager>.Instance[PowerUpManager.Instance.SkyDrive].IsActive) && 
				 !(droneScr.instaground == oth.GetComponent<Collider>().gameObject)  &&
				 !(oth.GetComponent<Collider>().gameObject.name == "Shield") && !(droneScr.ground.name == "Straight_Road_Tutorial"))
			{
				hit = true;
				time = 0;
				hittruck = oth.GetComponent<Collider>().gameObject;
			}
		}
	
	}

	public virtual void Update(){
		if (hit){
			time += Time.deltaTime;
			// hit clears once more than 0.1 seconds have passed; hittruck keeps its value.
			if (!((time <= .1f))){
				time = 0;
				hit = false;
			}
		}
	}

	/// <summary>
	/// Re-reads droneScr and needs uiMan from OnEnable first.
	/// </summary>
	public virtual void reset() => droneScr = (droneScript)uiMan.drone.transform.root.GetComponent(typeof(droneScript));

	public virtual void Main(){}
}
