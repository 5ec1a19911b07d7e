/*
 * Stops the game for a slide prompt when an object tagged frontcollider enters the trigger. It
 * hides the pause button, may show the dialog text, and starts the down arrow animation. After one
 * frame it sets timeScale to zero and raises the tutorial pause flag. Update measures real-time
 * frame gaps, which keep advancing while the game is frozen.
 */
using UnityEngine;
using System.Collections;


[System.Serializable]
public class takeduck : MonoBehaviour {

	public GameObject Direction;
	
	public float timeAtLastFrame;
	
	public float timeAtCurrentFrame;
	
	public float deltaTime ;
	
	public AnimationState currentState;public bool isPlaying;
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
	
	public bool duckActionDisplay  = false;
        
	public bool duck = false;	

	public virtual void Start (){
		
	uiMan =  (UiManager) GameObject.Find("UIManager").GetComponent(typeof(UiManager));
	drone = (droneScript) uiMan.drone.transform.root.gameObject.GetComponent(typeof(droneScript));
	dialog = "swipe down to slide.";
    inGameUI  = (InGameUI) GameObject.Find("UIManager").GetComponent(typeof(InGameUI));
	gameScreen = GameObject.Find("GameScreen/Panel");

	}
	
	public virtual IEnumerator OnTriggerEnter (Collider oth){
		
		

        // The empty-string prefix changes nothing; only the exact tag frontcollider starts the
        // sequence.
        if (oth.gameObject.tag == "" + "frontcollider")
        {		
	((GameScreen )gameScreen.GetComponent(typeof(GameScreen))).pauseButtonActive(false);
	 	// duckActionDisplay defaults to false, and tutorialDialog is not looked up here, so both
	 	// come from the Inspector.
	 	if(duckActionDisplay)
	{
	tutorialDialog.SetActive(true);

    tutorialDialog.transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = dialog;
	
	}
    Direction.gameObject.SetActive(true);
    directionAnim = (Animator)Direction.GetComponent(typeof(Animator));
	directionAnim.SetBool("down",true);
    // Yielding one frame lets the dialog and arrow activate before the game is frozen.
    yield return null;
	Time.timeScale = 0;
    sC.swipeleft();
    isPlaying = true;
	// Each direction trigger sends the drone its own Tlorr value: slide 3, jump 2, right 1, left
	// 0.
	drone.Tlorr = 3;
    inGameUI.TutorialPause = true;
            }
	}
	
	
	/// <summary>
	/// realtimeSinceStartup ignores timeScale; the first deltaTime equals all time since startup,
	/// since timeAtLastFrame starts at 0.
	/// </summary>
	public virtual void Update (){
	timeAtCurrentFrame = Time.realtimeSinceStartup;
	deltaTime = timeAtCurrentFrame - timeAtLastFrame;
	timeAtLastFrame = timeAtCurrentFrame;
	}
	
	/// <summary>
	/// OnEnable runs before Start, so these lookups also give the first references.
	/// </summary>
	public virtual void OnEnable (){
	
	uiMan =  (UiManager) GameObject.Find("UIManager").GetComponent(typeof(UiManager));
	drone = (droneScript) uiMan.drone.transform.root.gameObject.GetComponent(typeof(droneScript));
	}
}
