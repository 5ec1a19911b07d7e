/*
 * Stops the game for a jump prompt when an object tagged frontcollider enters the trigger. Start
 * finds the UI manager, drone, game screen panel, its tutorial dialog and the sound controller by
 * scene name. On entry it hides the pause button, always shows the dialog, and starts the up
 * arrow. After one frame it zeroes timeScale, gives the drone Tlorr 2, plays the sound and sets
 * the tutorial pause flag.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class takejump : MonoBehaviour {

	public GameObject Direction;
	
	public float timeAtLastFrame;
	
	public float timeAtCurrentFrame;
	
	public float deltaTime ;
	
	public AnimationState currentState;

	public bool isPlaying;

	public float startTIme;

	public float accumTime;

	public droneScript drone;

	public GameObject pause;

	public SoundController sC;

	public UiManager uiMan;

	public Animator directionAnim;

	public GameObject tutorialDialog;

	public string dialog;

	public InGameUI inGameUI;
	
	public GameObject gameScreen;

	public virtual void Start (){
		
	uiMan =  (UiManager) GameObject.Find("UIManager").GetComponent(typeof(UiManager));
	drone = (droneScript) uiMan.drone.transform.root.gameObject.GetComponent(typeof(droneScript));
	dialog =  "Swipe up to jump";
	inGameUI  = (InGameUI) GameObject.Find("UIManager").GetComponent(typeof(InGameUI));
	gameScreen = GameObject.Find("GameScreen/Panel");
	
	// Unlike the slide trigger, the dialog object is taken from the GameScreen component instead
	// of the Inspector.
	tutorialDialog = ((GameScreen) gameScreen.GetComponent(typeof(GameScreen))).tutorialDialog;
	sC =(SoundController) GameObject.Find("UIManager").GetComponent(typeof(SoundController));
	}
	
	public virtual IEnumerator OnTriggerEnter (Collider oth){
		
		

           if (oth.gameObject.tag == "" + "frontcollider")
            {
	((GameScreen )gameScreen.GetComponent(typeof(GameScreen))).pauseButtonActive(false);
	tutorialDialog.SetActive(true);

    tutorialDialog.transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = dialog;
	Direction.gameObject.SetActive(true);
    directionAnim = (Animator)Direction.GetComponent(typeof(Animator));
	directionAnim.SetBool("up",true);
    // The frame is skipped before freezing; with timeScale zero, later scaled-time code stops
    // advancing.
    yield return null;
	Time.timeScale = 0;
    isPlaying = true;
	drone.Tlorr = 2;
	sC.swipeleft();
    inGameUI.TutorialPause = true;
            }
	}
	
	
	/// <summary>
	/// Real-time gap between frames, still valid while timeScale is zero.
	/// </summary>
	public virtual void Update (){
	timeAtCurrentFrame = Time.realtimeSinceStartup;
	deltaTime = timeAtCurrentFrame - timeAtLastFrame;
	timeAtLastFrame = timeAtCurrentFrame;
	}
	
	/// <summary>
	/// Runs before Start on the first enable and again on each re-enable.
	/// </summary>
	public virtual void OnEnable (){
	
	uiMan =  (UiManager) GameObject.Find("UIManager").GetComponent(typeof(UiManager));
	drone = (droneScript) uiMan.drone.transform.root.gameObject.GetComponent(typeof(droneScript));
	}
}
