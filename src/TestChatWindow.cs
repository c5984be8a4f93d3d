/*
 * Standalone chat box test: on Return the typed line is appended to a local history string, which
 * is shown in a scrolling text area in the top-right corner of the screen. Nothing is sent over
 * the network.
 */
using UnityEngine;

public class TestChatWindow : MonoBehaviour {

	public Font font;
	
	private Vector2 scrollPosition;
	private string InputLine = string.Empty;
	string HistoryChat=string.Empty;//vse soobscheniya

	
	/// <summary>
	/// Count of lines entered, used to push the scroll position down by 100 px per line.
	/// </summary>
	float i;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnGUI() {
		GUIStyle chatStyle = new GUIStyle();
		chatStyle.font = font;
		chatStyle.normal.textColor = Color.white;
		
		
		// Unlike the networked chat, empty input is appended too, adding a blank line.
		if ((Event.current.type == EventType.keyDown) && (Event.current.keyCode == KeyCode.Return))
		{
			HistoryChat += InputLine+"\n";
			InputLine = string.Empty;
			// Post-increment: the first Return scrolls to 0, the second to 100, the third to 200;
			// because BeginScrollView's result is stored, the user's own scrolling holds until the
			// next Return.
			scrollPosition = new Vector2(0, 100*i++);
			
		}
		
		
		
		
		int screenWidthChat = (int)(Screen.width * 0.4f);
        int screenHeightChat = (int)(Screen.height * 0.5f);
		
		
		GUILayout.BeginArea(new Rect(Screen.width - screenWidthChat, 0, screenWidthChat, screenHeightChat));
		scrollPosition = GUILayout.BeginScrollView (scrollPosition, GUILayout.ExpandHeight(true));
	    GUILayout.TextArea(HistoryChat,GUILayout.ExpandHeight(true));
        GUILayout.EndScrollView();
		
		InputLine = GUILayout.TextField(InputLine);
		
		
			
		
		GUILayout.EndArea();
	}
}
