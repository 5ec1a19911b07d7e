/*
 * Turns the sky sphere about its Y axis by the road's curvature, added up each frame.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class SkyBoxSphere : MonoBehaviour
{
	public  float time;

	public  roadManager roadman;

	public  float varx;

	public  bool collide;

	public  Material mat;

	public SkyBoxSphere()
	{
	}

	public virtual void OnEnable()
	{
		// The angle and varx start at zero on each enable.
		transform.localEulerAngles = new Vector3(0, 0, 0);
		varx = 0;
		time = 0;
	}

	public virtual void Update()
	{
		// Rotation only runs while timeScale is exactly 1; a curvature of 0.01 adds 2.5 degrees
		// per frame.
		if (!collide && Time.timeScale == 1)
		{
			varx += roadman.curvature * 250;
			transform.localEulerAngles = new Vector3(0, varx, 0);
		}
	}

	public virtual void Main()
	{
	}
}
