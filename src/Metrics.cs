using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Run statistics. HighScore, TotalRuns and RunTime live in PlayerPrefs; the OneTime counters
/// and CoinsPicked belong to the current run and start again at GameStart.
/// </summary>
public class Metrics : Core.Singleton<Metrics>
{
	public class NotHighScoreException : Exception
	{
		public NotHighScoreException(ulong score, ulong highScore)
			: base("Score " + score + " does not beat the high score " + highScore)
		{
		}
	}

	/// <summary>
	/// Setting a value that does not beat the stored one throws NotHighScoreException and keeps
	/// the stored one.
	/// </summary>
	public ulong HighScore
	{
		get { return ulong.Parse(PlayerPrefs.GetString("highScore", "0")); }
		set
		{
			ulong highScore = HighScore;
			if (value <= highScore)
				throw new NotHighScoreException(value, highScore);
			PlayerPrefs.SetString("highScore", value.ToString());
		}
	}

	public long OneTimeCoinsCollected { get; set; }

	public int OneTimeMagnetsCollected { get; set; }

	public int OneTimeHeartsCollected { get; set; }

	public int OneTimeFlyOversTaken { get; set; }

	public int CoinsPicked { get; set; }

	public int TotalRuns
	{
		get { return PlayerPrefs.GetInt("totalRuns", 0); }
		set { PlayerPrefs.SetInt("totalRuns", value); }
	}

	/// <summary>
	/// Seconds played over all runs.
	/// </summary>
	public double RunTime
	{
		get { return double.Parse(PlayerPrefs.GetString("runTime", "0"), CultureInfo.InvariantCulture); }
		set { PlayerPrefs.SetString("runTime", value.ToString("R", CultureInfo.InvariantCulture)); }
	}

	public virtual void ResetRunCounters()
	{
		OneTimeCoinsCollected = 0;
		OneTimeMagnetsCollected = 0;
		OneTimeHeartsCollected = 0;
		OneTimeFlyOversTaken = 0;
		CoinsPicked = 0;
	}
}
