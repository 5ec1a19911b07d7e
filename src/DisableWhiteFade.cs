/*
 * Sets this image's alpha back to fully opaque each time it is enabled; disable hides the object
 * again.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class DisableWhiteFade : MonoBehaviour
{
	public float time;

	public virtual void OnEnable()
	{
		Color color = ((Image)gameObject.GetComponent(typeof(Image))).color;
		color.a = 1;
		((Image)gameObject.GetComponent(typeof(Image))).color = color;
		time = 1;
	}

	public virtual void disable()
	{
		gameObject.SetActive(false);
	}
}
