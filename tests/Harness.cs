using System.IO;
using UnityEngine;

/// <summary>
/// Starts scenes the program's way (the host's builders and frames) on a clean engine, with player
/// prefs in a fresh file and the game's static choices at their start values.
/// </summary>
public static class Harness
{
	public static StringWriter Log;

	public static Host NewHost()
	{
		Engine.Reset();
		Engine.PrefsPath = Path.GetTempFileName();
		Engine.ResourcesPath = Path.Combine(System.AppContext.BaseDirectory, "data");
		GameConfig.PlayerPreferences.IsFirstRun = false;
		GameConfig.PlayerPreferences.IsPaidVersion = true;
		GameConfig.PlayerPreferences.IsRated = false;
		GameConfig.PlayerPreferences.PopupDrover = true;
		GameConfig.PlayerPreferences.PopupGodsCards = true;
		GameConfig.PlayerPreferences.RotateDevice = true;
		GameConfig.PlayerPreferences.LevelOfDifficulty = 1;
		GameConfig.OpenSubMenu = GameConfig.SubMenu_Type.NONE;
		GameConfig.iGPOP = 0;
		Log = new StringWriter();
		return new Host(Log, 0f);
	}

	/// <summary>
	/// Loads Scene_3_Game for a mode and mission and runs until the controller has dealt; returns
	/// the GUIManager the controller handed over.
	/// </summary>
	public static GUIManager Game(GameConfig.Game_Type type, GameConfig.Missions_ID mission, Host host = null)
	{
		host = host ?? NewHost();
		GameConfig.InGame.GameTypeID = type;
		GameConfig.InGame.MissionID = mission;
		host.Start("Scene_3_Game");
		host.Wait(0.3f);
		return (GUIManager)Object.FindObjectOfType(typeof(GUIManager));
	}
}
