// Stand-in for the GameAnalytics SDK: design events are kept in order and written to stderr, nothing is sent.
using System;
using System.Collections.Generic;

namespace GameAnalyticsSDK
{
	public static class GameAnalytics
	{
		public static readonly List<(string eventName, float value)> Events = new List<(string eventName, float value)>();

		public static void NewDesignEvent(string eventName, float eventValue)
		{
			Events.Add((eventName, eventValue));
			Console.Error.WriteLine("GameAnalytics: " + eventName + " " + eventValue);
		}
	}
}
