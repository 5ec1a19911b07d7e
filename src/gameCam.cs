/*
 * Drives the chase camera behind the drone. Update counts delayTime while go is true, starts the
 * intro animation once, and ends a stumble shake after five seconds. For the first four seconds,
 * LateUpdate only tracks the target's height, bank and look point without moving the camera. After
 * that, it places the camera behind the target, or, once the target is gone, pulls back to a crash
 * view around the dead replacement with a decaying random shake. OnEnable and camValuReset resolve
 * the drone transforms through uiMan.
 */
using UnityEngine;
using System;



[System.Serializable]

public class gameCam : MonoBehaviour {



	public  Transform target;

	public  Vector3 newTargetPosition;

	public  Vector3 newPosition;

	public  Vector3 scoopos;

	public  Vector3 scoodumpos;

	public  bool move = true;

	public  Vector3 pos;

	public  Transform scoodum;

	public  Vector3 velo;

	public  float Maxshake = 10;

	public  float shake;

	public  float velof;

	public  Vector3 shakeadd;

	public  Transform banko;

	public  float angle;

	public  Vector3 up;

	public  Vector3 lookat;

	public  float ranpos;

	public  bool audioG = true;

	public  bool audiopause;

	public  float finalmove;

	public  float delayTime;

	public  Vector3 veloI;

	public  bool go;

	public  bool start;

	public  Transform targetafter;

	public  droneScript dronescr;

	public  bool stumble;

	public  float stumbletime;

	public  roadManager roadManagerObject;

	public  UiManager uiMan;



	// Use this for initialization

	public virtual void OnEnable () 

	{

		roadManagerObject = (roadManager)GameObject.Find("RoadManager").GetComponent(typeof(roadManager));

		lookat = new Vector3(0f , 12.5f , -183.3f);



		// uiMan is not looked up in this class, so it must already be set when OnEnable runs.
		target = uiMan.drone.transform.root.Find("Cam_Target");

								

		scoodum = uiMan.drone.transform.root.Find("droneDummy");

		

		banko = uiMan.drone.transform.Find("Scooter_Mesh");

						

		dronescr = (droneScript)uiMan.drone.transform.root.gameObject.GetComponent(typeof(droneScript));



		targetafter = dronescr.deadReplacement.transform;



		shake = 0;

		



		delayTime = 0;



		scoopos = target.position;



		scoodumpos = scoodum.position;



		newTargetPosition.x = scoopos.x;



		newTargetPosition.z = scoopos.z;



		// With a target at y 10 and a dummy at y 4, the height is (10+4)/2 + 4.5 + (4-10)/30 =
		// 11.3.
		newTargetPosition.y = (scoopos.y + scoodum.position.y)/2 + 4.5f  + (scoodumpos.y - scoopos.y)/30;

								

		go = false;



		stumble = false;



	}



	public virtual void LateUpdate ()

