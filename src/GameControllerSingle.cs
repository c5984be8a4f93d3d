/*
 * Starts a single-player game against the computer. It resets the shared game state in GameConfig,
 * builds four new shuffled decks, and creates a human player and a computer player. Each player
 * gets the mission's starting values and six cards removed from the normal deck. The GUI and event
 * handlers are then wired up, and the method ends by calling OnEventStartNewTurn and
 * FirstRunCheck.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;
using ExitGames.Client.Photon;

public class GameControllerSingle: GameControllerBase
{
  public GameControllerSingle ()
  {
  }

  public void InitNewGame()
  {
		print("___InitNew-> GameControllerSingle");
		// main setting
		GameConfig.InGame.View 					  = GameConfig.ViewType.PLAYER_AI;
		GameConfig.OpenSubMenu 					= GameConfig.SubMenu_Type.NONE;
		GameConfig.InGame.MySeatNumber 			= 0;
		// -1 means no player holds the turn yet.
		GameConfig.InGame.CurrentPlayerIndex 	= -1;
		GameConfig.InGame.NumberTurn 			= 0;		
		// created cards decks
		GameConfig.InGame.CardDeckNormal 		= new CardsDeck(GameConfig.CardsDeck_Type.NORMAL);
		GameConfig.InGame.CardDeckGodRunes 		= new CardsDeck(GameConfig.CardsDeck_Type.GOD_RUNES);
		GameConfig.InGame.CardDeckGodMeat 		= new CardsDeck(GameConfig.CardsDeck_Type.GOD_MEAT);
		GameConfig.InGame.CardDeckGodGold  		= new CardsDeck(GameConfig.CardsDeck_Type.GOD_GOLD);
		// players
		PlayerObject playerA = new PlayerObject("Player", PlayerObject.Type.HUMAN);
		PlayerObject playerB = new PlayerObject("Computer", PlayerObject.Type.COMPUTER);
		// add mission settings
		playerA.InitSettingsOfMission(GameConfig.InitialUserSettingsOfMission[GameConfig.InGame.MissionID]);
		playerB.InitSettingsOfMission(GameConfig.InitialUserSettingsOfMission[GameConfig.InGame.MissionID]);
		// add new start cards to players
		playerA.CardDeck.AddCardsOnList(GameConfig.InGame.CardDeckNormal.RemoveCardsOnList(6));
		playerB.CardDeck.AddCardsOnList(GameConfig.InGame.CardDeckNormal.RemoveCardsOnList(6));
		// Clearing first puts playerA at index 0 and playerB at index 1, which matches the human's
		// MySeatNumber of 0.
		GameConfig.InGame.Players.Clear();
		// --- add players to list of players
		GameConfig.InGame.Players.Add(playerA);
		GameConfig.InGame.Players.Add(playerB); 
		// references to self index
		playerA.IndexPlayer = GameConfig.InGame.Players.IndexOf(playerA);
		playerB.IndexPlayer = GameConfig.InGame.Players.IndexOf(playerB); 
		// to rip value
		playerA.QueueToRip.ValueZero();
		playerB.QueueToRip.ValueZero();	
		// additional options
		GameConfig.PlayerPreferences.LevelOfDifficulty = PlayerPrefs.GetInt(GameConfig.preAppName+"LevelOfDifficulty",1);		
		// --- gui
		GameAction.gui = instanceGUIManager;
		// --- gui start settings
		instanceGUIManager.StartInitialSettings();
		instanceGUIManager.SetInterfaceEnabled(true);
		// --- subscribe events
		instanceCountdownTimer.OnCountdownTimerEvent += OnEventChangeTimer;		
		instanceGUIManager.GetCardsDeck().OnCardsDeck += HandleOnCardsDeck;
		instanceGUIManager.GetPopUpManager().OnPopUpEvent += HandleOnPopUpEvent;
		instanceGUIManager.ButtonMenu.OnButtonUp += HandleInstanceGUIManagerButtonMenuOnButtonUp;	
		OnEventStartNewTurn();
		FirstRunCheck();	
  }
}
