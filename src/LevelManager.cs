using UnityEngine;

/// <summary>
/// The level table and the level the road is in. A run starts at level 0 (GameStart) and
/// roadManager moves on once the level's length has been driven; the last level repeats.
/// </summary>
public class LevelManager : Core.Singleton<LevelManager>
{
	public delegate void LevelStages();

	public event LevelStages OnLevelStart;

	// Road speed per level; the road moves speed * 40 units a second (boosts run at 4).
	public float[] Speed = new float[] { 2f, 2.25f, 2.5f, 2.75f, 3f, 3.25f, 3.5f };

	// Seconds of driving at the level's speed; the sky drives come on top (see Time).
	public int[] Distance = new int[] { 30, 40, 45, 50, 55, 60, 60 };

	public int[] PowerUpCount = new int[] { 2, 2, 3, 3, 3, 4, 4 };

	// ObstacleContainer lays one sky drive fewer than this and ends the level at the last slot,
	// so 1 would lay none.
	public int[] SkyDriveCount = new int[] { 2, 2, 2, 2, 3, 3, 3 };

	// The layouts Config<n> a level draws from, both ends included.
	public int[] ComboSubsetStart = new int[] { 1, 1, 10, 19, 1, 10, 1 };

	public int[] ComboSubsetEnd = new int[] { 8, 9, 18, 28, 18, 28, 30 };

	// Energy cells per trail and their spacing along the road.
	public int CoinFactor = 5;

	public float CoinSpacing = 20f;

	public int CurrentLevelIndex { get; private set; }

	public int Levels
	{
		get { return Speed.Length; }
	}

	public float Level1Speed
	{
		get { return Speed[0]; }
	}

	/// <summary>
	/// Length of the current level in road units, the distance roadManager compares with
	/// distanceElapsed. Same sum as ObstacleContainerManager's levelDistance.
	/// </summary>
	public float Time
	{
		get
		{
			int lvl = CurrentLevelIndex;
			float skyDriveLength = PowerUpManager.Instance[PowerUpManager.Instance.SkyDrive].Duration * 4 * 40 + 200;
			return Distance[lvl] * Speed[lvl] * 40 + SkyDriveCount[lvl] * skyDriveLength;
		}
	}

	public virtual void MoveToNextLevel()
	{
		if (CurrentLevelIndex + 1 < Levels)
			CurrentLevelIndex++;
		startLevel();
	}

	/// <summary>
	/// Back to level 0 for a new run.
	/// </summary>
	public virtual void Restart()
	{
		CurrentLevelIndex = 0;
		startLevel();
	}

	private void startLevel()
	{
		if (OnLevelStart != null)
			OnLevelStart();
	}
}
