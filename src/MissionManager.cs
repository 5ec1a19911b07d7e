using Core.Missions;
using UnityEngine;

/// <summary>
/// Counts the tracked actions toward the tasks of the current mission. A finished mission makes
/// the next one current, raises the coin multiplier and owes its coins until the scoreboard
/// grants them. The current mission, its task counts and the owed reward are kept in prefs.
/// </summary>
public class MissionManager : Core.Singleton<MissionManager>
{
	public delegate void TaskCompleted(Task task);

	public delegate void MissionCompleted(Mission mission);

	public event TaskCompleted OnTaskComplete;

	public event MissionCompleted OnMissionComplete;

	const string PREF_CURRENT = "missionCurrent";
	const string PREF_TASK = "missionTask";
	const string PREF_REWARD = "missionReward";
	// Holds the id + 1, so the default 0 means none.
	const string PREF_LAST_COMPLETED = "missionLastCompleted";

	Mission[] missions = new Mission[] {
		new Mission(0, 250,
			new Task("Jump 5 times", Task.Kind.Jump, 5),
			new Task("Move left 5 times", Task.Kind.MoveLeft, 5),
			new Task("Move right 5 times", Task.Kind.MoveRight, 5)),
		new Mission(1, 500,
			new Task("Slide 5 times", Task.Kind.Slide, 5),
			new Task("Dodge 10 barriers", Task.Kind.DodgeBarriers, 10),
			new Task("Score 5000 in one run", Task.Kind.Score, 5000)),
		new Mission(2, 750,
			new Task("Collect 2 magnets", Task.Kind.CollectMagnets, 2),
			new Task("Collect 3 hearts", Task.Kind.CollectHearts, 3),
			new Task("Enable the helmet 2 times", Task.Kind.EnableHelmet, 2)),
		new Mission(3, 1000,
			new Task("Crash with the helmet 2 times", Task.Kind.CrashWithHelmet, 2),
			new Task("Slide under a cop 2 times", Task.Kind.SlideUnderCop, 2),
			new Task("Use save me once", Task.Kind.UseSaveMe, 1)),
		new Mission(4, 1500,
			new Task("Slide through 5 obstacles", Task.Kind.SlideAndDestroyObstacles, 5),
			new Task("Upgrade the magnet", Task.Kind.UpgradeMagnet, 1),
			new Task("Score 20000 in one run", Task.Kind.Score, 20000)),
		new Mission(5, 2000,
			new Task("Upgrade the helmets", Task.Kind.UpgradeHelmets, 1),
			new Task("Upgrade the fly over", Task.Kind.UpgradeFlyOver, 1),
			new Task("Jump 50 times", Task.Kind.Jump, 50))
	};

	bool loaded;

	int current;

	long pendingReward;

	Mission lastCompleted;

	public virtual void Awake()
	{
		Load();
	}

	void Load()
	{
		if (loaded)
			return;
		loaded = true;
		current = Mathf.Clamp(PlayerPrefs.GetInt(PREF_CURRENT), 0, missions.Length);
		pendingReward = PlayerPrefs.GetInt(PREF_REWARD);
		int last = PlayerPrefs.GetInt(PREF_LAST_COMPLETED);
		lastCompleted = last > 0 && last <= missions.Length ? missions[last - 1] : null;
		if (current < missions.Length)
		{
			Task[] tasks = missions[current].tasks;
			for (int i = 0; i < tasks.Length; i++)
				tasks[i].progress = PlayerPrefs.GetInt(PREF_TASK + i);
		}
	}

	void Save()
	{
		PlayerPrefs.SetInt(PREF_CURRENT, current);
		PlayerPrefs.SetInt(PREF_REWARD, (int)pendingReward);
		PlayerPrefs.SetInt(PREF_LAST_COMPLETED, lastCompleted == null ? 0 : lastCompleted.id + 1);
		if (current < missions.Length)
		{
			Task[] tasks = missions[current].tasks;
			for (int i = 0; i < tasks.Length; i++)
				PlayerPrefs.SetInt(PREF_TASK + i, (int)tasks[i].progress);
		}
	}

