/*
 * Sets HidePanel on the score panel's animator when this object's collider is clicked.
 */
using System;
using UnityEngine;

[System.Serializable]
public class ScoreInfoButton : MonoBehaviour
{
	public Animator scorePanelAnim;

	public virtual void OnMouseDown()
	{
		scorePanelAnim.SetBool("HidePanel", true);
	}
}
