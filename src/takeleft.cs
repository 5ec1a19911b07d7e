/*
 * Stops the game for a left-swipe prompt when an object tagged frontcollider enters the trigger.
 * Start finds its scene references by name, including the dialog and sound controller. On entry it
 * hides the pause button, starts the left arrow and, on one specific road piece only, shows the
 * jump hint. After one frame it freezes time, raises the tutorial pause flag, gives the drone
 * Tlorr 0 and plays the sound.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class takeleft : MonoBehaviour {
	public GameObject Direction;
	
	public float timeAtLastFrame;
	
	public float timeAtCurrentFrame;
	
	public float deltaTime ;
	public AnimationState currentState;
	
	public bool isPlaying;
    public float startTIme;
    public float accumTime;
	
	public droneScript drone;
	
	public GUITexture training;
    public GUITexture trainingswipeL;
	
	public GameObject pause;
	public Animator directionAnim;
	
	public SoundController sC;


    public UiManager uiMan;
	
	public GameObject tutorialDialog;
	
	public string dialog;

    public InGameUI inGameUI;
    public GameObject skipIntro;
	

	public GameObject gameScreen;	
	public virtual void Start (){
	// This text is shown only by the named road piece checked in OnTriggerEnter.
	dialog =  "you can jump over small objects.";
	uiMan =  (UiManager) GameObject.Find("UIManager").GetComponent(typeof(UiManager));
	drone = (droneScript) uiMan.drone.transform.root.gameObject.GetComponent(typeof(droneScript));
	inGameUI  = (InGameUI) GameObject.Find("UIManager").GetComponent(typeof(InGameUI));
	
	
	
	
	gameScreen = GameObject.Find("GameScreen/Panel");
	
		tutorialDialog = ((GameScreen) gameScreen.GetComponent(typeof(GameScreen))).tutorialDialog;
		
	
	sC =(SoundController) GameObject.Find("UIManager").GetComponent(typeof(SoundController));
	
	
	}
	
	public virtual IEnumerator OnTriggerEnter (Collider oth){
		
		

            if (oth.gameObject.tag == "" + "frontcollider")
            {
	((GameScreen )gameScreen.GetComponent(typeof(GameScreen))).pauseButtonActive(false);
	
	// The trigger's grandparent must carry exactly this name; elsewhere only the arrow appears and
	// no dialog is shown.
	if(this.transform.parent.parent.gameObject.name == "Straight_Road_Tutorial_5")
	{
	tutorialDialog.SetActive(true);

    	tutorialDialog.transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = dialog;
        ((GameScreen )gameScreen.GetComponent(typeof(GameScreen))).jumpActionAllowed.SetActive(true);
			
		
	}

	
    Direction.gameObject.SetActive(true);
    directionAnim = (Animator)Direction.GetComponent(typeof(Animator));
	directionAnim.SetBool("left",true);
    // Waits one frame so the activated dialog and arrow appear before timeScale drops to zero.
    yield return null;
	Time.timeScale = 0;
	inGameUI.TutorialPause = true;
    isPlaying = true;
	// Left is Tlorr 0; the other direction triggers use 1, 2 and 3.
	drone.Tlorr = 0;
	sC.swipeleft();
            }
	}
	
	
	/// <summary>
	/// realtimeSinceStartup keeps counting while frozen, so deltaTime stays usable during the
	/// pause.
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
