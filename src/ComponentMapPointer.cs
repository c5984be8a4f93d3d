/*
 * A mission marker on a map. It shows the mission number and swaps the pointer and hero meshes by
 * state, showing the hero only for campaign games. It turns green while a room name is set.
 */
using UnityEngine;

public class ComponentMapPointer : MonoBehaviour {
	
	public TextMesh LabelNumber;
	
	public MeshFilter HeroMeshFilter;
	public MeshFilter PointerMeshFilter;
	
	public Mesh[] ArrHeroMeshes;
	public Mesh[] ArrPointerMeshes;

	public int MissionNumber;
	public GameConfig.Game_Type GameTypeID;
	public GameConfig.Missions_ID MissionID;
	public string RoomName = string.Empty;

	public enum Type {DISABLED, ENABLED, EXPECTANT};
	
	Type pointerState;
	
	void Start () {
	}

	public void SetRoomName(string roomName = ""){
		RoomName = roomName;
		// An empty name resets the pointer to white, which overrides any color set through
		// SetColor.
		if (roomName != string.Empty){
			PointerMeshFilter.renderer.material.color = Color.green;
		} else {
			PointerMeshFilter.renderer.material.color = Color.white;
		}
	}

	public void Init(int missionNumber, GameConfig.Game_Type gameType, GameConfig.Missions_ID missionID, Type pointerType){
		MissionNumber = missionNumber;
		PointerState = pointerType;
		GameTypeID = gameType;
		MissionID = missionID;
		LabelNumber.text = missionNumber.ToString();
		// Both mesh arrays are indexed by Type's order, so each needs at least three entries, for
		// DISABLED, ENABLED and EXPECTANT.
		PointerMeshFilter.mesh = ArrPointerMeshes[(int)pointerState];
		HeroMeshFilter.mesh = ArrHeroMeshes[(int)pointerState];
		
		bool state = false;
		if (gameType == GameConfig.Game_Type.CAMPAIGN){
			state = true;
		}
		HeroMeshFilter.renderer.enabled = state;
	}
	
	public Type PointerState{
		get { return pointerState; }
		set	{ pointerState = value;
			PointerMeshFilter.mesh = ArrPointerMeshes[(int)value];
			HeroMeshFilter.mesh = ArrHeroMeshes[(int)value];
		}
	}
	
	public void SetColor( Color c) {
		PointerMeshFilter.renderer.material.color = c;
	}
}
