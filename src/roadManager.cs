/*
 * Drives the world's scroll speed, level progression and a shared road-bend effect. Update adds
 * distance based on speed and advances LevelManager when that distance reaches its Time, then
 * reloads the level parameters. While curve is on, Update also picks a target curvature from time
 * to time, and bendMaterial eases the _Curvature of every listed material toward it. OnEnable and
 * reset set those materials back to zero. Speed is re-read from the level table on level start and
 * when a power-up is deactivated, but a level change leaves it alone while HeadStart or SkyDrive
 * is active. IsroadFree and IsroadHFree serve as pool search predicates for road patches.
 */
using System;
using UnityEngine;
using Core;
using Boo.Lang;
using UnityScript.Lang;
using System.Runtime.CompilerServices;

[Serializable]
public class roadManager : MonoBehaviour
{
	public System.Collections.Generic.List<GameObject> roadPoolRoad = new System.Collections.Generic.List<GameObject>();
	public float speed = 1;
	public string randomRoadName;
	public Material mat;
	public Material matObs;
	public Material matCoins;
	public Material enemydroneMat;
	public Material enemyshadowMat;
	public Material road2mat1;
	public Material road3mat1;
	public Material road3mat2;
	public Material road4mat1;
	public Material road4mat2;
	public Material workerdronemat1;
	public Material workerdronemat2;
	public Material platformLights;
	public Material centreObstacle;
	public Material cow;
	public Material dog;
	public Material obstacleshadow;
	public Material stumbleTransparent;
	public Material stumbleSides;
	public Material empGlow;
	public Material obstacleLight;
	public Material Magnet;
	public Material powerUpMaterial;
	public bool isLevelOneSet;
	public Material tunnelM;
	public Material suv;
	public Material ind;
	public Material rampArrow;
	/// <summary>
	/// Three candidate target curvatures (negative, zero and positive); Update draws one of them
	/// uniformly.
	/// </summary>
	public float[] matbend;
	public float stayTime;
	/// <summary>
	/// Seconds that must pass since the last bend began before a new one may start; one of the
	/// three is drawn at random on each check.
	/// </summary>
	public float[] staytime;
	public float matchangetime;
	public float timeCount;
	public bool bendMat;
	public float curvature;
	public float setCurvature;
	public float velo;
	public float bendingTime;
	public bool curve;
	public float distanceElapsed;
	public Material powerupEffect;
	public float arkCellProbabilityRamp;
	public float arkCellProbabilityObstacles;
	public float arkCellProbabilityBetweenObstacles;
	public float varx;
	public bool collide;
	public GameObject enter;
	
	public virtual void Start()
	{
		matbend = new float[]{-0.0004f, 0, 0.0004f};
		staytime = new float[]{5f, 10f, 7f};
		stayTime = 5;
		// These subscriptions make speed return to the current level's value when a level starts
		// or when HeadStart or SkyDrive ends.
		LevelManager.Instance.OnLevelStart += new LevelManager.LevelStages(OnLevelStart);
		speed = LevelManager.Instance.Speed[LevelManager.Instance.CurrentLevelIndex];
		PowerUpManager.Instance[PowerUpManager.Instance.SkyDrive].OnDeactivate += delegate
		{
			SkyDriveOnDeactivate();
		};
		PowerUpManager.Instance[PowerUpManager.Instance.HeadStart].OnDeactivate += delegate
		{
			HeadStartOnDeactivate();
		};
	}
	
	public virtual void getLevelParameters()
	{
		// Each probability falls back to 0.5 when PlayerPrefs holds no value. The obstacle
		// container is then notified; Update calls this after MoveToNextLevel, so the container
		// sees the new level.
		arkCellProbabilityRamp = PlayerPrefs.GetFloat("arkCellProbabilityRamp", 0.5f);
		arkCellProbabilityObstacles = PlayerPrefs.GetFloat("arkCellProbabilityObstacles", 0.5f);
		arkCellProbabilityBetweenObstacles = PlayerPrefs.GetFloat("arkCellProbabilityBetweenObstacles", 0.5f);
		((ObstacleContainerManager) GameObject.Find("Managers/ObstacleContainerManager").GetComponent(typeof(ObstacleContainerManager))).levelChanged();
	}
	
