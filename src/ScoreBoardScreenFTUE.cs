/*
 * Plays the score board's tutorial animation only the first time the screen is shown, recording
 * this in the PlayerPrefs key "scoreBoardScreen".
 */
using UnityEngine;

[System.Serializable]
public class ScoreBoardScreenFTUE : MonoBehaviour
{
	public  GameObject score;

	public  GameObject scoreTutorialPanel1;

	public  GameObject coinCount;

	public  GameObject HighScore;

	public  GameObject Upgrade;

	public  GameObject LoadingAnim;

	public  GameObject facebookPanel;

	public  GameObject facebookPanelFTUE;

	public  GameObject tutorialPanel1;

	public  GameObject tutorialPanel2;

	public  GameObject distance;

	public  GameObject uiManager;

	public  GameObject MissionScreen;

	public ScoreBoardScreenFTUE()
	{
	}

	public virtual void Start()
	{
		uiManager = GameObject.Find("UIManager");
	}

	public virtual void OnEnable()
	{
		// GetInt returns 0 when the key is missing, so the tutorial plays on the first enable, and
		// writing 1 turns it off for every later enable.
		if (PlayerPrefs.GetInt("scoreBoardScreen") == 0)
		{
			((Animator)transform.GetComponent(typeof(Animator))).SetBool("Tutorial", true);
			PlayerPrefs.SetInt("scoreBoardScreen", 1);
		}
		else
			((Animator)transform.GetComponent(typeof(Animator))).SetBool("Tutorial", false);
	}

	public virtual void tutorialPane2Active()
	{
	}

	public virtual void tutorialPane2DeActive()
	{
		// Sets the same flag as OnEnable, so the tutorial is not shown again.
		PlayerPrefs.SetInt("scoreBoardScreen", 1);
	}

	public virtual void Main()
	{
	}
}
