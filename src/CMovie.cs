using UnityEngine;

/// <summary>
/// Start of Scene_1_Movie. No movie ships, so it reads the stored choices into
/// GameConfig.PlayerPreferences and goes on to the menu.
/// </summary>
public class CMovie : MonoBehaviour
{
	void Start ()
	{
		LoadPreferences();
		Application.LoadLevel("Scene_2_Menu");
	}

	/// <summary>
	/// The defaults are the ones the writers use: the options start on and IsFirstRun is cleared
	/// once the first-run popup is answered.
	/// </summary>
	public static void LoadPreferences ()
	{
		GameConfig.PlayerPreferences.LevelOfDifficulty = PlayerPrefs.GetInt(GameConfig.preAppName + "LevelOfDifficulty", 1);
		GameConfig.PlayerPreferences.PopupGodsCards = PlayerPrefs.GetInt(GameConfig.preAppName + "PopupGodsCards", 1) == 1;
		GameConfig.PlayerPreferences.PopupDrover = PlayerPrefs.GetInt(GameConfig.preAppName + "PopupDrover", 1) == 1;
		GameConfig.PlayerPreferences.RotateDevice = PlayerPrefs.GetInt(GameConfig.preAppName + "RotateDevice", 1) == 1;
		GameConfig.PlayerPreferences.IsFirstRun = PlayerPrefs.GetInt(GameConfig.preAppName + "IsFirstRun", 1) == 1;
		GameConfig.PlayerPreferences.IsRated = PlayerPrefs.GetInt(GameConfig.preAppName + "IsRated", 0) == 1;
	}
}
