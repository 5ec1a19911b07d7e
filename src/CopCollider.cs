/*
 * Watches for cops passing through this trigger while the player is ducking. When that happens it
 * counts a mission step, plays the cop's collide animation and shows a feedback text for one
 * second. The droneScript is looked up through UiManager on enable and again in reset.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class CopCollider : MonoBehaviour
{
	public bool hit;

	public GameObject hittruck;

	public UiManager uiMan;

	public droneScript droneScr;

	public gameCam cam;

	public roadManager roadMan;

	public GameObject feedbackText;

	public virtual void Start()
	{
	}

	public virtual void OnEnable()
	{
		uiMan = (UiManager)GameObject.Find("UIManager").GetComponent(typeof(UiManager));
		droneScr = (droneScript)uiMan.drone.transform.root.GetComponent(typeof(droneScript));
	}

	/// <summary>
	/// Because it returns IEnumerator, Unity runs this trigger handler as a coroutine, which allows
	/// the one-second wait.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(Collider oth)
	{
		if (oth.gameObject.tag == "Cop" && droneScr.ducking)
		{
			// Each qualifying pass adds 1 to both the slide-under-cop and the slide-and-destroy
			// mission counters.
			MissionManager.Instance.TrackSlideUnderCop(1L);
			MissionManager.Instance.TrackSlideAndDestroyObstacles(1L);
			((Obstacle)oth.transform.GetComponent(typeof(Obstacle))).Anim.SetBool("Collide", true);
			feedbackText.SetActive(true);
			((Text)feedbackText.GetComponent(typeof(Text))).text = "Aila!";
			((Animator)feedbackText.GetComponent(typeof(Animator))).SetInteger("State", 2);
			yield return new WaitForSeconds(1f);
			feedbackText.SetActive(false);
		}
	}

	public virtual void reset()
	{
		// Fetches the droneScript again from the drone's root object, so a replaced drone is
		// picked up.
		droneScr = (droneScript)uiMan.drone.transform.root.GetComponent(typeof(droneScript));
	}
}
