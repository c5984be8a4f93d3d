using UnityEngine;

public class Internet
{
	/// <summary>
	/// True while the device reports any network it can reach.
	/// </summary>
	public static bool IsConnected()
	{
		return Application.internetReachability != NetworkReachability.NotReachable;
	}
}
