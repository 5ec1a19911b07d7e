/*
 * Stores a child text reference; Start, Update1 and Main are empty.
 */
using UnityEngine;

[System.Serializable]
[ExecuteInEditMode]
public class coincountmainscreen : MonoBehaviour{

	public GameObject childtext;
	public virtual void Start(){

	}

	public virtual void Update1(){

	}

	public virtual void Main(){

	}
}
