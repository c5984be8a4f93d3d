// Stand-in for the analytics service the game reports to. There is no service here: each event is
// written to the log, so a run can see what would have been sent.
using UnityEngine;

public class GoogleAnalyticsGameData
{
	public static void SetEventTimeData(int seconds)
	{
		Debug.Log("analytics: time event " + seconds + " s");
	}
}
