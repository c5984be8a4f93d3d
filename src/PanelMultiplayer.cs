/*
 * Runs the multiplayer lobby panel over Photon LoadBalancing. Enabling it spawns a client object
 * kept across scene loads and starts the connection half a second later. Each frame it mirrors the
 * client state in popups and returns to the menu on the first disconnect. While in the lobby, it
 * labels each map marker with the name of an open room for that mission. Choosing Play on a map
 * popup joins that marker's room or creates a new two-player room, and cancelling the waiting
 * popup leaves the room.
 */
using UnityEngine;

public class PanelMultiplayer : MonoBehaviour {

	void OnEnable () {
		print ("1. POLACZ Z SERWEREM ");
		GameObject photon = new GameObject("PhotonAAA");
		photon.AddComponent<GamePhotonClientGUI>();
		Object.DontDestroyOnLoad(photon);
		// InitPhoton runs 0.5 s later and finds the client by type rather than through the photon
		// local.
		Invoke("InitPhoton",.5f);
	}
	GamePhotonClientGUI instanceGamePhotonClientGUI;
	void InitPhoton () {
		instanceGamePhotonClientGUI = (GamePhotonClientGUI)FindObjectOfType(typeof(GamePhotonClientGUI));
		instanceGamePhotonClientGUI.StartConnection();
		instanceGamePhotonClientGUI.instanceGamePhotonClient.OnEventData += this.OnEventPhoton;
		firstDisconnected = false;
	}

	void OnEventPhoton (ExitGames.Client.Photon.EventData photonEvent) {
		Debug.Log (" <<<<<<<<<: "+photonEvent.ToStringFull());			
	}

	/// <summary>
	/// Latches so the back action fires only once, not on every frame the client stays
	/// disconnected. InitPhoton resets it.
	/// </summary>
	bool firstDisconnected = false;
	private void CheckStateDisconnected(){
	if (instanceGamePhotonClientGUI.instanceGamePhotonClient.State == ExitGames.Client.Photon.LoadBalancing.ClientState.Disconnected) {			
			if (!firstDisconnected ){
				firstDisconnected = true;
				print ("firstDisconnected");
				GUIManagerInMenuScene guimms = (GUIManagerInMenuScene)FindObjectOfType(typeof(GUIManagerInMenuScene));
				guimms.OnButtonUp_Back(null);
			}
		} 
	}
	private void Update(){
		// Until InitPhoton has run, the client reference is null and only the status popup is
		// updated.
		if (instanceGamePhotonClientGUI != null) {
			CheckStateDisconnected();
			UpdateButtons();
		}
		UpdateNetStatus();
	}

	string LastPhotonClientState = string.Empty;
	void UpdateNetStatus(){
		if (instanceGamePhotonClientGUI != null) {
			// Popups are rebuilt only when the state's name changes. Each change first shows the
			// connection text, which is closed again on JoinedLobby or replaced by the waiting
			// popup on Joined.
			if (instanceGamePhotonClientGUI.instanceGamePhotonClient.State.ToString() != LastPhotonClientState){
				instanceManagerPopUpInMenu.ClosePopUps();
				instanceManagerPopUpInMenu.GetPopUpText.Show("Initialize connection...");
				if (instanceGamePhotonClientGUI.instanceGamePhotonClient.State == ExitGames.Client.Photon.LoadBalancing.ClientState.JoinedLobby) {
					instanceManagerPopUpInMenu.ClosePopUps();		
				}
				
				if ( ( instanceGamePhotonClientGUI.instanceGamePhotonClient.State == ExitGames.Client.Photon.LoadBalancing.ClientState.Joined ) ){
					instanceManagerPopUpInMenu.ClosePopUps();
					instanceManagerPopUpInMenu.GetPopUpWaitingForPlayer.Show();
				}
				LastPhotonClientState = instanceGamePhotonClientGUI.instanceGamePhotonClient.State.ToString();
			}			
		} else {
			// Before the client exists, the connection popup is shown again every frame.
			instanceManagerPopUpInMenu.GetPopUpText.Show("Initialize connection...");
		}
	}

	GUIManagerInMenuScene instanceGUIManagerInMenuScene;
	ManagerPopUpInMenu instanceManagerPopUpInMenu;

