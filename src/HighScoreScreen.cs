/*
 * Sends a GameAnalytics design event when the new-high-score screen appears. When it is hidden,
 * UiManager is asked to show the mission completion screen next.
 */
using System;
using GameAnalyticsSDK;
using UnityEngine;

[System.Serializable]
public class HighScoreScreen : MonoBehaviour
{
	public virtual void OnEnable()
	{
		GameAnalytics.NewDesignEvent("Events:UI Flows:UI_NewHighScore", 1f);
	}

	public virtual void OnDisable()
	{
		((UiManager)GameObject.Find("UIManager").GetComponent(typeof(UiManager))).ShowMissionCompletionScreen();
	}
}
