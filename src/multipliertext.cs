/*
 * Update1 sets this RectTransform's width to the child Text's width plus 10 and its height to 30,
 * leaving a margin around the text.
 */
using UnityEngine;
[System.Serializable]
[ExecuteInEditMode]
public class  multipliertext : MonoBehaviour
{
	
	public  GameObject childtext;
	
	// Use this for initialization
	public virtual void Start()
	{
		
	}
	
	public virtual void Update1 () 
	{
		((RectTransform)( transform.GetComponent(typeof(RectTransform)) )).sizeDelta = new Vector2( 10 + ((RectTransform)( transform.Find("Text").GetComponent(typeof(RectTransform)) )).sizeDelta.x, 30f);
		
		
	}
}
