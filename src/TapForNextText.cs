/*
 * Runs an in-road tutorial checkpoint. When the front collider of the player enters this trigger,
 * the dialog opens, the pause button is disabled, and the named cube nearly freezes time and
 * starts showing lines from dialogs. Update advances lines on a timer that is rescaled back to
 * roughly real seconds. After the last line it restores time, re-enables pause and clears the
 * collision flag. On the _00 road it also ends the tutorial. OnEnable resets the counters, so the
 * checkpoint can fire again each time it is enabled.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using UnityEngine.UI;

[System.Serializable]
public class TapForNextText : MonoBehaviour {
	public GameObject Direction;
	
	public float timeAtLastFrame;
	public float timeAtCurrentFrame;
	public float deltaTime;
	public AnimationState currentState;
	public bool isPlaying;
	public float startTIme;
	public float accumTime;
	public droneScript drone;
	public GameObject pause;
	public SoundController sC;
	public UiManager uiMan;
	public GameObject tutorialDialog;
	public string[] dialogs;

	public GameObject coinCollection;
	public int count =0;
	public int totalNoText;
	public float timer = 0;
	public bool collided =false;
	
	public InGameUI inGameUI;
	public collision colf;

	public GameObject tutorialPowerUpsImage;
	public GameObject tutorialPowerUpsImage2;
	public GameObject Skipintro;
	

	public void Start()
	{
		uiMan = (UiManager)GameObject.Find("UIManager").GetComponent(typeof(UiManager));
		drone =(droneScript)uiMan.drone.transform.root.gameObject.GetComponent(typeof(droneScript));
	

		inGameUI = (InGameUI)GameObject.Find("UIManager").GetComponent(typeof(InGameUI));

	}

	/// <summary>
	/// Unity runs an IEnumerator trigger handler as a coroutine. The yield delays the flags below
	/// by one frame.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(Collider oth) {
		if(oth.gameObject.tag == "frontcollider" && collided == false)
		{
			tutorialDialog.SetActive(true);	
			inGameUI.TutorialPause = true;
			GameScreen gs = GameObject.Find("GameScreen/Panel").GetComponent(typeof(GameScreen)) as GameScreen;
			gs.pauseButtonActive(false);
			
			if(transform.parent.parent.gameObject.name == "Straight_Road_Tutorial_7")
			{
				Core.Singleton<PowerUpManager>.Instance[Core.Singleton<PowerUpManager>.Instance.Shield].Deactivate();
				Core.Singleton<PowerUpManager>.Instance[Core.Singleton<PowerUpManager>.Instance.Shoot].Deactivate();
			}
			
			// Only Straight_Road_Tutorial_7 switches off shield and shoot and shows the first
			// power-up image.
			if(count == 0 && (transform.parent.parent.gameObject.name == "Straight_Road_Tutorial_7"))
				tutorialPowerUpsImage.SetActive(true);
			
			// Only the object named CubeTapForNextText starts the text sequence. Other triggers
			// just open the dialog.
			if(this.gameObject.name == "CubeTapForNextText" && count < totalNoText )
			{
				Text dialogText = (Text)tutorialDialog.transform.Find("Text").GetComponent(typeof(Text));
				dialogText.text = dialogs[0];
				// Near-zero timeScale freezes gameplay while dialogs show. Update compensates in
				// its timer.
				UnityEngine.Time.timeScale = 0.00001f;
				
				drone.delaystart = 5;
				yield return null;
				isPlaying    = true;
				drone.Tlorr = 6;
				collided = true;
				timer = 0;
			}
		}
	}
	
	public void Update()
	{
		if(collided)
		{
			// deltaTime is scaled by timeScale, so multiplying by 100000 undoes the 0.00001 scale.
			// A 1/60 s real frame adds about 0.0167.
			timer += UnityEngine.Time.deltaTime*100000;

			if(transform.parent.parent.gameObject.name != "Straight_Road_Tutorial_8")
			{
				// Each line stays up just over one second. On the Straight_Road_Tutorial_8 road,
				// Update never advances text; only calls to nextText do.
				if (timer>1 && count < totalNoText  && timer < 15)
				{
					nextText();
					timer = 0;
				}
				else if(count == totalNoText && timer>2)
				{
					// Pushing count past totalNoText makes this block run once.
					count++;
					Time.timeScale = 1;
					GameScreen gs = GameObject.Find("GameScreen/Panel").GetComponent(typeof(GameScreen)) as GameScreen;
					gs.pauseButtonActive(true);
					colf.hit = false;
					tutorialDialog.SetActive(false);
					if(transform.parent.parent.gameObject.name == "Straight_Road_Tutorial_00")
					{
						Core.Singleton<GameStateManager>.Instance.TutorialEnd();
						PlayerPrefs.SetInt("tutorial",0);
						Skipintro.SetActive(false);	
					}
					
				}
			} else
			{
				if (timer > 15)
			 	{
					timer = 0;
				}	
			}
			
		}
	}
	
	
	
	public void OnEnable()
	{
		count =0;
		totalNoText = dialogs.Length;
		uiMan = (UiManager)GameObject.Find("UIManager").GetComponent(typeof(UiManager));
		drone =(droneScript)uiMan.drone.transform.root.gameObject.GetComponent(typeof(droneScript));
		timer = 0;
		collided = false;
	}

	public virtual void nextText() {
		// count is increased before indexing, so with three dialogs the lines go [0], [1], [2].
		// The third call only sets count to 3, which ends the sequence.
		count = count+1;
		if(count < totalNoText ) {
			
			Text dialogText =(Text)tutorialDialog.transform.Find("Text").GetComponent(typeof(Text));
			dialogText.text = dialogs[count];
			if(count == 1 && transform.parent.parent.gameObject.name == "Straight_Road_Tutorial_7")
			{
				tutorialPowerUpsImage2.SetActive(true);
				tutorialPowerUpsImage.SetActive(false);
			}
			else
				if(transform.parent.parent.gameObject.name == "Straight_Road_Tutorial_7")
					tutorialPowerUpsImage2.SetActive(false);
			
		}
		timer = 0;
		
	}
	
	public  void lastdialog()
	{
		tutorialDialog.SetActive(true);	
		GameScreen gs = GameObject.Find("GameScreen/Panel").GetComponent(typeof(GameScreen)) as GameScreen;
		gs.pauseButtonActive(true);
		tutorialPowerUpsImage.SetActive(false);	
		Text dialogText =(Text)tutorialDialog.transform.Find("Text").GetComponent(typeof(Text));
		// Shows a fixed final line and re-enables the pause button, without touching time scale.
		dialogText.text = "Click the ‘Save me’ button to use the Heart.";
	}

	public void deactivatePowerupsPopUp()
	{
		tutorialPowerUpsImage.SetActive(false);
		tutorialPowerUpsImage2.SetActive(false);
	}
	
	public virtual void Main() {}
}
