using UnityEngine;

/// <summary>
/// The player's run count and seconds played, kept in prefs "userRuns" and "userRunSeconds".
/// </summary>
public class UserInfo : Core.Singleton<UserInfo>
{
	// Called once per run with the run's length in seconds.
	public virtual void UpdateRuns(ulong runSeconds)
	{
		PlayerPrefs.SetInt("userRuns", PlayerPrefs.GetInt("userRuns") + 1);
		PlayerPrefs.SetInt("userRunSeconds", PlayerPrefs.GetInt("userRunSeconds") + (int)runSeconds);
	}
}