	public virtual void OnEnable()
	{
		// Any exception while reading the level speed is swallowed and speed keeps its old value,
		// so a failure there does not stop the material reset below.
		try
		{
			speed = LevelManager.Instance.Speed[LevelManager.Instance.CurrentLevelIndex];
		}
		catch (Exception _)
		{
		}
		curve = false;
		mat.SetFloat("_Curvature", 0f);
		matObs.SetFloat("_Curvature", 0f);
		matCoins.SetFloat("_Curvature", 0f);
		enemydroneMat.SetFloat("_Curvature", 0f);
		enemyshadowMat.SetFloat("_Curvature", 0f);
		road2mat1.SetFloat("_Curvature", 0f);
		road3mat1.SetFloat("_Curvature", 0f);
		road3mat2.SetFloat("_Curvature", 0f);
		road4mat1.SetFloat("_Curvature", 0f);
		road4mat2.SetFloat("_Curvature", 0f);
		workerdronemat1.SetFloat("_Curvature", 0f);
		workerdronemat2.SetFloat("_Curvature", 0f);
		platformLights.SetFloat("_Curvature", 0f);
		centreObstacle.SetFloat("_Curvature", 0f);
		cow.SetFloat("_Curvature", 0f);
		dog.SetFloat("_Curvature", 0f);
		obstacleshadow.SetFloat("_Curvature", 0f);
		stumbleSides.SetFloat("_Curvature", 0f);
		stumbleTransparent.SetFloat("_Curvature", 0f);
		empGlow.SetFloat("_Curvature", 0f);
		obstacleLight.SetFloat("_Curvature", 0f);
		Magnet.SetFloat("_Curvature", 0f);
		powerUpMaterial.SetFloat("_Curvature", 0f);
		tunnelM.SetFloat("_Curvature", 0f);
		suv.SetFloat("_Curvature", 0f);
		ind.SetFloat("_Curvature", 0f);
		powerupEffect.SetFloat("_Curvature", 0f);
		rampArrow.SetFloat("_Curvature", 0f);
		varx = 0;
	}
	
	public virtual void Update()
	{
		// Level parameters are loaded on the first frame instead of in Start, and the flag keeps
		// this to a single call.
		if (!isLevelOneSet)
		{
			getLevelParameters();
			isLevelOneSet = true;
		}
		if (GameStateManager.Instance.IsRunning)
			distanceElapsed += Time.deltaTime * speed * 40;
		if (distanceElapsed >= LevelManager.Instance.Time)
		{
			LevelManager.Instance.MoveToNextLevel();
			distanceElapsed = 0;
			getLevelParameters();
			// An active HeadStart or SkyDrive keeps its own speed; their OnDeactivate handlers
			// apply the level speed later.
			if (!PowerUpManager.Instance[PowerUpManager.Instance.HeadStart].IsActive && !PowerUpManager.Instance[PowerUpManager.Instance.SkyDrive].IsActive)
				speed = LevelManager.Instance.Speed[LevelManager.Instance.CurrentLevelIndex];
		}
		timeCount += Time.deltaTime;
		matchangetime += Time.deltaTime;
		// About every 2 seconds, with curving on and no bend in progress, two independent rolls
		// pick a wait (5, 10 or 7 s) and a target. A bend starts only if timeCount already exceeds
		// the drawn wait. Example: with timeCount 8, a bend starts if the drawn wait is 5 or 7,
		// but not if it is 10. matchangetime resets either way, so a failed roll is retried 2
		// seconds later.
		if (curve && !bendMat && !(matchangetime <= 2))
		{
			int stayIndex = UnityEngine.Random.Range(0, 3);
			int idx = UnityEngine.Random.Range(0, 3);
			if (timeCount > staytime[stayIndex])
			{
				bendMat = true;
				setCurvature = matbend[idx];
				timeCount = 0;
			}
			matchangetime = 0;
		}
		if (curve && bendMat)
		{
			bendMaterial();
			// varx adds curvature * 250 on each bending frame; at curvature 0.0004 it gains 0.1
			// per frame.
			varx += curvature * 250;
		}
	}
	
	public virtual bool IsroadFree(GameObject road)
	{
		// Only an inactive road whose name equals randomRoadName counts, so callers can prefer
		// that road before falling back to IsroadHFree.
		var isFree = road.name == randomRoadName;
		if (isFree)
		{
			isFree = !road.activeInHierarchy;
		}
		return isFree;
	}
	
	public virtual bool IsroadHFree(GameObject road)
	{
		return !road.activeInHierarchy;
	}
	