	void Awake() {
		instanceGUIManagerInMenuScene = (GUIManagerInMenuScene)FindObjectOfType(typeof(GUIManagerInMenuScene));	
		instanceManagerPopUpInMenu = (ManagerPopUpInMenu)FindObjectOfType(typeof(ManagerPopUpInMenu));
		// A ManagerPopUpInMenu must exist in the scene, because map and waiting popup events reach
		// this panel through this subscription.
		instanceManagerPopUpInMenu.OnPopUpEvent += this.OnPopUpEvent;		
	}

	void Start () {	
	}
	
	private void SetAllPointersEmptyName(){
		foreach (DialogButton db in instanceGUIManagerInMenuScene.ButtonsMapPointers_Multiplayer){
			ComponentMapPointer cmp = db.gameObject.GetComponent<ComponentMapPointer>();
			cmp.SetRoomName(string.Empty);
		}
	}
	
	private void SetPointerName(int index, string roomName){		
		DialogButton db = instanceGUIManagerInMenuScene.ButtonsMapPointers_Multiplayer[index];
		if (db != null) {
			ComponentMapPointer cmp = db.gameObject.GetComponent<ComponentMapPointer>();
			cmp.SetRoomName(roomName);
		}
		
	}
	
	private void UpdateButtons() {
		if (instanceGamePhotonClientGUI.instanceGamePhotonClient.State == ExitGames.Client.Photon.LoadBalancing.ClientState.JoinedLobby) {
			// Names are cleared and reapplied every frame, so a room that closes or disappears
			// frees its marker on the next update.
			SetAllPointersEmptyName();
			foreach (ExitGames.Client.Photon.LoadBalancing.RoomInfo ri in instanceGamePhotonClientGUI.instanceGamePhotonClient.RoomInfoList.Values ) {
				string s = RoomHelper.GetAvaibleRoom(ri);
				if (s != null && ri.IsOpen) {
					// The string returned for an open room is parsed as an index into
					// ButtonsMapPointers_Multiplayer; Convert.ToInt16 throws on non-numeric text.
					int index = System.Convert.ToInt16(s);
					SetPointerName(index,ri.Name);
				}
			}
		}		
	}

	private void OnPopUpEvent(object obj) {
		BasePopUp bp = (BasePopUp)obj;
		print ("PanelMultiplayer -> "+bp+" -> "+bp.CurrentButton);
		if (obj.GetType() == typeof(PopUpMap))
		{
			PopUpMap p = (PopUpMap)obj;
			if (p.CurrentButton == p.ButtonPlay){
				GameConfig.InGame.GameTypeID = p.GameTypeID;
				GameConfig.InGame.MissionID = p.MissionID;

				print ("PanelMultiplayer::Loading Game Type-> "+p.GameTypeID+" Mission-> "+p.MissionID );
				
				instanceGamePhotonClientGUI.instanceGamePhotonClient.UserName = GameConfig.PlayerPreferences.playerName0;
				
				// The mission enum's integer value serves as the marker index, so the marker list
				// must follow Missions_ID order.
				int index = (int)p.MissionID;
				DialogButton db = instanceGUIManagerInMenuScene.ButtonsMapPointers_Multiplayer[index];
				ComponentMapPointer cmp = db.gameObject.GetComponent<ComponentMapPointer>();
				// A marker that holds a room name means an open room already exists for this
				// mission, so that room is joined. Otherwise a new visible, open room capped at
				// two players is created, and its name is stored on the marker at once.
				if (cmp.RoomName != string.Empty){
					instanceGamePhotonClientGUI.instanceGamePhotonClient.OpJoinRoom(cmp.RoomName);
				} else {
					string roomName = RoomHelper.GetNewNameRoomOfLevel(index.ToString());
					instanceGamePhotonClientGUI.instanceGamePhotonClient.OpCreateRoom(roomName, true, true, 2,null,null);
					SetPointerName(index, roomName);
				}
			}			
		}
		
		if (obj.GetType() == typeof(PopUpWaitingForPlayer))
		{
			PopUpWaitingForPlayer p = (PopUpWaitingForPlayer)obj;
			// Cancelling while waiting closes the popups and leaves the room, which moves the
			// client state on and lets the status handling react.
			if (p.CurrentButton == p.ButtonCancel){
				instanceManagerPopUpInMenu.ClosePopUps();				
				instanceGamePhotonClientGUI.instanceGamePhotonClient.OpLeaveRoom();
			}			
		}
	}	
}
