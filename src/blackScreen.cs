/*
 * Only holds UiManager and InGameUI references; its lifecycle methods do nothing.
 */
using UnityEngine;

[System.Serializable]
public class blackScreen : MonoBehaviour{

	public UiManager scor;

	public InGameUI UIControl;	
	public virtual void Start(){

	}
	public virtual void OnEnable(){

	}
	public virtual void Main(){

	}
}
