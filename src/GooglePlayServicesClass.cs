/*
 * Keeps the same identifier strings as GooglePlayGamesServices under descriptive names instead of
 * numbered ones. Each is a const string, so changing one here doesn't change the other class's
 * matching constant.
 */
using UnityEngine;
using LitJson;

/* My added class to symbolicly store 
 * achievements and leaderboards ID"s
 */
public static class GooglePlayServicesClass {
	//Achievement & Leaderboard IDS
	public const string leaderboard_highscore = "YOUR_LEADERBOARD_ID_HIGHSCORE";
	/// <summary>
	/// Holds the same string as GooglePlayGamesServices.achievement_achievement_2; the other names
	/// here map by the same shared value.
	/// </summary>
	public const string achievement_jolly_jumper = "YOUR_ACHIEVEMENT_ID_2";
	public const string achievement_trainee = "YOUR_ACHIEVEMENT_ID_1";
	public const string achievement_master_blaster = "YOUR_ACHIEVEMENT_ID_7";
	public const string achievement_safe_rider = "YOUR_ACHIEVEMENT_ID_5";
	public const string achievement_romeo = "YOUR_ACHIEVEMENT_ID_3";
	public const string achievement_graduate = "YOUR_ACHIEVEMENT_ID_6";
	public const string achievement_coin_baron = "YOUR_ACHIEVEMENT_ID_4";
}
