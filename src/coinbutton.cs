/*
 * Stores a child text reference; Start, Update and Main are empty.
 */
using UnityEngine;

[System.Serializable]
[ExecuteInEditMode]
public class coinbutton : MonoBehaviour{

	public GameObject childtext;
	public virtual void Start(){

	}

	public virtual void Update(){
		
	}

	public virtual void Main(){

	}
}
