/*
 * Keeps this RectTransform's width at the child text's width plus offset, every frame and in edit
 * mode.
 */
using UnityEngine;

[System.Serializable]
[ExecuteInEditMode]
public class distancecount : MonoBehaviour {

	
	public GameObject childtext;
	
	public float offset;
	
	public virtual void Start(){
	}

	public virtual void Update() => GetComponent<RectTransform>().sizeDelta = new Vector2(childtext.GetComponent<RectTransform>().sizeDelta.x+offset, GetComponent<RectTransform>().sizeDelta.y);

	public virtual void Main(){
		
	}
}
