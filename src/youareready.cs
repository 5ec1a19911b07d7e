/*
 * Offers a destroy method that only deactivates this object; Start does nothing.
 */
using UnityEngine;
[System.Serializable]
public class youareready : MonoBehaviour {
	

	public virtual void Start (){
	
	}
	
	
	public virtual void destroy (){
	
	gameObject.SetActive(false);
	
	}
}