	public virtual void bendMaterial()
	{
		bendingTime += Time.deltaTime;
		// SmoothDamp eases toward setCurvature with a smooth time of 12 / speed, which is about 6
		// seconds at speed 2. velo carries the damping velocity from frame to frame.
		curvature = Mathf.SmoothDamp(curvature, setCurvature, ref velo, 12 / speed);
		mat.SetFloat("_Curvature", curvature);
		matObs.SetFloat("_Curvature", curvature);
		matCoins.SetFloat("_Curvature", curvature);
		enemydroneMat.SetFloat("_Curvature", curvature);
		enemyshadowMat.SetFloat("_Curvature", curvature);
		road2mat1.SetFloat("_Curvature", curvature);
		road3mat1.SetFloat("_Curvature", curvature);
		road3mat2.SetFloat("_Curvature", curvature);
		road4mat1.SetFloat("_Curvature", curvature);
		road4mat2.SetFloat("_Curvature", curvature);
		workerdronemat1.SetFloat("_Curvature", curvature);
		workerdronemat2.SetFloat("_Curvature", curvature);
		platformLights.SetFloat("_Curvature", curvature);
		centreObstacle.SetFloat("_Curvature", curvature);
		cow.SetFloat("_Curvature", curvature);
		dog.SetFloat("_Curvature", curvature);
		obstacleshadow.SetFloat("_Curvature", curvature);
		stumbleSides.SetFloat("_Curvature", curvature);
		stumbleTransparent.SetFloat("_Curvature", curvature);
		empGlow.SetFloat("_Curvature", curvature);
		obstacleLight.SetFloat("_Curvature", curvature);
		Magnet.SetFloat("_Curvature", curvature);
		powerUpMaterial.SetFloat("_Curvature", curvature);
		tunnelM.SetFloat("_Curvature", curvature);
		suv.SetFloat("_Curvature", curvature);
		ind.SetFloat("_Curvature", curvature);
		powerupEffect.SetFloat("_Curvature", curvature);
		rampArrow.SetFloat("_Curvature", curvature);
		// A bend ends after 12 seconds of bending, but curvature stays at the value it reached
		// until the next bend or a reset.
		if (bendingTime > 12)
		{
			bendingTime = 0;
			bendMat = false;
		}
	}
	
	public virtual void reset()
	{
		mat.SetFloat("_Curvature", 0f);
		matObs.SetFloat("_Curvature", 0f);
		matCoins.SetFloat("_Curvature", 0f);
		enemydroneMat.SetFloat("_Curvature", 0f);
		enemyshadowMat.SetFloat("_Curvature", 0f);
		road2mat1.SetFloat("_Curvature", 0f);
		road3mat1.SetFloat("_Curvature", 0f);
		road4mat1.SetFloat("_Curvature", 0f);
		road4mat2.SetFloat("_Curvature", 0f);
		road3mat2.SetFloat("_Curvature", 0f);
		workerdronemat1.SetFloat("_Curvature", 0f);
		workerdronemat2.SetFloat("_Curvature", 0f);
		platformLights.SetFloat("_Curvature", 0f);
		centreObstacle.SetFloat("_Curvature", 0f);
		cow.SetFloat("_Curvature", 0f);
		dog.SetFloat("_Curvature", 0f);
		obstacleshadow.SetFloat("_Curvature", 0f);
		stumbleSides.SetFloat("_Curvature", 0f);
		stumbleTransparent.SetFloat("_Curvature", 0f);
		empGlow.SetFloat("_Curvature", 0f);
		obstacleLight.SetFloat("_Curvature", 0f);
		Magnet.SetFloat("_Curvature", 0f);
		powerUpMaterial.SetFloat("_Curvature", 0f);
		tunnelM.SetFloat("_Curvature", 0f);
		suv.SetFloat("_Curvature", 0f);
		ind.SetFloat("_Curvature", 0f);
		rampArrow.SetFloat("_Curvature", 0f);
		powerupEffect.SetFloat("_Curvature", 0f);
		curvature = 0;
		setCurvature = 0;
		curve = false;
		getLevelParameters();
		// Speed returns to the first level's value and distance restarts from zero. Curvature and
		// its target are zeroed and curve is cleared, so no bend continues.
		speed = LevelManager.Instance.Speed[0];
		distanceElapsed = 0;
	}
	
	public virtual void SkyDriveOnDeactivate()
	{
		speed = LevelManager.Instance.Speed[LevelManager.Instance.CurrentLevelIndex];
	}
	
	public virtual void HeadStartOnDeactivate()
	{
		speed = LevelManager.Instance.Speed[LevelManager.Instance.CurrentLevelIndex];
	}
	
	public virtual void OnLevelStart()
	{
		if (!PowerUpManager.Instance[PowerUpManager.Instance.HeadStart].IsActive && !PowerUpManager.Instance[PowerUpManager.Instance.SkyDrive].IsActive)
			speed = LevelManager.Instance.Speed[LevelManager.Instance.CurrentLevelIndex];
	}
	
	public virtual void Main()
	{
	}
}