	{

		// delayTime grows only while go is true, so the full camera placement begins about four
		// seconds after go is set.
		if(delayTime > 4)

		{

			// Unity's equality treats a destroyed Transform as null, so this crash branch runs
			// once the target object is gone.
			if(target == null)

			{	

				// The crash framing is computed once, only while move is false. Setting move to
				// true afterward means later frames only smooth toward pos.
				if(move == false)

				{

					scoodumpos = targetafter.position;



					shake = Maxshake;



					pos = scoodumpos - Vector3.forward * 40f   + new Vector3(0 , 4 , 0);



					// The view sits 40 units behind the replacement, with its height replaced by
					// the last followed target height plus 18.
					pos.y = scoopos.y + 18;



					move = true;

				}





				newPosition = Vector3.SmoothDamp(newPosition , pos , ref velo , 0.2f);



				// SmoothStep with t 0.35 keeps about 72% of shake each frame, so a shake of 10
				// drops to about 7.18.
				shake = Mathf.SmoothStep(shake , 0 , 0.35f);



				shakeadd = new Vector3(UnityEngine.Random.Range(-shake , shake) , UnityEngine.Random.Range(-shake , shake) 

				                       , UnityEngine.Random.Range(-shake , shake)); 



				up = Vector3.up;



				newTargetPosition.y = Mathf.SmoothDamp(newTargetPosition.y , newPosition.y , ref velof , 0.25f);



				lookat = newTargetPosition + new Vector3(0 , -15 , 0) + shakeadd;



				transform.position = newPosition + new Vector3(0 , ranpos , 0);



				transform.LookAt(lookat,up);



			}



			else

			{

				// A stumble adds one third of Maxshake once. The stumble flag blocks a repeat
				// until Update clears it after five seconds.
				if(dronescr.stumbleCount && stumble == false)

				{

					shake = Maxshake/3 ;

					stumble = true;

				}

				// With t 0.3, about 78% of shake remains each frame, so 3.33 drops to about 2.61.
				shake = Mathf.SmoothStep(shake , 0 , 0.3f);



				shakeadd = new Vector3(UnityEngine.Random.Range(-shake , shake) , UnityEngine.Random.Range(-shake , shake) 

				                       , UnityEngine.Random.Range(-shake , shake)); 





				scoopos = target.position;



				scoodumpos = scoodum.position;



				newTargetPosition.x = scoopos.x;



				newTargetPosition.z = scoopos.z;







				if(Core.Singleton<LevelManager>.Instance.Speed[Core.Singleton<LevelManager>.Instance.CurrentLevelIndex] <= 3.50f)

				{

					newTargetPosition.y = scoodum.position.y  + 4.5f ;

				}

				else



				newTargetPosition.y = scoodum.position.y  + 4.5f ;

				



				newPosition = newTargetPosition - target.forward * 14 + new Vector3(0f , 8.0f , -3.0f);



				lookat = newTargetPosition  + new Vector3(0 , 2 , 0);



				transform.position = newPosition + new Vector3(0f , ranpos , 0) + new Vector3(0 , 1.8f , 0);



				// up keeps the value last set by the early-follow or crash branch.
				transform.LookAt( lookat , up);



			}



		}

		else



		if(target)

		{

			scoopos = target.position;



			scoodumpos = scoodum.position;



			newTargetPosition.x = scoopos.x;



			newTargetPosition.z = scoopos.z;

		



			// The bank mesh's local height is clamped to 0–30 before it is added.
			newTargetPosition.y =scoodum.position.y  + Mathf.Clamp(banko.localPosition.y,0,30) + 4.5f;



			newPosition = newTargetPosition - target.forward * 15 + new Vector3(0f , 6.0f , 0f);



			// Roll is suggested by tilting up toward the camera's right; an angle of 40 adds
			// 0.025.
			up = target.up + GetComponent<Transform>().right * angle/1600;



			if(go)

				lookat = Vector3.SmoothDamp(lookat , newTargetPosition + new Vector3(0 , 3.4f , 0) , ref veloI , 0.1f) ;



			else

				lookat = newTargetPosition + new Vector3(0 , 3.0f , 0) ;









			// localEulerAngles.z lies in 0–360, so values above 200 are mapped to negatives; 350
			// becomes -10, which gives left and right leans opposite signs.
			angle = banko.localEulerAngles.z;



			if(angle > 200)

				angle -= 360;





		}



		

	}

			

	public virtual void Update () 

	{




		if(go)

		{

			delayTime += Time.deltaTime;



			if(!start)

			{

				Animation localAnimation = null;

				localAnimation = this.GetComponent<Animation>();

				

				// The intro animation plays once per run; start latches it and UiManager.Play
				// clears it.
				localAnimation.Play();

				start = true;

				stumble = false;

			}



		}



		if(stumble)

		{

			stumbletime += Time.deltaTime;

			if(stumbletime > 5)

			{

				stumble = false;

				stumbletime = 0;

			}

		}

	}

	

	/// <summary>
	/// Repeats OnEnable's lookups without touching shake, delayTime or positions, so the camera can
	/// follow a replaced drone mid-run.
	/// </summary>
	public virtual void camValuReset()

	{

		target = uiMan.drone.transform.root.Find("Cam_Target");

		

		scoodum = uiMan.drone.transform.root.Find("droneDummy");

		

		banko = uiMan.drone.transform.Find("Scooter_Mesh");

		

		dronescr = (droneScript)uiMan.drone.transform.root.gameObject.GetComponent(typeof(droneScript));

		

		targetafter = dronescr.deadReplacement.transform;

	}

}
