/// <summary>
/// The game's state. A run is running from GameStart (also through a crash and a revive) until
/// GameEnd or the scoreboard; it stays over, for the scoreboard to count up, until the next
/// GameStart.
/// </summary>
public class GameStateManager : Core.Singleton<GameStateManager>
{
	private enum State
	{
		Menu,
		Running,
		Paused,
		GameOver,
		ScoreBoard
	}

	private State state = State.Menu;

	public bool IsRunning
	{
		get { return state == State.Running; }
	}

	public bool IsGameOver
	{
		get { return state == State.GameOver || state == State.ScoreBoard; }
	}

	public bool InUiTutorial { get; set; }

	public bool IsMysteryBoxCollected { get; set; }

	/// <summary>
	/// A new run: per-run counters cleared and the road back at level 0.
	/// </summary>
	public virtual void GameStart()
	{
		state = State.Running;
		Core.Singleton<Metrics>.Instance.ResetRunCounters();
		Core.Singleton<LevelManager>.Instance.Restart();
	}

	public virtual void GamePause()
	{
		if (state == State.Running)
			state = State.Paused;
	}

	public virtual void GameResume()
	{
		if (state == State.Paused)
			state = State.Running;
	}

	public virtual void GameEnd()
	{
		state = State.GameOver;
	}

	/// <summary>
	/// Also ends a run that reached the scoreboard without GameEnd (InGameUI.Restart).
	/// </summary>
	public virtual void ScoreBoardDisplay()
	{
		state = State.ScoreBoard;
	}

	public virtual void ScoreBoardCloses()
	{
		if (state == State.ScoreBoard)
			state = State.GameOver;
	}

	/// <summary>
	/// Nothing in the game reads the tutorial as a state: its pref is kept by the callers
	/// (mainRoadScript, TapForNextText, droneScript).
	/// </summary>
	public virtual void TutorialStart()
	{
	}

	public virtual void TutorialEnd()
	{
	}
}
