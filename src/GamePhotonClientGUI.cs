/*
 * Drives a Photon load-balancing client from a Unity behaviour and draws an immediate-mode debug
 * GUI for it. Start builds the client, Update pumps its Service loop every frame, and OnGUI picks
 * a screen from the client's current state. That screen is a connect button, a lobby with room
 * lists and create/join buttons, or an in-room panel with a player list and a chat box. The GUI
 * starts hidden and is toggled each time H is released.
 */
using UnityEngine;
using System;
using ExitGames.Client.Photon.LoadBalancing;
using ExitGames.Client.Photon;

public class GamePhotonClientGUI : MonoBehaviour {

	public GamePhotonClient instanceGamePhotonClient;

	ClientState lastState;
	
	Vector2 ChatScrollPosition=Vector2.zero;
	
	string InputLine = string.Empty;
	
	public bool hideGUI = true;
	
	static bool created = false;
	
	public static string[] levelNames = new string[] {"Scene_2_Menu", "Scene_3_Game"};
	
	void Awake() {
		Debug.Log("AWAKE !!!!!!!!!!!!!!!!!!!!!!"+GetInstanceID());
	}
	
	void Start() {
		
		// Keeps Update, and with it the network Service loop, running while the application is not
		// focused, so the connection keeps being serviced in the background.
		Application.runInBackground = true;
		
		// Called before the client is created, so whatever it sets up is in place before any
		// network traffic.
		CustomTypes.Register();
		
		instanceGamePhotonClient = new GamePhotonClient();
		// generate a name for this player, to be able to identify "local" and "remote" players in this demo 
		instanceGamePhotonClient.UserName = "startname_"+RoomHelper.RandomString(3);

	}
	
	/// <summary>
	/// Reads the master server address and app id from GameConfig at call time, so they must be set
	/// before the Connect button is pressed; "1.0" is passed as the app version.
	/// </summary>
	public void StartConnection() {
		instanceGamePhotonClient.MasterServerAddress = GameConfig.remote_config_photon_masterserveraddress;
		instanceGamePhotonClient.ConnectToMaster(GameConfig.remote_config_photon_appid, "1.0", "unityPlayer");	
	}

	void Update() {
		// Service has to run every frame: it sends queued operations and dispatches incoming
		// events, so state changes and room list updates reach this script through this call.
		instanceGamePhotonClient.Service();
		ReadKey();
	}
	
	void ReadKey() {
		if (Input.GetKeyUp(KeyCode.H)) {
			hideGUI = !hideGUI;
		}
	}

	void OnGUI() {
		if (hideGUI == false) {
			// States not listed here, such as the transitional ones while connecting or joining,
			// draw nothing, so the GUI is blank until the client settles.
			switch (instanceGamePhotonClient.State) {
				case ClientState.Uninitialized:
				case ClientState.Disconnected:
					OnGUIUninitialized();
					break;
				case ClientState.JoinedLobby:
					OnGUILobby();
					break;
				case ClientState.Joined:
					OnGUIJoined();
					break;
			}
		}
	}
	
	private void OnGUIUninitialized()
	{
		if (GUILayout.Button("Connect -> "))
		{
			StartConnection();
		}
	}

