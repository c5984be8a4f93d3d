/*
 * Sets up and runs a single-player campaign match of one human against one computer opponent.
 * InitNewGame resets the shared GameConfig.InGame state, builds four fresh decks, and creates both
 * players with the current mission's settings and six cards each. It then registers the players in
 * Players, reads the stored difficulty, hooks GUI and timer events to inherited handlers, and
 * starts the first turn. When the mission is saved as won, SaveThisAvailableMission first records
 * campaign progress in PlayerPrefs and then, after the last mission only, loads the campaign end
 * scene.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Classic campain mode for single player
/// </summary>
public class GameControllerCampaign : GameControllerBase
{
	//-------------------------------------------------------------------
	public GameControllerCampaign()
	{
		
	} // ()


	/// <summary>
	/// Inits the new game.
	/// </summary>
	public void InitNewGame()
	{
		print( "___InitNew-> GameControllerSingle" );
		
		GameConfig.InGame.View = GameConfig.ViewType.PLAYER_AI;
		GameConfig.OpenSubMenu = GameConfig.SubMenu_Type.CAMPAIGN;
		
		GameConfig.InGame.MySeatNumber  = 0; // PlayerObject ussually
		// Turn state is reset before OnEventStartNewTurn runs at the end of this method, so the
		// match begins with no current player and turn count 0.
		GameConfig.InGame.CurrentPlayerIndex = -1;
		GameConfig.InGame.NumberTurn = 0;

		//--
		GameConfig.InGame.CardDeckNormal   	 = new CardsDeck( GameConfig.CardsDeck_Type.NORMAL );
		GameConfig.InGame.CardDeckGodRunes 	 = new CardsDeck( GameConfig.CardsDeck_Type.GOD_RUNES );
		GameConfig.InGame.CardDeckGodMeat  	 = new CardsDeck( GameConfig.CardsDeck_Type.GOD_MEAT );
		GameConfig.InGame.CardDeckGodGold	 = new CardsDeck( GameConfig.CardsDeck_Type.GOD_GOLD );

		//---------------------
		PlayerObject playerHuman = new PlayerObject( "Player", PlayerObject.Type.HUMAN );
		PlayerObject playerAi = new PlayerObject( "Computer", PlayerObject.Type.COMPUTER );

		// Both players take their starting settings from the same per-mission entry, so the
		// computer starts on equal terms with the human.
		playerHuman.InitSettingsOfMission( GameConfig.InitialUserSettingsOfMission[ GameConfig.InGame.MissionID ] );
		playerAi.InitSettingsOfMission( GameConfig.InitialUserSettingsOfMission[ GameConfig.InGame.MissionID ] );

		// Each hand is six cards removed from the normal deck, so that deck is twelve cards
		// smaller before the first turn.
		playerHuman.CardDeck.AddCardsOnList(  GameConfig.InGame.CardDeckNormal.RemoveCardsOnList( 6 ) );
		playerAi.CardDeck.AddCardsOnList(  GameConfig.InGame.CardDeckNormal.RemoveCardsOnList( 6 ) );
		
		// Clear followed by the two Adds makes the list positions fixed: the human is 0, matching
		// MySeatNumber, and the computer is 1.
		GameConfig.InGame.Players.Clear();
		GameConfig.InGame.Players.Add( playerHuman );
		GameConfig.InGame.Players.Add( playerAi );
		
		// IndexPlayer can only be read from the list after both Adds, because IndexOf returns -1
		// for a player not yet in it.
		playerHuman.IndexPlayer = GameConfig.InGame.Players.IndexOf( playerHuman );
		playerAi.IndexPlayer = GameConfig.InGame.Players.IndexOf( playerAi );
		
		playerHuman.QueueToRip.ValueZero();
		playerAi.QueueToRip.ValueZero();
		
		// Falls back to difficulty 1 when the key has never been stored.
		GameConfig.PlayerPreferences.LevelOfDifficulty = PlayerPrefs.GetInt( GameConfig.preAppName + "LevelOfDifficulty", 1 ); 	


		//---------------------
		GameAction.gui = instanceGUIManager;
		
		// - inicjalizuj wyswietlane dane
		instanceGUIManager.StartInitialSettings();


		
		// - interface tapping enabled	
		instanceGUIManager.SetInterfaceEnabled( true );
		
		// - subscribe events
		instanceCountdownTimer.OnCountdownTimerEvent += new CountdownTimer.CountdownTimerHandler( OnEventChangeTimer );
		instanceGUIManager.GetCardsDeck().OnCardsDeck += new ComponentCardsDeck.CardsDeckHandler( HandleOnCardsDeck );
		instanceGUIManager.GetPopUpManager().OnPopUpEvent += new BaseManagerPopUp.PopUpManagerHandler( HandleOnPopUpEvent );
		instanceGUIManager.ButtonMenu.OnButtonUp += new DialogButton.ButtonOnUpHandler( HandleInstanceGUIManagerButtonMenuOnButtonUp );


		//---------
		OnEventStartNewTurn();
		FirstRunCheck();

		
	} // InitNewGame()

	
	/// <summary>
	/// Saves the this available mission.
	/// </summary>
	public  override void SaveThisAvailableMission()
	{
		print( "$$$$$$$$$$$ ZAPISALEM MISJE !!!" );
		
		// Progress is written before the end-scene check, because loading that scene leaves the
		// current one.
		SaveNextAvailableMissionOfCampaign();
		ShowEndCampaignScreen();
		
	} // ()

	/// <summary>
	/// Saves the next available mission of campaign.
	/// </summary>
	private void SaveNextAvailableMissionOfCampaign()
	{
		// Holds how many campaign missions are unlocked, counted from 1; an absent key means only
		// the first mission.
		int tmpInt = PlayerPrefs.GetInt( GameConfig.preAppName + "EnabeldCampaignMission", 1 );
		
		// The list order gives each mission its 1-based campaign position, mc01 being 1 and mc20
		// being 20.
		List< GameConfig.Missions_ID> tmpList = new List< GameConfig.Missions_ID >();
			
		tmpList.Add( GameConfig.Missions_ID.mc01 );
		tmpList.Add( GameConfig.Missions_ID.mc02 );
		tmpList.Add( GameConfig.Missions_ID.mc03 );
		tmpList.Add( GameConfig.Missions_ID.mc04 );
		tmpList.Add( GameConfig.Missions_ID.mc05 );
		
		tmpList.Add( GameConfig.Missions_ID.mc06 );
		tmpList.Add( GameConfig.Missions_ID.mc07 );
		tmpList.Add( GameConfig.Missions_ID.mc08 );
		tmpList.Add( GameConfig.Missions_ID.mc09 );
		tmpList.Add( GameConfig.Missions_ID.mc10 );

		tmpList.Add( GameConfig.Missions_ID.mc11 );
		tmpList.Add( GameConfig.Missions_ID.mc12 );
		tmpList.Add( GameConfig.Missions_ID.mc13 );
		tmpList.Add( GameConfig.Missions_ID.mc14 );
		tmpList.Add( GameConfig.Missions_ID.mc15 );
		
		tmpList.Add( GameConfig.Missions_ID.mc16 );
		tmpList.Add( GameConfig.Missions_ID.mc17 );
		tmpList.Add( GameConfig.Missions_ID.mc18 );
		tmpList.Add( GameConfig.Missions_ID.mc19 );
		tmpList.Add( GameConfig.Missions_ID.mc20 );


		print( "______WYGRAL CZLOWIEK " + tmpInt );
		print( "______WYGRAL CZLOWIEK " + ( tmpList.IndexOf( GameConfig.InGame.MissionID ) + 1 ) );
		
		// Unlocks a mission only when the won mission is the highest unlocked one. For example,
		// with 3 stored, winning mc03 gives 2 + 1 = 3 and stores 4; replaying mc01 gives 1 and
		// changes nothing. An id not in the list gives -1 + 1 = 0.
		if( tmpInt == tmpList.IndexOf( GameConfig.InGame.MissionID ) + 1 )
		{	
			print( "________ODBLOKOWANO NOWA PLANSZE !!!!" );

			tmpInt++;
			// Winning mc20 while it is the highest unlocked mission stores 21.
			PlayerPrefs.SetInt( GameConfig.preAppName + "EnabeldCampaignMission", tmpInt );

			print( "$$$$$$$$$$$ ZAPISALEM MISJE !!! 2222" );

		}
			
	} // ()

	/// <summary>
	/// Shows the end campaign screen.
	/// </summary>
	private void ShowEndCampaignScreen()
	{
		// Only the last campaign mission leads to the end scene; other wins stay in the current
		// scene.
		if( GameConfig.InGame.MissionID == GameConfig.Missions_ID.mc20)
		{
			GameConfig.OpenSubMenu = GameConfig.SubMenu_Type.NONE;
			instanceGUIManager.GetPopUpManager().ClosePopUps();

			// Input is switched off and popups are closed before the scene change.
			instanceGUIManager.SetInteraction( false );
			
			Application.LoadLevel( "Scene_4_CampaignEnd" );
		}
			
	} // ()

} // class
