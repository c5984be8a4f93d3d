using UnityEngine;

public class GameController : MonoBehaviour
{
	protected void Awake()
	{
		GameConfig.TimeOfTurn = 60;
		
		Time.timeScale = 1f;
		
		print("  GC->GameTypeID: " + GameConfig.InGame.GameTypeID );
		print("  GC->MissionID: "  + GameConfig.InGame.MissionID );
		print("  GC->ViewType: "   + GameConfig.InGame.View );
		
		switch (GameConfig.InGame.GameTypeID) {
		case GameConfig.Game_Type.NONE:
			gameObject.AddComponent<GameControllerSingle>();
			break;
		case GameConfig.Game_Type.CAMPAIGN:
			gameObject.AddComponent<GameControllerCampaign>();
			break;
		case GameConfig.Game_Type.SINGLE:
			gameObject.AddComponent<GameControllerSingle>();
			break;
		case GameConfig.Game_Type.DUEL:
			gameObject.AddComponent<GameControllerDuel>();
			break;
		case GameConfig.Game_Type.GAME_CENTER:
			gameObject.AddComponent<GameControllerMultiplayer>();
			break;
		default:
			break;
		}
	}
}
