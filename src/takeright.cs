/*
 * Stops the game for a right-swipe prompt when an object tagged frontcollider enters the trigger.
 * It plays the sound first, starts the right arrow and hides the pause button. After one frame it
 * zeroes timeScale, gives the drone Tlorr 1 and sets the tutorial pause flag. The sound controller
 * is not looked up here, so it comes from the Inspector.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class takeright : MonoBehaviour {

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
		
	dialog =  "Mech incoming! Take the ramp.";
	
	uiMan =  (UiManager) GameObject.Find("UIManager").GetComponent(typeof(UiManager));
	drone = (droneScript) uiMan.drone.transform.root.gameObject.GetComponent(typeof(droneScript));
	inGameUI  = (InGameUI) GameObject.Find("UIManager").GetComponent(typeof(InGameUI));
	gameScreen = GameObject.Find("GameScreen/Panel");
	
	}
	
	public virtual IEnumerator OnTriggerEnter (Collider oth){
		
	

        if (oth.gameObject.tag == "" + "frontcollider")
        {
	
	// sC must already be assigned in the Inspector, since Start does not find it.
	sC.swipeleft();
    Direction.gameObject.SetActive(true);
    directionAnim = (Animator)Direction.GetComponent(typeof(Animator));
	directionAnim.SetBool("right", true);
	((GameScreen )gameScreen.GetComponent(typeof(GameScreen))).pauseButtonActive(false);
    // One frame passes so the arrow shows before the game freezes.
    yield return null;
	Time.timeScale = 0;
    isPlaying = true;
	drone.Tlorr = 1;
    inGameUI.TutorialPause = true;
            }
	}
	
	
	/// <summary>
	/// Real-time gap between frames, unaffected by timeScale.
	/// </summary>
	public virtual void Update (){
	timeAtCurrentFrame = Time.realtimeSinceStartup;
	deltaTime = timeAtCurrentFrame - timeAtLastFrame;
	timeAtLastFrame = timeAtCurrentFrame;
	}
	
	public virtual void OnEnable (){
	
	uiMan =  (UiManager) GameObject.Find("UIManager").GetComponent(typeof(UiManager));
	drone = (droneScript) uiMan.drone.transform.root.gameObject.GetComponent(typeof(droneScript));
	}
}
