/*
 * Drives the player's hovering scooter in a lane runner. While the game is running, Update
 * refreshes the ground info and ages the stumble window, then calls checkposition, which raycasts
 * the ground and sets the height and the camera target. Update then adds distance and score
 * through ApplySteering. After a four-second start delay it reads touch swipes in GetInput, slides
 * toward the chosen lane in movest and checks collisions. Lane state is strap (-1, 0 or 1), with
 * prevstrap as the lane to fall back to. Swipes only set these fields and restart straptime, and
 * movest does the actual sliding. Side hits go through StumbleFun, which can end the run on a
 * repeated stumble; a front hit or that crash calls endgame once, and endgame hands over to the
 * save-me flow.
 */
using System;
using Boo.Lang;
using UnityEngine;
using System.Collections;
using UnityScript.Lang;
using UnityEngine.UI;

[Serializable]
public class droneScript : MonoBehaviour
{
	/// <summary>
	/// World position of this object, copied each frame by checkposition while not crashed.
	/// </summary>
	public Vector3 dronePos;
	public GameObject ground;
	/// <summary>
	/// Long downward ray from 14 units above droneDum (75 units long), used to find the ground
	/// object and the surface height that droneDum hovers over.
	/// </summary>
	public RaycastHit wh;
	/// <summary>
	/// Short ray from 7 units above joint, 7.841694 long, so it only hits a surface about 0.84
	/// units or less below joint; used to lock onto tunnels and ramps.
	/// </summary>
	public RaycastHit wh1;
	/// <summary>
	/// Ray from 14 units above droneDum, 14.841694 long, so it hits anything from there down to
	/// about 0.84 below droneDum; while it misses, checkposition pulls droneDum down toward the
	/// ground.
	/// </summary>
	public RaycastHit wh2;
	public GameObject shield;
	public bool linenExplo;
	/// <summary>
	/// Moving anchor whose local x is the lane offset and whose y is the hover height; the camera
	/// target follows it.
	/// </summary>
	public Transform droneDum;
	public LayerMask mask;
	public bool isCrashed;
	public bool isShieldCrashed;
	/// <summary>
	/// Time spent on the current lane slide; movest stops once it reaches maxstraptime, and each
	/// accepted swipe resets it to 0.
	/// </summary>
	public float straptime;
	public float straptimeY;
	/// <summary>
	/// Current lane, -1, 0 or 1; movest moves droneDum toward local x = strap * 18.
	/// </summary>
	public float strap;
	public float strapvelo;
	public float smoothstrap;
	public float strapy;
	/// <summary>
	/// Length of a lane slide in straptime units (0.3 by the constructor); the lerp factor in
	/// movest is straptime / maxstraptime.
	/// </summary>
	public float maxstraptime;
	public float maxstraptimeY;
	/// <summary>
	/// Lane before the last change; StumbleFun and shieldStumble restore strap to it after a side
	/// hit, and Update syncs it to strap about one second after a move.
	/// </summary>
	public int prevstrap;
	/// <summary>
	/// Seconds since the last lane change while moved is set; after more than one second Update
	/// clears moved and copies strap into prevstrap.
	/// </summary>
	public float movedtime;
	public bool moved;
	public float jumM;
	public bool jump;
	public bool jumpx;
	public bool jumpc;
	public float timejumpc;
	public float jumpSpeed;
	public float prevjumptime;
	public float prevjumptimeD;
	public float dist;
	/// <summary>
	/// Either 47 while HeadStart or SkyDrive is active, or 0; several branches compare against
	/// exactly these two values.
	/// </summary>
	public float boostHeight;
	public bool boost;
	public collision colf;
	public collisionL colL;
	public collisionL colR;
	/// <summary>
	/// Seconds since enable; input, lane sliding and collision checks only run once this passes 4.
	/// </summary>
	public float delaystart;
	protected Vector3 gravity;
	public float gravityc;
	public Vector2 startPos;
	public float startTimeS;
	public string obname;
	public float jumpdiff;
	public float jumpdiffdown;
	public float jumpamount;
	public Transform banko;
	public Transform joint;
	public Transform character;
	/// <summary>
	/// The constructor sets this to 6; nothing else here reads or writes it.
	/// </summary>
	public float comfortZone;
	public float maxSwipeTime;
	private bool swiped;
	public bool couldBeSwipe;
	public float prevtouchtime;
	public float ac;
	public string grname;
	public float dronebank;
	public float smoo;
	public Transform camTarget;
	public float relative;
	public GameObject cam;
	public SkyBoxSphere skyBox;
	public GameObject deadReplacement;
	private float resetTime;
	private float resetTimer;
	public int falls;
	public bool fallen;
	public Animator chasingCop;
	public int speed;
	public UiManager UiMan;
	public GameObject droneModel;
	public GameObject bullet;
	public float velo;
	public bool duckbool;
	public int stumble;
	/// <summary>
	/// Seconds since the last stumble; once it exceeds 5, Update clears the stumble count and
	/// restores speed.
	/// </summary>
	private float stumbleTime;
	public bool stumbleCount;
	public bool stumbleStatus;
	/// <summary>
	/// Seconds since the last stumble or crash; side hits are ignored until it exceeds 0.2, so a
	/// single contact cannot stumble on consecutive frames.
	/// </summary>
	public float stumbleTimeO;
	public bool outerstumble;
	public bool boostanim;
	public float shoottime;
	public bool shot;
	public GameObject lEngine;
	public GameObject rEngine;
	public roadManager roadMan;
	/// <summary>
	/// Road speed recorded at the last stumble; when the stumble window ends, Update restores the
	/// road to the larger of this and the level's speed.
	/// </summary>
	public float collideSpeed;
	public GameObject instaground;
	public Vector3 down;
	public bool rightleft;
	public bool jumpZ;
	public bool duckZ;
	public SoundController sC;
	/// <summary>
	/// Read from PlayerPrefs "shieldnumber" on enable; nothing else here reads it.
	/// </summary>
	public int shieldno;
	public GameObject Direction;
	/// <summary>
	/// Tutorial step selector; GetInput compares it with 0 to 6 and 8 to pick tutorial reactions,
	/// and -1 (set on enable) matches none of them.
	/// </summary>
	public int Tlorr;
	public GameObject pause;
	public GameObject training;
	public float swipeDirectiony;
	public float swipeDirectionx;
	public bool lerp;
	public bool startlerp;
	public bool isGlideOverRampTracked;
	public bool isGlideOverTunnelTracked;
	public float timeElapsed;
	public GameObject coinCollectionText;
	public string groundtag;
	public TapForNextText cubeTapForNextText;
	public TapForNextText cubeTapForNextTextTuEight;
	public TapForNextText cubeTapForNextTextTuOO;
	public GameObject headStartButton;
	private InGameUI inGameUI;
	/// <summary>
	/// Minimum touch movement in screen pixels, set to 15 on enable, before a drag counts as a
	/// swipe on either axis.
	/// </summary>
	private float swipeThreshold;
	public takePower takepower;
	public takeTapFTUEProfileScreen takeTapFTUE;
	public GameObject skipIntro;
	public GameObject daubleTap;
	public int idlerandom;
	public float smoothdampSpeed;
	public Animation anim1;
	public Animation anim2;
	public bool ducking;
	public bool isinVehicle;
	public GameObject feedbackText;
	public GameObject FX;
	public GameObject exust;
	public bool exustOn;
	public bool trackInput;
	/// <summary>
	/// Cleared as soon as a drag passes the swipe threshold, so only a still tap can count toward
	/// the shield double tap.
	/// </summary>
	public bool doubleTap;

