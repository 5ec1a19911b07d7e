/*
 * Holds achievement and leaderboard identifier strings as named compile-time constants; the values
 * match those in GooglePlayServicesClass under numbered names, so code can use either class. Being
 * const, the values are copied into calling code when it compiles.
 */
using UnityEngine;
using LitJson;

/* My added class to symbolicly store 
 * achievements and leaderboards ID"s
 */
public static class GooglePlayGamesServices {
	//Achievement & Leaderboard IDS
	public const string achievement_achievement_5 = "YOUR_ACHIEVEMENT_ID_5";
	/// <summary>
	/// The numbered names don't follow declaration order, so look members up by name rather than
	/// position.
	/// </summary>
	public const string achievement_achievement_6 = "YOUR_ACHIEVEMENT_ID_6";
	public const string achievement_achievement_7 = "YOUR_ACHIEVEMENT_ID_7";
	public const string leaderboard_highscore = "YOUR_LEADERBOARD_ID_HIGHSCORE";
	public const string achievement_achievement_1 = "YOUR_ACHIEVEMENT_ID_1";
	public const string achievement_achievement_2 = "YOUR_ACHIEVEMENT_ID_2";
	public const string achievement_achievement_3 = "YOUR_ACHIEVEMENT_ID_3";
	public const string achievement_achievement_4 = "YOUR_ACHIEVEMENT_ID_4";
}
