using UnityEngine;

[System.Serializable]
public class highScoreShadow : MonoBehaviour {
	public highScoreShadow()
	{
	}

	// Use this for initialization
	public virtual void Start () 
	{
		
	}
	
	// Update is called once per frame
	public virtual void Update () 
	{
		((UnityEngine.UI.Text)( transform.GetComponent(typeof(UnityEngine.UI.Text)) )).text = ((UnityEngine.UI.Text)( transform.parent.GetComponent(typeof(UnityEngine.UI.Text)) )).text;
	}
}
