/*
 * Each frame, even in edit mode, moves this element left by the width of its parent's Text child
 * plus offset.
 */
using UnityEngine;

[System.Serializable]
[ExecuteInEditMode]
public class distancecountGameScreen : MonoBehaviour{

	public GameObject childtext;

	public float offset;

	public virtual void Start(){

	}

	public virtual void Update()=> GetComponent<RectTransform>().anchoredPosition = new Vector2(-offset - ((RectTransform)transform.parent.Find("Text").GetComponent(typeof(RectTransform))).sizeDelta.x, 0);

	public virtual void Main(){

	}
}
