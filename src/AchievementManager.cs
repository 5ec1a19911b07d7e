/// <summary>
/// Holds what the achievements are measured on: jumps made and the best score reached.
/// </summary>
public class AchievementManager : Core.Singleton<AchievementManager>
{
	public virtual int achievementJump { get; set; }

	long bestScore;

	// Told the run's score every frame; only a better one is kept.
	public virtual long achievementScore
	{
		set
		{
			if (value > bestScore)
				bestScore = value;
		}
	}
}