	/// <summary>
	/// One more finished mission, one more times the run's coins in the score.
	/// </summary>
	public virtual int CoinMultiplier
	{
		get
		{
			Load();
			return 1 + current;
		}
	}

	/// <summary>
	/// Null once every mission is done.
	/// </summary>
	public virtual Mission CurrentMission
	{
		get
		{
			Load();
			return current < missions.Length ? missions[current] : null;
		}
	}

	public virtual Mission LastMissionCompletedInLastRun
	{
		get
		{
			Load();
			return lastCompleted;
		}
	}

	/// <summary>
	/// Pays the coins of the missions finished since the last grant. A grant with nothing owed
	/// clears the last completed mission, so the scoreboard shows each completion once.
	/// </summary>
	public virtual void GrantAccumulatedRewards()
	{
		Load();
		if (pendingReward > 0)
		{
			Wallet wallet = Core.Singleton<Wallet>.Instance;
			wallet.CoinCount = wallet.CoinCount + pendingReward;
			pendingReward = 0;
		}
		else
		{
			lastCompleted = null;
		}
		Save();
	}

	void Track(Task.Kind kind, long n)
	{
		Load();
		Mission mission = CurrentMission;
		if (mission == null)
			return;
		bool changed = false;
		foreach (Task task in mission.tasks)
		{
			if (task.kind != kind || task.IsComplete)
				continue;
			task.Add(n);
			// A score task is told every frame; it is saved only once reached.
			if (!task.KeepsHighest || task.IsComplete)
				changed = true;
			if (task.IsComplete && OnTaskComplete != null)
				OnTaskComplete(task);
		}
		if (mission.IsComplete)
		{
			lastCompleted = mission;
			pendingReward += mission.reward;
			current++;
			if (current < missions.Length)
				foreach (Task task in missions[current].tasks)
					task.progress = 0;
			Save();
			if (OnMissionComplete != null)
				OnMissionComplete(mission);
		}
		else if (changed)
		{
			Save();
		}
	}

	public virtual void TrackCollectHearts(long n) { Track(Task.Kind.CollectHearts, n); }

	public virtual void TrackCollectMagnets(long n) { Track(Task.Kind.CollectMagnets, n); }

	public virtual void TrackCrashWithHelmet(long n) { Track(Task.Kind.CrashWithHelmet, n); }

	public virtual void TrackDodgeBarriers(long n) { Track(Task.Kind.DodgeBarriers, n); }

	public virtual void TrackEnableHelmet(long n) { Track(Task.Kind.EnableHelmet, n); }

	public virtual void TrackJump(long n) { Track(Task.Kind.Jump, n); }

	public virtual void TrackMoveLeft(long n) { Track(Task.Kind.MoveLeft, n); }

	public virtual void TrackMoveRight(long n) { Track(Task.Kind.MoveRight, n); }

	/// <summary>
	/// Told the run's score so far, every frame.
	/// </summary>
	public virtual void TrackScore(long score) { Track(Task.Kind.Score, score); }

	public virtual void TrackSlide(long n) { Track(Task.Kind.Slide, n); }

	public virtual void TrackSlideAndDestroyObstacles(long n) { Track(Task.Kind.SlideAndDestroyObstacles, n); }

	public virtual void TrackSlideUnderCop(long n) { Track(Task.Kind.SlideUnderCop, n); }

	public virtual void TrackUseSaveMe(long n) { Track(Task.Kind.UseSaveMe, n); }

	public virtual void MagnetUpgraded() { Track(Task.Kind.UpgradeMagnet, 1); }

	public virtual void HelmetsUpgraded() { Track(Task.Kind.UpgradeHelmets, 1); }

	public virtual void FlyOverUpgraded() { Track(Task.Kind.UpgradeFlyOver, 1); }
}
