/*
 * Ends the resume countdown: it restores normal time unless a tutorial pause holds it, shows the
 * pause button and hides the parent object.
 */
using System;
using UnityEngine;

[Serializable]
public class CountDown : MonoBehaviour
{
	public InGameUI ingameUI;

	public virtual void Start()
	{
	}

	public virtual void Disable()
	{
		if (!ingameUI.TutorialPause)
		{
			Time.timeScale = 1f;
		}
		ingameUI.showPauseButton();
		gameObject.transform.parent.gameObject.SetActive(false);
	}

	public virtual void Main()
	{
	}
}
