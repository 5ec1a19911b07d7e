/*
 * Hides its own game object when Remove is called.
 */
using UnityEngine;

[System.Serializable]
public class StartScreenBlack : MonoBehaviour {
	
	public virtual void Remove() {
		
		gameObject.SetActive(false);
	}
	
	
	public virtual void Main() {}
}