	void OnGUILobby()
	{
		
		
		GUILayout.Label("Lobby Screen - LevelName: "+Application.loadedLevelName);
		
		GUILayout.Label(string.Format("Players in rooms: {0} looking for rooms: {1}  rooms: {2}", instanceGamePhotonClient.PlayersInRoomsCount, instanceGamePhotonClient.PlayersOnMasterCount, instanceGamePhotonClient.RoomsCount));
		
		if (GUILayout.Button("< -Disconnect")) {
			instanceGamePhotonClient.Disconnect();
		}

		if (GUILayout.Button("RandomRoom"))
		{
			// Asks for any open room; the null filter means no room properties are required.
			instanceGamePhotonClient.OpJoinRandomRoom(null, 0);
		}
		if (GUILayout.Button("CreateR1",GUILayout.Width(80)))
		{
			// Room names are the level number, a "-" separator and 20 random characters, e.g. "1-"
			// then 20 chars; GetAvaibleRoom later recovers "1" from this prefix.
			instanceGamePhotonClient.OpCreateRoom(RoomHelper.GetNewNameRoomOfLevel("1"), true, true, 2, null,null);
		}
		if (GUILayout.Button("R2",GUILayout.Width(80)))
		{
			instanceGamePhotonClient.OpCreateRoom(RoomHelper.GetNewNameRoomOfLevel("2"), true, true, 2, null,null);
		}
		if (GUILayout.Button("R3",GUILayout.Width(80)))
		{
			instanceGamePhotonClient.OpCreateRoom(RoomHelper.GetNewNameRoomOfLevel("3"), true, true, 2, null,null);
		}
		
		GUILayout.Label("Avaible Rooms: ");
		
		// First pass lists rooms that still have free slots, labelled by level prefix and player
		// count; the second pass below walks the same collection again and lists the full rooms by
		// their whole name.
		foreach (RoomInfo roomInfo in instanceGamePhotonClient.RoomInfoList.Values) {
			string name = RoomHelper.GetAvaibleRoom(roomInfo);
			if ( name != null) {
				if(GUILayout.Button("L:"+name+" | P:"+roomInfo.PlayerCount)) {
					instanceGamePhotonClient.OpJoinRoom(roomInfo.Name);
				}
			}	
		}
		
		GUILayout.Label("Unavailable Rooms: ");
		
		foreach (RoomInfo roomInfo in instanceGamePhotonClient.RoomInfoList.Values) {
			string name = RoomHelper.GetAvaibleRoom(roomInfo);
			if ( name == null) {
				if(GUILayout.Button(roomInfo.Name)) {
					instanceGamePhotonClient.OpJoinRoom(roomInfo.Name);
				}
			}	
		}
		

	}
	
	void OnGUIJoined()
	{
		
		// The room panel takes the left 40% of the screen width, e.g. 512 px on a 1280 px screen,
		// and the chat area mirrors it on the right.
		int screenWidth = (int)(Screen.width*0.4f);
		
		GUILayout.BeginArea(new Rect(0, 0, screenWidth, Screen.height));
		GUILayout.Label("Room Screen. Players: " + instanceGamePhotonClient.CurrentRoom.Players.Count.ToString());
		
		GUILayout.Label("Server: " + instanceGamePhotonClient.GameServerAddress);
		GUILayout.Label("MasterClientId: " + instanceGamePhotonClient.CurrentRoom.MasterClientId+" LocalPlayer.ID: " + instanceGamePhotonClient.LocalPlayer.ID);

		GUILayout.Label("Room prop: " + instanceGamePhotonClient.CurrentRoom);
		GUILayout.Label("Room prop count: " + instanceGamePhotonClient.CurrentRoom.CustomProperties.Count);
		
		foreach (Player player in instanceGamePhotonClient.CurrentRoom.Players.Values) {
			GUILayout.Label("Player: " + player.ToString());
		}
		
		if (GUILayout.Button("Leave"))
		{
			
			
			print("dddddddddddddddd");
			
			instanceGamePhotonClient.OpLeaveRoom();
		}
		
		if (GUILayout.Button("< -Disconnect")) {
			instanceGamePhotonClient.Disconnect();
			// After disconnecting, loads the first entry of levelNames, the menu scene.
			Application.LoadLevel(levelNames[0]);
		}
		GUILayout.EndArea();
		
		
		
		int screenWidthChat = (int)(Screen.width * 0.4f);
        int screenHeightChat = (int)(Screen.height * 0.5f);

		
		GUILayout.BeginArea(new Rect(Screen.width - screenWidthChat, 0, screenWidthChat, screenHeightChat));
		// Return is checked before the TextField is drawn, so the text sent is what the field held
		// from earlier frames; empty input is not sent, and the field is cleared after sending.
		if ((Event.current.type == EventType.keyDown) && (Event.current.keyCode == KeyCode.Return) && (InputLine.Length > 0))
		{
			instanceGamePhotonClient.SendCMDMessage(InputLine);
			InputLine = string.Empty;
		}


				
		
		// auto-scroll to bottom
		ChatScrollPosition = new Vector2(0, 100000);
		// The position is reset every frame and BeginScrollView's return value is discarded, so
		// the view stays pinned to the bottom.
		GUILayout.BeginScrollView(ChatScrollPosition);
		// ChatLines is turned into a string on every GUI pass; the TextArea's return value is
		// ignored, so edits there do not change the history.
		GUILayout.TextArea(instanceGamePhotonClient.ChatLines.ToString(), GUILayout.ExpandHeight(true));
		GUILayout.EndScrollView();
		
		InputLine = GUILayout.TextField(InputLine);
		GUILayout.EndArea();
		
	}
	
	
	
	
	
}
