/*
 * Runs a local duel of two human players who share one device and take turns. InitNewGame prepares
 * the same shared game state as the other modes, but it names both seats from the stored
 * preferences and opens no submenu. It also subscribes a second popup handler next to the
 * inherited one. Each turn start picks the next player and can turn the screen for that seat. It
 * credits that player's per-turn resources and refreshes their indicators. It then starts the turn
 * timer paused and shows a hand-over popup. Pressing OK on that popup closes it and releases the
 * timer, so the turn clock runs only once the incoming player confirms.
 */
using System;
using UnityEngine;

/// <summary>
/// Two players duel 
/// </summary>
public class GameControllerDuel : GameControllerBase
{
	public GameControllerDuel()
	{
		
	} // ()


	/// <summary>
	/// Inits the new game.
	/// </summary>
	public void InitNewGame()
	{
		print( "___InitNew-> GameControllerDuel" );
		
		// GameAction reaches the GUI through this static field, so it is set before any turn logic
		// runs.
		GameAction.gui = instanceGUIManager;
		
		GameConfig.InGame.View = GameConfig.ViewType.PLAYER_PLAYER;
		GameConfig.OpenSubMenu = GameConfig.SubMenu_Type.NONE;
		
		GameConfig.InGame.MySeatNumber  = 0; 
		// No player is current yet; the first player is chosen by NextPlayer inside
		// OnEventStartNewTurn at the end of this method.
		GameConfig.InGame.CurrentPlayerIndex = -1; 
		GameConfig.InGame.NumberTurn = 0;

		//--
		GameConfig.InGame.CardDeckNormal   	 = new CardsDeck( GameConfig.CardsDeck_Type.NORMAL );
		GameConfig.InGame.CardDeckGodRunes 	 = new CardsDeck( GameConfig.CardsDeck_Type.GOD_RUNES );
		GameConfig.InGame.CardDeckGodMeat  	 = new CardsDeck( GameConfig.CardsDeck_Type.GOD_MEAT );
		GameConfig.InGame.CardDeckGodGold	 = new CardsDeck( GameConfig.CardsDeck_Type.GOD_GOLD );
		
		//---------------------
		PlayerObject playerHuman = new PlayerObject( GameConfig.PlayerPreferences.playerName0, PlayerObject.Type.HUMAN );
		// Second seat is typed HUMAN too, so no computer turns run.
		PlayerObject playerHuman2 = new PlayerObject( GameConfig.PlayerPreferences.playerName1, PlayerObject.Type.HUMAN );

		
		// Both seats get identical mission settings.
		playerHuman.InitSettingsOfMission( GameConfig.InitialUserSettingsOfMission[ GameConfig.InGame.MissionID ] );
		playerHuman2.InitSettingsOfMission( GameConfig.InitialUserSettingsOfMission[ GameConfig.InGame.MissionID ] );

		// Each player is dealt six cards, so the normal deck is twelve cards smaller before the
		// first turn.
		playerHuman.CardDeck.AddCardsOnList(  GameConfig.InGame.CardDeckNormal.RemoveCardsOnList( 6 ) );
		playerHuman2.CardDeck.AddCardsOnList(  GameConfig.InGame.CardDeckNormal.RemoveCardsOnList( 6 ) );
		
		// After Clear and the two Adds, the first named player sits at index 0 and the second at
		// index 1, which the screen-rotation rule relies on.
		GameConfig.InGame.Players.Clear();
		GameConfig.InGame.Players.Add( playerHuman );
		GameConfig.InGame.Players.Add( playerHuman2 );
		
		playerHuman.IndexPlayer = GameConfig.InGame.Players.IndexOf( playerHuman );
		playerHuman2.IndexPlayer = GameConfig.InGame.Players.IndexOf( playerHuman2 );
		
		playerHuman.QueueToRip.ValueZero();
		playerHuman2.QueueToRip.ValueZero();
		
		// Difficulty defaults to 1 when the key is absent.
		GameConfig.PlayerPreferences.LevelOfDifficulty = PlayerPrefs.GetInt( GameConfig.preAppName + "LevelOfDifficulty", 1 ); 	
		
		//-----------
		// - inicjalizuj wyswietlane dane
		instanceGUIManager.StartInitialSettings();

		
		// - interface tapping enabled	
		instanceGUIManager.SetInterfaceEnabled( true );
		
		// - subscribe events
		instanceCountdownTimer.OnCountdownTimerEvent += new CountdownTimer.CountdownTimerHandler( OnEventChangeTimer );
		instanceGUIManager.GetCardsDeck().OnCardsDeck += new ComponentCardsDeck.CardsDeckHandler( HandleOnCardsDeck );
		instanceGUIManager.GetPopUpManager().OnPopUpEvent += new BaseManagerPopUp.PopUpManagerHandler( HandleOnPopUpEvent );
		// Both handlers stay subscribed, so every popup event runs the inherited handler and then
		// the duel-only one, in subscription order.
		instanceGUIManager.GetPopUpManager().OnPopUpEvent += new BaseManagerPopUp.PopUpManagerHandler( HandleOnPopUpEvent2 );
		instanceGUIManager.ButtonMenu.OnButtonUp += new DialogButton.ButtonOnUpHandler( HandleInstanceGUIManagerButtonMenuOnButtonUp );


		//---------
		OnEventStartNewTurn();
		
	} // InitNewGame()

