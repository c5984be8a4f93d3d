/*
 * Draws an editable name field centred over the object's screen position and keeps it in sync with
 * the player-name slot picked by NumberPlayer. That slot is mirrored in
 * GameConfig.PlayerPreferences and in PlayerPrefs. OnEnable loads the saved name, and OnGUI saves
 * it whenever an edit changes the GUI.
 */
using UnityEngine;

public class TextInput : MonoBehaviour
{
	public Font font;
	
	public int NumberPlayer = 0;

	public string text = "name";
	
	object[] PlayerName = {
		GameConfig.PlayerPreferences.playerName0, 
		GameConfig.PlayerPreferences.playerName1 };
	
	void OnGUI ()
	{
		GUIStyle style = new GUIStyle();
		style.fontStyle = FontStyle.Bold;
		style.font = font;
		style.normal.textColor = Color.white;
		style.fontSize = 2;
		style.alignment = TextAnchor.UpperCenter;

		Vector3 screenPos = Camera.main.WorldToScreenPoint(transform.position);

		int rectWidth = 200;
		int rectHeight = 20;

		text = GUI.TextField(new Rect(screenPos.x - rectWidth / 2, 
		                              Screen.height - screenPos.y - rectHeight / 2, 
		                              rectWidth, rectHeight), text, 10, style);
		// Newlines are turned into spaces after each edit.
		text = text.Replace("\n", " ");

		if(GUI.changed) SavePref ();
	}
	
	
	void OnEnable()
	{
		LoadPref();
	}
	
	void LoadPref()
	{
		if (NumberPlayer == 0)
		{
			// "name" is used when nothing has been saved for this slot.
			text = PlayerPrefs.GetString(GameConfig.preAppName + "playerName0", "name");
			GameConfig.PlayerPreferences.playerName0 = text;
		}
		else
		{
			text = PlayerPrefs.GetString(GameConfig.preAppName + "playerName1", "name");
			GameConfig.PlayerPreferences.playerName1 = text;
		}


		// A non-empty web name replaces the loaded one and is always written to slot 0, whatever
		// NumberPlayer is.
		if (GameConfig.PlayerPreferences.WEBPlayerName != string.Empty)
		{
			text = GameConfig.PlayerPreferences.WEBPlayerName;
			GameConfig.PlayerPreferences.playerName0 = text;
			GUI.enabled = false;
		}
	}
	
	void SavePref()
	{
		if (NumberPlayer == 0)
		{
			GameConfig.PlayerPreferences.playerName0 = text;
		} else
		{
			GameConfig.PlayerPreferences.playerName1 = text;
		}
		
		// The key is built from NumberPlayer, so players 0 and 1 match the keys LoadPref reads.
		PlayerPrefs.SetString(GameConfig.preAppName + "playerName" + NumberPlayer.ToString(), text);
		print ("SAVE NICK: " + text);
	}
}
