// Stand-in for the analytics service the game reports to. There is no service here: each event is
// recorded in memory and written to the log, so a run can see what would have been sent.
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalyticsGameData
{
	/// <summary>
	/// Seconds of play sent with each finished game, oldest first.
	/// </summary>
	public static List<int> SentTimeEvents = new List<int>();

	public static void SetEventTimeData(int seconds)
	{
		SentTimeEvents.Add(seconds);
		Debug.Log("analytics: time event " + seconds + " s");
	}
}
