/*
 * Spawns pooled obstacle containers along the track, one per level, and keeps those on the track
 * in containerPool in spawn order. Update places the first container once the game is running and
 * the uiManager.first object is active. Later containers come from LoadNextLevel, which sets each
 * one's Z from the last entry in the list. The addFirstContainer and addNextContainer flags gate
 * both paths; clearAllContainers empties the list and re-arms the first path, and levelChanged
 * re-opens the second.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using Core;

[System.Serializable]
public class ObstacleContainerManager : MonoBehaviour
{
	/// <summary>
	/// Starts true, so Update places a first container; it is cleared once that happens and set
	/// again by clearAllContainers when not in the tutorial.
	/// </summary>
	private bool addFirstContainer;

	public  bool addNextContainer;

	/// <summary>
	/// Set by clearAllContainers; while true, the next first container loads with fullLevel false.
	/// </summary>
	private bool shieldUsed;

	private int levelIndex;

	public  List<GameObject> containerPool;

	private roadManager roadMgr;

	private UiManager uiManager;

	private obstacleManager obstaclePool;

	public  int levelPowerupsCount;

	public  int levelSkyDriveCountOriginal;

	public  float levelDistance;

	public  GameObject feedbackText;

	public ObstacleContainerManager()
	{
		addFirstContainer = true;
	}

	public virtual void OnEnable()
	{
		roadMgr = (roadManager)GameObject.Find("RoadManager").GetComponent(typeof(roadManager));
		uiManager = (UiManager)GameObject.Find("UIManager").GetComponent(typeof(UiManager));
		obstaclePool = (obstacleManager)GameObject.Find("ObstaclesManager").GetComponent(typeof(obstacleManager));
		// A new empty list on each enable, so containers tracked before a disable are forgotten.
		containerPool = new List<GameObject>();
	}

	public virtual void Update()
	{
		if (Singleton<GameStateManager>.Instance.IsRunning && addFirstContainer)
		{
			// The first container is measured from this object's position and collider, so
			// placement waits until it is active.
			if ((bool)uiManager.first && uiManager.first.activeInHierarchy)
			{
				addFirstContainer = false;
				levelIndex = Singleton<LevelManager>.Instance.CurrentLevelIndex;
				// Passing !shieldUsed loads a partial level right after a shield clear; the flag
				// is then reset so later containers load in full.
				StartCoroutine(loadObstaclesForLevel(levelIndex, !shieldUsed, 0));
				shieldUsed = false;
				addNextContainer = true;
			}
		}
	}

	public virtual void LoadNextLevel(float levelLength)
	{
		if (addNextContainer)
		{
			// Clamps at the last level, so it repeats: with 5 levels and levelIndex 4, the index
			// stays 4.
			levelIndex = ((levelIndex + 1 >= Singleton<LevelManager>.Instance.Levels) ? levelIndex : (levelIndex + 1));
			StartCoroutine(loadObstaclesForLevel(levelIndex, true, levelLength));
		}
	}

	public virtual IEnumerator loadObstaclesForLevel(int lvl, bool fullLevel, float Zpos)
	{
		// If the pool has no free container, nothing is loaded and containerPool is unchanged.
		GameObject obstacleContainer = obstaclePool.getFreeObstacleContainer();
		if ((bool)obstacleContainer)
		{
			levelPowerupsCount = Singleton<LevelManager>.Instance.PowerUpCount[lvl];
			// Each yield waits a frame, so the container is activated and placed at least three
			// frames after the call.
			yield return null;
			((ObstacleContainer)obstacleContainer.GetComponent(typeof(ObstacleContainer))).levelPowerupsCount = levelPowerupsCount;
			levelSkyDriveCountOriginal = Singleton<LevelManager>.Instance.SkyDriveCount[lvl];
			yield return null;
			((ObstacleContainer)obstacleContainer.GetComponent(typeof(ObstacleContainer))).levelSkyDriveCountOriginal = levelSkyDriveCountOriginal;
			// Worked example: Distance 10 and Speed 2 give 10*2*40 = 800; one SkyDrive of Duration
			// 5 adds 5*4*40+200 = 1000, so levelDistance is 1800.
			levelDistance = Singleton<LevelManager>.Instance.Distance[lvl] * Singleton<LevelManager>.Instance.Speed[lvl] * 40 + levelSkyDriveCountOriginal * (Singleton<PowerUpManager>.Instance[Singleton<PowerUpManager>.Instance.SkyDrive].Duration * 4 * 40 + 200);
			yield return null;
			((ObstacleContainer)obstacleContainer.GetComponent(typeof(ObstacleContainer))).levelDistance = levelDistance;
			obstacleContainer.SetActive(true);
			((ObstacleContainer)obstacleContainer.GetComponent(typeof(ObstacleContainer))).setLevel(lvl, fullLevel);
			// Z 0 is kept when the first object is missing or inactive.
			float Z = 0;
			if (containerPool.Count > 0)
			{
				// Zpos is the previous level length from LoadNextLevel, or 0 on the first call:
				// last at z 500 plus 1800 gives 2300.
				Z = containerPool[containerPool.Count - 1].transform.position.z + Zpos;
			}
			else
			{
				BoxCollider collider = null;
				collider = uiManager.first.GetComponentInChildren(typeof(BoxCollider)) as BoxCollider;
				if ((bool)uiManager.first && uiManager.first.activeInHierarchy)
					Z = uiManager.first.transform.position.z + collider.bounds.size.z;
			}
			obstacleContainer.transform.position = new Vector3(0, 3.6f, Z);
			containerPool.Add(obstacleContainer);
		}
	}

	public virtual void levelChanged()
	{
		// Re-opens LoadNextLevel after clearAllContainers has closed it.
		addNextContainer = true;
		StartCoroutine(showLevelInfoMessages());
	}

	public virtual IEnumerator clearAllContainers(bool shield, bool tutorial)
	{
		System.Collections.IEnumerator enumerator = (containerPool).GetEnumerator();
		while (enumerator.MoveNext())
		{
			GameObject container = (GameObject)enumerator.Current;

            // Each container's destroy runs as its own coroutine, and the list is cleared only
            // after one more frame.
            StartCoroutine(((ObstacleContainer)container.GetComponent(typeof(ObstacleContainer))).destroy(false));
		}
		yield return null;
		containerPool.Clear();
		shieldUsed = shield;
		yield return null;
		// In the tutorial both flags are left as they are, so Update does not place a new first
		// container.
		if (!tutorial)
		{
			addFirstContainer = true;
			addNextContainer = false;
		}
	}

	public virtual void removeContainer(GameObject remContainer)
	{
		// Keeps only containers still on the track in the list, since its last entry anchors the
		// next container's Z.
		if ((bool)remContainer)
			containerPool.Remove(remContainer);
	}

	public virtual IEnumerator showLevelInfoMessages()
	{
		// Level index 0 to 4 maps to messages 2 to 6; any other index shows nothing.
		int messageNumber = Singleton<LevelManager>.Instance.CurrentLevelIndex + 2;
		if (messageNumber == 2)
		{
			feedbackText.SetActive(true);
			((Text)feedbackText.GetComponent(typeof(Text))).text = "Great Start";
			((Animator)feedbackText.GetComponent(typeof(Animator))).SetInteger("State", 1);
			// Each message stays visible for one second, then the object is hidden.
			yield return new WaitForSeconds(1f);
			feedbackText.SetActive(false);
		}
		else
		{
			if (messageNumber == 3)
			{
				feedbackText.SetActive(true);
				((Text)feedbackText.GetComponent(typeof(Text))).text = "You're Good!";
				((Animator)feedbackText.GetComponent(typeof(Animator))).SetInteger("State", 1);
				yield return new WaitForSeconds(1f);
				feedbackText.SetActive(false);
			}
			else
			{
				if (messageNumber == 4)
				{
					feedbackText.SetActive(true);
					((Text)feedbackText.GetComponent(typeof(Text))).text = "Mad Skills";
					((Animator)feedbackText.GetComponent(typeof(Animator))).SetInteger("State", 1);
					yield return new WaitForSeconds(1f);
					feedbackText.SetActive(false);
				}
				else
				{
					if (messageNumber == 5)
					{
						feedbackText.SetActive(true);
						((Text)feedbackText.GetComponent(typeof(Text))).text = "Amazing Run!";
						((Animator)feedbackText.GetComponent(typeof(Animator))).SetInteger("State", 1);
						yield return new WaitForSeconds(1f);
						feedbackText.SetActive(false);
					}
					else
					{
						if (messageNumber == 6)
						{
							feedbackText.SetActive(true);
							((Text)feedbackText.GetComponent(typeof(Text))).text = "Unstoppable!";
							((Animator)feedbackText.GetComponent(typeof(Animator))).SetInteger("State", 1);
							yield return new WaitForSeconds(1f);
							feedbackText.SetActive(false);
						}
					}
				}
			}
		}
	}
}