	/// <summary>
	/// Default values for a fresh component; for public fields, serialized Inspector values replace
	/// these when the object loads, and OnEnable overrides several of them again (straptime becomes
	/// 0, stumbleTime 2).
	/// </summary>
	public droneScript() 
	{
		straptime = 2f;
		straptimeY = 2f;
		strapvelo = 500f;
		maxstraptime = 0.3f;
		maxstraptimeY = 0.5f;
		jumM = 1f;
		jumpc = true;
		jumpSpeed = 5f;
		gravity = Vector3.zero;
		jumpamount = 1f;
		comfortZone = 6f;
		maxSwipeTime = 2f;
		ac = 0.5f;
		resetTime = 3f;
		stumbleTime = 5f;
		// Straight down in world space; used as the direction of every ground raycast.
		down = Vector3.up * -1f;
	}
	public virtual void Start ()
	{
	}
	/// <summary>
	/// Resets run state each time the object is enabled, so a re-enabled scooter starts with no
	/// crash, no stumbles, no jump and an unlocked tunnel lerp. stumbleTime and stumbleTimeO start
	/// at 2, above the 0.2 guard, so side hits count right away.
	/// </summary>
	public virtual void OnEnable ()
	{
		exustOn = false;
		exust.SetActive(false);
		Tlorr = -1;
		lerp = false;
		startlerp = false;
		// Starts the stumble speed memory at the road's current speed, so the first stumble-window
		// expiry cannot restore a speed lower than the current one.
		collideSpeed = roadMan.speed;
		colL.hit = false;
		colR.hit = false;
		colf.hit = false;
		fallen = false;
		// One initial ground probe from 4 units above droneDum; here ground is the hit object
		// itself, while checkposition later uses the hit collider's parent instead.
		Physics.Raycast(droneDum.position + (Vector3.up * 4), down, out wh, 25, mask);
		shieldno = PlayerPrefs.GetInt("shieldnumber");
		stumbleTime = 2f;
		stumbleTimeO = 2f;
		gravityc = 0f;
		delaystart = 0f;
		skyBox.collide = false;
		isCrashed = false;
		isShieldCrashed = false;
		swiped = false;
		strap = 0f;
		straptime = 0f;
		dronebank = 0f;
		dist = 0f;
		timeElapsed = 0f;
		strap = 0f;
		jumpamount = 0f;
		jump = false;
		outerstumble = false;
		ducking = false;
		linenExplo = false;
		stumbleStatus = false;
		trackInput = true;
		doubleTap = true;
		if (wh.collider != null)
			ground = wh.collider.gameObject;
		inGameUI = (InGameUI)UiMan.GetComponent(typeof(InGameUI));
		training.SetActive(false);
		// Threshold in pixels; for example, a drag of 10 right and 20 up passes on y and is
		// treated as a vertical swipe because |20| > |10|.
		swipeThreshold = 15;
		character = UiMan.humanCharacter.transform.Find("Animator");
	}
	/// <summary>
	/// Per-frame ground and height logic, skipped entirely once crashed. It positions the camera
	/// target, casts three downward rays, picks the ground objects and then chooses one height
	/// rule. The order is: tunnel lock (lerp), then the normal fall toward the ground, then an
	/// instant snap while a duck is in progress.
	/// </summary>
	public virtual void checkposition()
	{
		if (!isCrashed) 
		{
			dronePos = transform.position;
			// Camera target x trails the lane offset at a reduced scale; with droneDum at local x
			// 18 (right lane) the target sits at 18 / 1.15, about 15.65.
			camTarget.localPosition = new Vector3(droneDum.localPosition.x / 1.15f, camTarget.localPosition.y, camTarget.localPosition.z);
			camTarget.localPosition = new Vector3(camTarget.localPosition.x, Mathf.SmoothStep(camTarget.localPosition.y, droneDum.localPosition.y, 0.5f), camTarget.localPosition.z);
			camTarget.position = new Vector3(camTarget.position.x, camTarget.position.y, banko.Find("Scooter_Mesh").position.z);
			// All three rays use mask, so only those layers count as ground.
			Physics.Raycast(droneDum.position + (Vector3.up * 14), down, out wh, 75, mask);
			Physics.Raycast(joint.position + (Vector3.up * 7), down, out wh1, 7.841694f, mask);
			Physics.Raycast(droneDum.position + (Vector3.up * 14), down, out wh2, 14.841694f, mask);
			if (wh.collider != null)
			{
				// ground is the parent of the hit collider; obname and groundtag in Update come
				// from it, while instaground keeps the collider's own object for tag checks.
				ground = wh.collider.transform.parent.gameObject;
				instaground = wh.collider.gameObject;
			}
			else
			{
				// Second try 5 units ahead along forward, so a gap directly below still finds the
				// next surface; if both miss, ground and instaground keep their previous values.
				Physics.Raycast((droneDum.position + (Vector3.up * 14)) + (transform.forward * 5), down, out wh, 75, mask);
				if (wh.collider)
				{
					ground = wh.collider.transform.parent.gameObject;
					instaground = wh.collider.gameObject;
				}
			}
			if (Core.Singleton<PowerUpManager>.Instance[Core.Singleton<PowerUpManager>.Instance.HeadStart].IsActive || Core.Singleton<PowerUpManager>.Instance[Core.Singleton<PowerUpManager>.Instance.SkyDrive].IsActive)
			{
				// Boost height is used as a target y in world units while HeadStart or SkyDrive is
				// active.
				boostHeight = 47;
				FX.SetActive(true);
			}
			else
			{
				boostHeight = 0;
				boostanim = false;
				FX.SetActive(false);
			}
			if (boostHeight == 47)
			{
				// Eases toward the boost height by 10 percent of the remaining gap each frame;
				// from y 7 the next frame is 7 + 0.1 * 40 = 11.
				droneDum.position = new Vector3(droneDum.position.x, Mathf.Lerp(droneDum.position.y, boostHeight, 0.1f), droneDum.position.z);
			}
			if (!boostanim && boostHeight == 47)
				boostanim = true;
			else if (instaground.tag == "tunnel" || instaground.tag == "skydriveRamp")
			{
				// Over a tunnel or ramp the lock is armed but not engaged; it engages only once
				// wh1 sees a surface close below joint.
				startlerp = true;
				isGlideOverRampTracked = false;
				if (!isGlideOverTunnelTracked)
					isGlideOverTunnelTracked = true;
			}
			else
			{
				// Leaving tunnel or ramp ground releases the height lock and both glide flags.
				lerp = false;
				startlerp = false;
				isGlideOverRampTracked = false;
				isGlideOverTunnelTracked = false;
			}
			// Engages the lock once per arming: lerp stays true until the ground under instaground
			// is no longer a tunnel or ramp. prevjumptime = -1 lets the next upward swipe pass the
			// jump cooldown at once.
			if (wh1.collider != null && !lerp && startlerp)
			{
				lerp = true;
				prevjumptime = -1f;
				((Animator)banko.GetComponent(typeof(Animator))).SetBool("OnGround", true);
				((Animator)character.GetComponent(typeof(Animator))).SetBool("OnGround", true);
			}
			if (lerp)
			{
				// Locked height follows the ground at hover offset 2.8416 with a factor of
				// roadMan.speed / 6. At speed 3 that is half the gap per frame; at speed 6 or more
				// the factor is 1 or higher, so droneDum sits on the target height.
				droneDum.position = new Vector3(droneDum.position.x, Mathf.Lerp(droneDum.position.y, wh.point.y + 2.8416f, roadMan.speed / 6), droneDum.position.z);
			}
			else if (wh2.collider == null && !duckbool && boostHeight == 0)
			{
				// Nothing within about 0.84 below droneDum and not boosting: fall toward hover
				// height, 30 percent of the gap each frame.
				droneDum.position = new Vector3(droneDum.position.x, Mathf.Lerp(droneDum.position.y, wh.point.y + 2.8416f, 0.3f), droneDum.position.z);
			}
			else if (wh2.collider == null && duckbool && boostHeight == 0)
			{
				// While a duck is in progress (duckbool is set for 0.1 s by duck) the height snaps
				// to the ground offset in one frame.
				droneDum.position = new Vector3(droneDum.position.x, Mathf.Lerp(droneDum.position.y, wh.point.y + 2.8416f, 1), droneDum.position.z);
			}
		}
	}
	/// <summary>
	/// Main loop, active only while GameStateManager reports running. The order matters:
	/// checkposition must refresh ground and height before input and lane sliding act on them in
	/// the same frame.
	/// </summary>
	public virtual void Update ()
	{
		if (Core.Singleton<GameStateManager>.Instance.IsRunning)
		{
			if ((bool)ground)
			{
				// Caches the ground's name and tag once per frame; GetInput's tutorial and jump
				// rules compare against these copies.
				obname = ground.name;
				groundtag = ground.tag;
			}
			if (movedtime > 1)
			{
				// About one second after a lane change, the new lane becomes the fallback lane
				// used by stumbles.
				prevstrap = (int)strap;
				moved = false;
				movedtime = 0;
			}
			else if (moved)
				movedtime += Time.deltaTime;

			// The stumble window only ages without boost; during HeadStart or SkyDrive the else
			// branch clears it at once.
			if (stumbleCount && !Core.Singleton<PowerUpManager>.Instance[Core.Singleton<PowerUpManager>.Instance.HeadStart].IsActive && !Core.Singleton<PowerUpManager>.Instance[Core.Singleton<PowerUpManager>.Instance.SkyDrive].IsActive)
			{
				stumbleTime += Time.deltaTime;
				stumbleTimeO += Time.deltaTime;
				if (stumbleTime <= 5)
				{
				}
				else
				{
					stumbleCount = false;
					stumbleTime = 0;
					// Restores road speed to the larger of the level's speed and collideSpeed; for
					// example, level speed 8 and collideSpeed 10 gives 10.
					roadMan.speed = (Core.Singleton<LevelManager>.Instance.Speed[Core.Singleton<LevelManager>.Instance.CurrentLevelIndex] <= collideSpeed ? collideSpeed : Core.Singleton<LevelManager>.Instance.Speed[Core.Singleton<LevelManager>.Instance.CurrentLevelIndex]);
					stumble = 0;
					chasingCop.SetBool("stumble", false);
				}
			}
			else if (Core.Singleton<PowerUpManager>.Instance[Core.Singleton<PowerUpManager>.Instance.HeadStart].IsActive || Core.Singleton<PowerUpManager>.Instance[Core.Singleton<PowerUpManager>.Instance.SkyDrive].IsActive)
			{
				stumbleCount = false;
				stumbleTime = 0;
				stumble = 0;
				chasingCop.SetBool("stumble", false);
			}
			// Ground and height are updated every running frame, even during the start delay and
			// while paused by the tutorial.
			checkposition();
			delaystart += Time.deltaTime;
			// Distance and score keep counting during the first four seconds, before input is
			// read.
			ApplySteering();
			if (!isCrashed && !linenExplo)
			{
				linenExplo = true;
			}
			// Steering, lane sliding and collision checks start only after the four-second delay
			// and never while paused or crashed.
			if (!isCrashed && !inGameUI.gamePaused && !(delaystart <= 4))
			{
				GetInput();
				movest();
				Check_If_Scooter_Is_Flipped();
				if (!exustOn)
				{
					exustOn = true;
					exust.SetActive(true);
				}
			}
		}
	}
	/// <summary>
	/// Closes the tutorial panel and lifts the tutorial pause flag; setofftutorialEnd only hides
	/// the panel.
	/// </summary>
	public virtual void setofftutorial()
	{
		training.SetActive(false);
		inGameUI.TutorialPause = false;
	}
	public virtual void setofftutorialEnd()
	{
		training.SetActive(false);
	}
	/// <summary>
	/// Reads the first touch only, and only while trackInput is set. Began handles taps that
	/// advance tutorial steps, Moved turns a drag past the threshold into one lane change, jump,
	/// duck or edge stumble, and Ended releases the swipe lock. Every accepted action sets swiped,
	/// so one drag causes at most one action until the next touch begins.
	/// </summary>
	public virtual void GetInput()
	{
		// Every two seconds without a drag, a new idle animation index in 0 to 2 is picked
		// (Range's upper bound is exclusive for ints).
		if (Time.time - prevtouchtime > 2)
		{
			idlerandom = UnityEngine.Random.Range(0, 3);
			prevtouchtime = Time.time;
		}
		((Animator)character.GetComponent(typeof(Animator))).SetInteger("idle", idlerandom);
		if (Input.touchCount > 0 && trackInput)
		{
			Touch touch = Input.GetTouch(0);
			switch (Input.GetTouch(0).phase)
			{
				case TouchPhase.Began:
					// doubleTap is set when a touch begins and cleared once a move passes the
					// swipe threshold, so a swipe is never taken as a shield double-tap.
					doubleTap = true;
					startPos = touch.position;
					startTimeS = Time.time;
					couldBeSwipe = true;
					swiped = false;
					// Tutorial taps: when the game is slowed for a step (timeScale not 1), a tap
					// on the matching tutorial road restores normal time, clears the front hit
					// flag and closes the matching popup. This order keeps a pending front hit
					// from crashing the player as play resumes.
					if (Tlorr == 5)
						if (obname == "Straight_Road_Tutorial_2" || obname == "Straight_Road_00" || obname == "Straight_Road_Tutorial_6")
						{
							if (Time.timeScale != 1)
							{
								Time.timeScale = 1;
								inGameUI.TutorialPause = false;
								((GameScreen)GameObject.Find("GameScreen/Panel").GetComponent(typeof(GameScreen))).pauseButtonActive(true);
								((GameScreen)UiMan.gameScreenPanel.GetComponent(typeof(GameScreen))).CloseJumpAndDuckPopUp();
								colf.hit = false;
								if (obname == "Straight_Road_Tutorial_2")
								{
									setofftutorial();
									((Animator)coinCollectionText.GetComponent(typeof(Animator))).SetBool("Highlight", false);
								}
								else
								{
									setofftutorialEnd();
								}
							}
						}
						else if (obname == "Straight_Road_Tutorial_3")
						{
							takeTapFTUE.displayNo = 1;
						}
					if (Tlorr == 4 && obname == "Straight_Road_Tutorial_3")
					{
						takepower.nextText();
					}
					if (Tlorr == 6 && obname == "Straight_Road_Tutorial" && Time.timeScale != 1)
					{
						Time.timeScale = 1;
						((GameScreen)GameObject.Find("GameScreen/Panel").GetComponent(typeof(GameScreen))).pauseButtonActive(true);
						colf.hit = false;
						setofftutorial();
					}
					if (Tlorr == 6 && obname == "Straight_Road_Tutorial_00")
					{
						// Step through the texts on this road one tap at a time; after the last,
						// the tutorial is marked done in PlayerPrefs and play resumes.
						if (cubeTapForNextTextTuOO.count < cubeTapForNextTextTuOO.totalNoText)
						{
							cubeTapForNextTextTuOO.nextText();
							inGameUI.TutorialPause = false;
						}
						else
						{
							PlayerPrefs.SetInt("tutorial", 0);
							if (Time.timeScale != 1)
							{
								Time.timeScale = 1;
								((GameScreen)GameObject.Find("GameScreen/Panel").GetComponent(typeof(GameScreen))).pauseButtonActive(true);
								colf.hit = false;
								skipIntro.SetActive(false);
								setofftutorial();
							}
						}
					}
					else if (Tlorr == 6 && obname == "Straight_Road_Tutorial_8")
					{
						// Stops one text earlier than the other sequence (totalNoText - 1) and
						// keeps the tutorial paused while texts remain.
						if (cubeTapForNextTextTuEight.count < cubeTapForNextTextTuEight.totalNoText - 1)
						{
							cubeTapForNextTextTuEight.nextText();
							inGameUI.TutorialPause = true;
						}
						else
						{
							inGameUI.TutorialPause = false;
							if (Time.timeScale != 1)
							{
								Time.timeScale = 1;
								inGameUI.TutorialPause = false;
								((GameScreen)GameObject.Find("GameScreen/Panel").GetComponent(typeof(GameScreen))).pauseButtonActive(true);
								colf.hit = false;
								cubeTapForNextTextTuEight.deactivatePowerupsPopUp();
								setofftutorial();
							}
						}
					}
					break;
				case TouchPhase.Moved:
					prevtouchtime = Time.time;
					idlerandom = 0;
					((Animator)character.GetComponent(typeof(Animator))).SetInteger("idle", idlerandom);
					// Once swiped is set, later Moved frames of the same touch are ignored until
					// Began resets it.
					if (!swiped)
					{
						swipeDirectiony = touch.position.y - startPos.y;
						swipeDirectionx = touch.position.x - startPos.x;
						if (Mathf.Abs(swipeDirectionx) > swipeThreshold || Mathf.Abs(swipeDirectiony) > swipeThreshold)
						{
							doubleTap = false;
							// The larger axis wins, so diagonal drags become either a lane change
							// or a jump or duck, never both.
							if (Mathf.Abs(swipeDirectionx) > Mathf.Abs(swipeDirectiony))
							{
								// Tutorial right swipe from the left lane to the centre; break
								// leaves the switch so the normal lane rules below cannot move a
								// second lane in the same frame.
								if (Tlorr == 1 && strap == -1 && swipeDirectionx > swipeThreshold)
									if (obname == "Straight_Road_Tutorial" || obname == "Straight_Road_Tutorial_2")
									{
										StartCoroutine_Auto(rightTutorial());
										if (Time.timeScale != 1)
										{
											inGameUI.TutorialPause = false;
											Time.timeScale = 1;
											training.SetActive(false);
											((GameScreen)UiMan.gameScreenPanel.GetComponent(typeof(GameScreen))).pauseButtonActive(true);
										}
										Direction.gameObject.SetActive(false);
										strap = 0f;
										strapy = 1;
										straptime = 0f;
										prevstrap = -1;
										moved = true;
										swiped = true;
										break;
									}
								// Tutorial left swipe, only from the centre lane at step 0; same
								// early break as the right case.
								if (swipeDirectionx < -(swipeThreshold))
									if (obname == "Straight_Road_Tutorial" || obname == "Straight_Road_Tutorial_5")
										if (Tlorr == 0 && strap == 0)
										{
											StartCoroutine_Auto(leftTutorial());
											if (Time.timeScale != 1)
											{
												inGameUI.TutorialPause = false;
												Time.timeScale = 1;
												training.SetActive(false);
												((GameScreen)UiMan.gameScreenPanel.GetComponent(typeof(GameScreen))).pauseButtonActive(true);
												((GameScreen)UiMan.gameScreenPanel.GetComponent(typeof(GameScreen))).CloseJumpAndDuckPopUp();
											}
											Direction.gameObject.SetActive(false);
											strap = -1f;
											strapy = -1;
											straptime = 0f;
											swiped = true;
											moved = true;
											prevstrap = 0;
											break;
										}
								// On tutorial ground, or at tutorial step 2, normal horizontal
								// lane changes are disabled.
								if (groundtag == "Tutorial" || Tlorr == 2) 
								{
								}
								else if (swipeDirectionx > swipeThreshold && strap == -1)
								{
									// Lane rules: right from -1 goes to 0 and from 0 to 1; left
									// from 0 goes to -1 and from 1 to 0. Each sets prevstrap to
									// the lane it left and restarts straptime so movest slides
									// from the current x.
									StartCoroutine_Auto(right());
									strap = 0f;
									strapy = 1;
									straptime = 0f;
									prevstrap = -1;
									swiped = true;
									moved = true;
								}
								else if (swipeDirectionx > swipeThreshold && strap == 0)
								{
									StartCoroutine_Auto(right());
									strap = 1f;
									strapy = 1;
									straptime = 0f;
									prevstrap = 0;
									swiped = true;
									moved = true;
								}
								else if (swipeDirectionx < -(swipeThreshold) && strap == 0)
								{
									StartCoroutine_Auto(left());
									strap = -1f;
									strapy = -1;
									straptime = 0f;
									prevstrap = 0;
									swiped = true;
									moved = true;
								}
								else if (swipeDirectionx < -(swipeThreshold) && strap == 1)
								{
									StartCoroutine_Auto(left());
									strap = 0f;
									strapy = -1;
									straptime = 0f;
									prevstrap = 1;
									swiped = true;
									moved = true;
								}
								else if (swipeDirectionx < -(swipeThreshold) && strap == -1 && boostHeight != 47)
								{
									// Swiping past the outer lane without boost causes a stumble
									// instead of a move; strap is unchanged, so the lane holds.
									outerstumble = true;
									StartCoroutine_Auto(StumbleFun());
								}
								else if (swipeDirectionx > swipeThreshold && strap == 1 && boostHeight != 47)
								{
									outerstumble = true;
									StartCoroutine_Auto(StumbleFun());
								}
							}
							else if (swipeDirectiony > swipeThreshold && obname == "Straight_Road_Tutorial_5" && Tlorr == 2)
							{
								if (Time.timeScale != 1)
								{
									inGameUI.TutorialPause = false;
									Time.timeScale = 1;
									setofftutorial();
									((GameScreen)UiMan.gameScreenPanel.GetComponent(typeof(GameScreen))).pauseButtonActive(true);
								}
								Direction.gameObject.SetActive(false);
								swiped = true;
								prevjumptime = Time.time;
								straptimeY = 0f;
								jumpdiffdown = 1f;
								prevjumptimeD = 0;
								StartCoroutine_Auto(jum());
							}
							else if (swipeDirectiony < -(swipeThreshold) && obname == "Straight_Road_Tutorial_4" && Tlorr == 3)
							{
								if (Time.timeScale != 1)
								{
									inGameUI.TutorialPause = false;
									Time.timeScale = 1;
									training.SetActive(false);
									((GameScreen)UiMan.gameScreenPanel.GetComponent(typeof(GameScreen))).pauseButtonActive(true);
									((GameScreen)UiMan.gameScreenPanel.GetComponent(typeof(GameScreen))).CloseJumpAndDuckPopUp();
									Tlorr = -1;
								}
								Direction.gameObject.SetActive(false);
								jump = true;
								swiped = true;
								prevjumptime = 0f;
								prevjumptimeD = Time.time;
								straptimeY = 0f;
								jumpdiff = 1f;
								StartCoroutine_Auto(duck());
							}
							else if (swipeDirectiony > swipeThreshold && groundtag != "Tutorial")
							{
								// Jump cooldown: 0.75 s between jumps, 0.6 s when standing on a
								// train-tagged object. For example, a jump at t = 10 blocks
								// another upward swipe at t = 10.5 (gap 0.5). Setting
								// prevjumptimeD to 0 makes the next duck's gap huge, so a duck may
								// follow a jump immediately.
								jumpdiff = Time.time - prevjumptime;
								if (instaground.tag != "train")
								{
									if (jumpdiff > 0.75f)
									{
										jump = true;
										swiped = true;
										prevjumptime = Time.time;
										straptimeY = 0f;
										jumpdiffdown = 1f;
										prevjumptimeD = 0;
										prevstrap = (int)strap;
										StartCoroutine_Auto(jum());
									}
								}
								else if (jumpdiff > 0.6f)
								{
									jump = true;
									swiped = true;
									prevjumptime = Time.time;
									straptimeY = 0f;
									jumpdiffdown = 1f;
									prevjumptimeD = 0;
									prevstrap = (int)strap;
									StartCoroutine_Auto(jum());
								}
							}
							else if (swipeDirectiony < -(swipeThreshold) && groundtag != "Tutorial")
							{
								// Duck cooldown is 0.3 s; setting prevjumptime to 0 likewise lets
								// a jump follow a duck without waiting.
								jumpdiffdown = Time.time - prevjumptimeD;
								if (jumpdiffdown > 0.3f)
								{
									jump = true;
									swiped = true;
									prevjumptime = 0f;
									prevjumptimeD = Time.time;
									straptimeY = 0f;
									jumpdiff = 1f;
									StartCoroutine_Auto(duck());
									prevstrap = (int)strap;
								}
							}
						}
					}
					break;
				case TouchPhase.Stationary:
					break;
				case TouchPhase.Ended:
					// A quick drag (under maxSwipeTime and more than 5 pixels) releases the swipe
					// lock at touch end; Began would release it on the next touch anyway.
					float swipeDuration = (Time.time - startTimeS);
					float swipeDist = (touch.position - startPos).magnitude;
					if (couldBeSwipe && (swipeDuration < maxSwipeTime) && (swipeDist > 5))
						swiped = false;
					break;
			}
			// A double tap spends one helmet for a shield once its second touch ends without a
			// swipe. This only happens when no shield is already up and at least one helmet
			// remains; the tutorial step gives its shield for free.
			if (touch.tapCount == 2 && doubleTap && touch.phase == TouchPhase.Ended)
				if (groundtag != "Tutorial" && obname != "Straight_Road_Tutorial_3")
				{
					if (!Core.Singleton<PowerUpManager>.Instance[Core.Singleton<PowerUpManager>.Instance.Shield].IsActive && Core.Singleton<Wallet>.Instance.HelmetCount > 0)
					{
						isShieldCrashed = false;
						Core.Singleton<PowerUpManager>.Instance[Core.Singleton<PowerUpManager>.Instance.Shield].Activate();
						MissionManager.Instance.TrackEnableHelmet(1);
						Core.Singleton<Wallet>.Instance.HelmetCount = Core.Singleton<Wallet>.Instance.HelmetCount - 1;
					}
				}
				else if (Tlorr == 8 && obname == "Straight_Road_Tutorial_3" && Time.timeScale != 1)
				{
					inGameUI.TutorialPause = false;
					Time.timeScale = 1;
					training.SetActive(false);
					daubleTap.SetActive(false);
					((GameScreen)GameObject.Find("GameScreen/Panel").GetComponent(typeof(GameScreen))).pauseButtonActive(true);
					Core.Singleton<PowerUpManager>.Instance[Core.Singleton<PowerUpManager>.Instance.Shield].Activate();
					colf.hit = false;
					setofftutorial();
				}
		}
	}
	/// <summary>
	/// Collision check, called each frame after movest. Side hits count only if more than 0.2 s has
	/// passed since the last stumble; a side hit then stumbles and returns, so a front hit in the
	/// same frame is not looked at until the next call. A front hit while not crashed ends the run.
	/// </summary>
	public virtual void Check_If_Scooter_Is_Flipped()
	{
		if (!(stumbleTimeO <= 0.2f))
			if (colL.hit || colR.hit)
			{
				if (colL.hit)
				{
					// A Stumblepost side hit stumbles without moving; any other side hit first
					// advances the lane slide by one extra movest step.
					if (colL.hittruck.tag == "Stumblepost")
					{
						stumbleTimeO = 0;
						straptime = 0;
						colf.hit = false;
						StartCoroutine_Auto(StumbleFun());
					}
					else
					{
						stumbleTimeO = 0;
						straptime = 0;
						colf.hit = false;
						movest();
						StartCoroutine_Auto(StumbleFun());
					}
				}
				else if (colR.hit)
				{
					if (colR.hittruck.tag == "Stumblepost")
					{
						stumbleTimeO = 0;
						straptime = 0;
						colf.hit = false;
						StartCoroutine_Auto(StumbleFun());
					}
					else
					{
						stumbleTimeO = 0;
						straptime = 0;
						colf.hit = false;
						movest();
						StartCoroutine_Auto(StumbleFun());
					}
				}
				return;
			}
		if (colf.hit && !isCrashed)
		{
			// endgame runs before isCrashed is set; its fallen guard keeps a second front hit from
			// repeating the crash work.
			endgame();
			skyBox.collide = true;
			isCrashed = true;
			stumbleTimeO = 0;
			outerstumble = false;
			if (obname == "Straight_Road_Tutorial_9")
				cubeTapForNextTextTuEight.lastdialog();
		}
	}
	/// <summary>
	/// Side-hit or edge-swipe reaction. It shows "Ouch!" for one second, restarts both stumble
	/// timers and increments stumble. If the side that was hit matches one of the four listed
	/// move-and-side pairs, the player keeps the new lane and only the chasing animation starts.
	/// Otherwise a side hit reverts strap to prevstrap, and if this is the second stumble before
	/// Update's five-second reset, the run crashes.
	/// </summary>
	public virtual IEnumerator StumbleFun()
	{
		stumbleStatus = true;
		feedbackText.SetActive(true);
		((Text)feedbackText.GetComponent(typeof(Text))).text = "Ouch!";
		((Animator)feedbackText.GetComponent(typeof(Animator))).SetInteger("State", 2);
		sC.Rattle();
		stumbleTime = 0;
		stumble++;
		stumbleTimeO = 0;
		colf.hit = false;
		stumbleCount = true;
		// The four matching pairs are: moved 0 to -1 and hit right, 0 to 1 and hit left, -1 to 0
		// and hit left, 1 to 0 and hit right.
		if (prevstrap == 0 && strap == -1 && colR.hit || prevstrap == 0 && strap == 1 && colL.hit || prevstrap == -1 && strap == 0 && colL.hit || prevstrap == 1 && strap == 0 && colR.hit)
		{
			chasingCop.SetBool("stumble", true);
			collideSpeed = roadMan.speed;
			swiped = true;
		}
		else
		{
			if (colL.hit || colR.hit)
				strap = prevstrap;
			swiped = true;
			// Example: a stumble at t = 0 leaves stumble at 1; another at t = 3 makes it 2 and
			// crashes; if the second comes after Update has cleared the count (more than 5 s), it
			// is 1 again and only slows the chase.
			if (stumble > 1)
			{
				skyBox.collide = true;
				isCrashed = true;
				straptime = 0f;
				swiped = true;
				movest();
				// The short wait lets the lane slide and the crash flags settle before endgame
				// stops the road.
				yield return new WaitForSeconds(0.1f);
				endgame();
			}
			else
			{
				chasingCop.SetBool("stumble", true);
				collideSpeed = roadMan.speed;
			}
		}
		yield return new WaitForSeconds(1f);
		feedbackText.SetActive(false);
		stumbleStatus = false;
	}
	/// <summary>
	/// Same bookkeeping as StumbleFun without the coroutine, for callers that need an immediate
	/// stumble.
	/// </summary>
	public virtual void shieldStumble()
	{
		sC.Rattle();
		stumbleTime = 0;
		stumble++;
		stumbleTimeO = 0;
		colf.hit = false;
		stumbleCount = true;
		// This mirrors StumbleFun's lane logic but never crashes, however high stumble counts. It
		// shows no feedback text; the stumble timer runs as after StumbleFun.
		if (prevstrap == 0 && strap == -1 && colR.hit || prevstrap == 0 && strap == 1 && colL.hit || prevstrap == -1 && strap == 0 && colL.hit || prevstrap == 1 && strap == 0 && colR.hit)
		{
			chasingCop.SetBool("stumble", true);
			collideSpeed = roadMan.speed;
			swiped = true;
		}
		else
		{
			if (colL.hit || colR.hit)
				strap = prevstrap;
			swiped = true;
			chasingCop.SetBool("stumble", true);
			collideSpeed = roadMan.speed;
		}
	}
	/// <summary>
	/// Ends the run once per enable, since fallen stays set until OnEnable. It stops the chase, the
	/// camera and the road, and deactivates five power-ups including the shield. It then stores the
	/// lane, the whole-number distance and one more emprequired for the save-me screen before
	/// starting the crash animation.
	/// </summary>
	public virtual void endgame()
	{
		if (!fallen)
		{
			fallen = true;
			stumbleCount = false;
			headStartButton.SetActive(false);
			roadMan.curve = false;
			((enemyDrones)chasingCop.GetComponentInParent(typeof(enemyDrones))).TriggerCrash();
			chasingCop.SetBool("saveme", false);
			relative = colf.disnorm;
			Core.Singleton<PowerUpManager>.Instance[Core.Singleton<PowerUpManager>.Instance.Magnet].Deactivate();
			Core.Singleton<PowerUpManager>.Instance[Core.Singleton<PowerUpManager>.Instance.SkyDrive].Deactivate();
			Core.Singleton<PowerUpManager>.Instance[Core.Singleton<PowerUpManager>.Instance.Shield].Deactivate();
			Core.Singleton<PowerUpManager>.Instance[Core.Singleton<PowerUpManager>.Instance.TwoXMultiplier].Deactivate();
			Core.Singleton<PowerUpManager>.Instance[Core.Singleton<PowerUpManager>.Instance.HeadStart].Deactivate();
			((gameCam)cam.GetComponent(typeof(gameCam))).target = null;
			((gameCam)cam.GetComponent(typeof(gameCam))).move = false;
			roadMan.speed = 0;
			UiMan.savemeStrap = (int)strap;
			UiMan.savemeDist = (int)dist;
			UiMan.emprequired = UiMan.emprequired + 1;
			StartCoroutine_Auto(dummyscoo());
		}
	}
	/// <summary>
	/// Swaps the scooter model for the physics replacement 3 units above it and shows the selected
	/// character's crash model offset by (6, 10, -6). The save-me flow starts 1.7 s later, which
	/// leaves time for the fall to play.
	/// </summary>
	public virtual IEnumerator dummyscoo()
	{
		deadReplacement.transform.position = droneModel.transform.position + new Vector3(0f, 3f, 0f);
		deadReplacement.GetComponent<Rigidbody>().isKinematic = false;
		deadReplacement.SetActive(true);
		UiMan.crashCharacters[Core.Singleton<CharacterManager>.Instance.SelectedCharacter.ID].SetActive(true);
		UiMan.crashCharacters[Core.Singleton<CharacterManager>.Instance.SelectedCharacter.ID].transform.position = droneModel.transform.position + new Vector3(6f, 10f, -6f);
		droneModel.SetActive(false);
		((Animator)banko.GetComponent(typeof(Animator))).SetBool("gameOver", true);
		((Animator)banko.GetComponent(typeof(Animator))).SetBool("start", false);
		((Animator)character.GetComponent(typeof(Animator))).SetBool("gameOver", true);
		((Animator)character.GetComponent(typeof(Animator))).SetBool("start", false);
		yield return new WaitForSeconds(1.7f);
		StartCoroutine_Auto(UiMan.saveMe());
	}
	public virtual void shoot()
	{
		((Animator)banko.GetComponent(typeof(Animator))).SetBool("shoot", true);
		((Animator)character.GetComponent(typeof(Animator))).SetBool("shoot", true);
	}
	/// <summary>
	/// Jump pulse: the jump flag lasts 0.1 s and jumpx 0.2 s. OnGround is cleared on both
	/// animators, and checkposition sets it again only when the tunnel lock engages.
	/// </summary>
	public virtual IEnumerator jum()
	{
		ducking = false;
		MissionManager.Instance.TrackJump(1);
		Core.Singleton<AchievementManager>.Instance.achievementJump = Core.Singleton<AchievementManager>.Instance.achievementJump + 1;
		jump = true;
		jumpx = true;
		sC.onWhip();
		duckbool = false;
		((Animator)banko.GetComponent(typeof(Animator))).SetBool("jump", true);
		((Animator)banko.GetComponent(typeof(Animator))).SetBool("OnGround", false);
		((Animator)character.GetComponent(typeof(Animator))).SetBool("jump", true);
		((Animator)character.GetComponent(typeof(Animator))).SetBool("OnGround", false);
		yield return new WaitForSeconds(0.1f);
		((Animator)banko.GetComponent(typeof(Animator))).SetBool("jump", false);
		((Animator)character.GetComponent(typeof(Animator))).SetBool("jump", false);
		jump = false;
		yield return new WaitForSeconds(0.1f);
		jumpx = false;
	}
	/// <summary>
	/// Ramp launch: counts a fly-over, shows "Waah!" for about 1.1 s, activates SkyDrive and sets
	/// road speed to 4. While SkyDrive is active, checkposition raises droneDum toward boost height
	/// 47.
	/// </summary>
	public virtual IEnumerator Rampjum()
	{
		Core.Singleton<Metrics>.Instance.OneTimeFlyOversTaken = Core.Singleton<Metrics>.Instance.OneTimeFlyOversTaken + 1;
		((Text)feedbackText.GetComponent(typeof(Text))).text = "Waah!";
		feedbackText.SetActive(true);
		((Animator)feedbackText.GetComponent(typeof(Animator))).SetInteger("State", 2);
		Core.Singleton<PowerUpManager>.Instance[Core.Singleton<PowerUpManager>.Instance.SkyDrive].Activate();
		roadMan.speed = 4;
		((Animator)banko.GetComponent(typeof(Animator))).SetBool("rampJump", true);
		((Animator)banko.GetComponent(typeof(Animator))).SetBool("OnGround", false);
		((Animator)character.GetComponent(typeof(Animator))).SetBool("OnGround", false);
		yield return new WaitForSeconds(0.1f);
		((Animator)banko.GetComponent(typeof(Animator))).SetBool("rampJump", false);
		yield return new WaitForSeconds(1);
		feedbackText.SetActive(false);
	}
	/// <summary>
	/// Does nothing while boosting. duckbool lasts 0.1 s, which makes checkposition snap to the
	/// ground that frame, and ducking lasts 0.6 s in total.
	/// </summary>
	public virtual IEnumerator duck()
	{
		if (boostHeight == 0)
		{
			ducking = true;
			MissionManager.Instance.TrackSlide(1);
			sC.onWhip();
			((Animator)banko.GetComponent(typeof(Animator))).SetBool("duck", true);
			((Animator)banko.GetComponent(typeof(Animator))).SetBool("jump", false);
			((Animator)character.GetComponent(typeof(Animator))).SetBool("duck", true);
			((Animator)character.GetComponent(typeof(Animator))).SetBool("jump", false);
			jump = false;
			duckbool = true;
			yield return new WaitForSeconds(0.1f);
			duckbool = false;
			((Animator)banko.GetComponent(typeof(Animator))).SetBool("duck", false);
			((Animator)character.GetComponent(typeof(Animator))).SetBool("duck", false);
			yield return new WaitForSeconds(0.5f);
			ducking = false;
		}
	}
	/// <summary>
	/// Lane-change pulse: the animator flag is held for a single frame (yield null) and cleared on
	/// the next.
	/// </summary>
	public virtual IEnumerator left()
	{
		MissionManager.Instance.TrackMoveLeft(1);
		((Animator)banko.GetComponent(typeof(Animator))).SetBool("left", true);
		((Animator)character.GetComponent(typeof(Animator))).SetBool("left", true);
		yield return null;
		((Animator)banko.GetComponent(typeof(Animator))).SetBool("left", false);
		((Animator)character.GetComponent(typeof(Animator))).SetBool("left", false);
		sC.onWhip();
	}
	/// <summary>
	/// Tutorial version holds the flag for 0.2 s and does not track a mission move.
	/// </summary>
	public virtual IEnumerator leftTutorial()
	{
		((Animator)banko.GetComponent(typeof(Animator))).SetBool("left", true);
		((Animator)character.GetComponent(typeof(Animator))).SetBool("left", true);
		sC.onWhip();
		yield return new WaitForSeconds(0.2f);
		((Animator)banko.GetComponent(typeof(Animator))).SetBool("left", false);
		((Animator)character.GetComponent(typeof(Animator))).SetBool("left", false);
	}
	public virtual IEnumerator right()
	{
		MissionManager.Instance.TrackMoveRight(1);
		sC.onWhip();
		((Animator)banko.GetComponent(typeof(Animator))).SetBool("right", true);
		((Animator)character.GetComponent(typeof(Animator))).SetBool("right", true);
		yield return null;
		((Animator)banko.GetComponent(typeof(Animator))).SetBool("right", false);
		((Animator)character.GetComponent(typeof(Animator))).SetBool("right", false);
	}
	public virtual IEnumerator rightTutorial()
	{
		sC.onWhip();
		((Animator)banko.GetComponent(typeof(Animator))).SetBool("right", true);
		((Animator)character.GetComponent(typeof(Animator))).SetBool("right", true);
		yield return new WaitForSeconds(0.2f);
		((Animator)banko.GetComponent(typeof(Animator))).SetBool("right", false);
		((Animator)character.GetComponent(typeof(Animator))).SetBool("right", false);
	}
	/// <summary>
	/// Adds distance at speed * 4 per second unless fallen, and reports score as whole distance *
	/// 10 plus collected coins. For example, speed 10 for one second adds 40 to dist, so a dist of
	/// 40 with 25 coins scores 425.
	/// </summary>
	public virtual void ApplySteering()
	{
		if (!fallen)
			dist += speed * Time.deltaTime * 4;
		timeElapsed += Time.deltaTime;
		long distanceCoins = UnityBuiltins.parseInt(dist) * 10 + Core.Singleton<Metrics>.Instance.OneTimeCoinsCollected;
		MissionManager.Instance.TrackScore(distanceCoins);
		Core.Singleton<AchievementManager>.Instance.achievementScore = distanceCoins;
	}
	/// <summary>
	/// Advances the lane slide, and stops once straptime reaches maxstraptime. With maxstraptime
	/// 0.3 at 60 fps, straptime grows by about 0.02 per frame, so the slide takes about 15 frames.
	/// </summary>
	public virtual void movest()
	{
		if (!fallen && !(straptime >= maxstraptime))
		{
			smoothstrap = Mathf.Sin(440 * straptime * Mathf.Deg2Rad * 4 / (maxstraptime * 10));
			straptime += Time.deltaTime * 1.2f;
			// The factor straptime / maxstraptime rises to 1, so the last step lands exactly on
			// strap * 18 (for example 18 for the right lane).
			droneDum.localPosition = new Vector3(Mathf.Lerp(droneDum.localPosition.x, strap * 18, straptime / maxstraptime), droneDum.localPosition.y, droneDum.localPosition.z);
		}
	}
}
