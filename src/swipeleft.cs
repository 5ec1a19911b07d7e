/*
 * Holds values set in the inspector: intro strings, an offset and a speed that defaults to 12.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;
using UnityEngine.UI;

[Serializable]
public class swipeleft : MonoBehaviour
{
	public string[] intro;
	public float off;
	public int speed = 12;
	
	public virtual void Start()
	{
	}
	
	public virtual void Main()
	{
	}
}
