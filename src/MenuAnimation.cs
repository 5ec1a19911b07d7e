/*
 * A component with no behaviour: its only member, Main, is empty.
 */
using System;
using UnityEngine;

[Serializable]
public class MenuAnimation : MonoBehaviour
{
	public virtual void Main()
	{
	}
}
