/*
 * Passes this child's trigger hits to the parent's Lorry and re-enables its collider on each
 * enable.
 */
using UnityEngine;
[System.Serializable]
public class TruckChild : MonoBehaviour {

	
	
	public virtual void OnTriggerEnter (Collider oth){
	((Lorry) transform.parent.gameObject.GetComponent(typeof(Lorry))).TriggerEnter(oth);
	}
	
	public virtual void OnEnable (){
	GetComponent<Collider>().enabled = true;
	}
}