	//---------------------------------------------------------------
	// - ONLY for this mode
	
	/// <summary>
	/// Raises the event start new turn event.
	/// </summary>
	protected void OnEventStartNewTurn()
	{
		//----------------------------------------------------
		int indexPlayer = GameConfig.InGame.NextPlayer();
		
		// With rotation on, seat 0 gets LandscapeLeft and any other seat LandscapeRight, turning
		// the picture 180 degrees at each hand-over.
		if( GameConfig.PlayerPreferences.RotateDevice )
		{
			if( indexPlayer == 0 )
			{
				Screen.orientation = ScreenOrientation.LandscapeLeft;
			}
			else
			{
				Screen.orientation = ScreenOrientation.LandscapeRight;
			}

		}
		
		print( "___OnEventStartNewTurn: " + indexPlayer + " Turn: " + GameConfig.InGame.NumberTurn );
		// The incoming player's queue is reset at the start of each of their turns.
		GameConfig.InGame.Players[ indexPlayer ].QueueToRip.InitialSettings();

		//----------------------------------------------------
		// - nowe generacje i wyswietl
		GameConfig.InGame.Players[ indexPlayer ].Gold += GameConfig.InGame.Players[ indexPlayer ].GoldGeneration;
		// Generation is credited once per turn start. For example, Gold 10 with GoldGeneration 3
		// becomes 13.
		GameConfig.InGame.Players[ indexPlayer ].Meat += GameConfig.InGame.Players[ indexPlayer ].MeatGeneration;
		GameConfig.InGame.Players[ indexPlayer ].Runes += GameConfig.InGame.Players[ indexPlayer ].RunesGeneration;
		
		// Only the incoming player's indicators are refreshed; the values are cast to int for
		// display.
		instanceGUIManager.GetPlayer( indexPlayer ).SetValue( ComponentIndicator.Type.GOLD, (int)GameConfig.InGame.Players[ indexPlayer ].Gold, (int)GameConfig.InGame.Players[ indexPlayer ].GoldGeneration );
		instanceGUIManager.GetPlayer( indexPlayer ).SetValue( ComponentIndicator.Type.MEAT, (int)GameConfig.InGame.Players[ indexPlayer ].Meat, (int)GameConfig.InGame.Players[ indexPlayer ].MeatGeneration );
		instanceGUIManager.GetPlayer( indexPlayer ).SetValue( ComponentIndicator.Type.RUNES, (int)GameConfig.InGame.Players[ indexPlayer ].Runes, (int)GameConfig.InGame.Players[ indexPlayer ].RunesGeneration );

		//--
		UpdateActionInfo();		
		// The view is refreshed after the new resource values are set, so it shows the credited
		// amounts.
		instanceGUIManager.UpdateView();
			
		//--
		instanceCountdownTimer.StartTimer( GameConfig.TimeOfTurn );
		
		//--
		instanceCountdownTimer.PauseTimer( true );

			
		//---
		ShowDuelPanel();
		
	} // ()

	//--------------
	/// <summary>
	/// Shows the duel panel.
	/// </summary>
	private void ShowDuelPanel()
	{
		// Builds the hand-over text from the current player's name and the turn count. For
		// example, a player named Red on turn 3 sees "Red, your turn number 3".
		instanceGUIManager.GetPopUpManager().GetPopUpDuelChange.Show( GameConfig.InGame.Players[ GameConfig.InGame.CurrentPlayerIndex ].PlayerName + ", your turn number "  + GameConfig.InGame.NumberTurn );

	} // ()
	
	/// <summary>
	/// Handles the on pop up event2.
	/// </summary>
	/// <param name='obj'>
	/// Object.
	/// </param>
	protected void HandleOnPopUpEvent2( object obj )
	{
		// The cast throws when the event sender is not a BasePopUp.
		BasePopUp popUp = (BasePopUp)obj;

		print( "___GameControllerSinglePlayer -> ManagerPopUpTest -> " + popUp + " -> " + popUp.CurrentButton );
			
		// The exact-type comparison ignores popups whose type derives from PopUpDuelChange.
		if( popUp.GetType() == typeof( PopUpDuelChange ) )
		{
			PopUpDuelChange pop = (PopUpDuelChange)obj;
			
			//--
			if( pop.CurrentButton == pop.ButtonOk )
			{
				// Only the OK button continues; any other button leaves the popup open and the
				// timer paused.
				instanceGUIManager.GetPopUpManager().ClosePopUps();

				print( "PRZEKAZANIE KOLEJKI NASTEPNEMU GRACZOWI 2222" );

				// Releases the timer that was paused when the turn started, so the turn clock runs
				// from here.
				instanceCountdownTimer.PauseTimer( false );
			}
		
		}
		
		
	} // ()
	
} // class
