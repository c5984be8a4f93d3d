/*
 * Holds one player's name, kind, board field, resources, hand and action counters. Mission start
 * values load from a uint array, and the computer gets an amber bonus that depends on difficulty.
 */
using System;
using System.Linq;
using UnityEngine;

public class PlayerObject
{    
  public string PlayerName;
	public Type PlayerType;	
	public uint FieldIndex;	
	public enum Type: int
	{
		HUMAN,
		COMPUTER
	}	  		
	public int IndexPlayer;
	public uint Amber;  
  public uint Caravan; 
  public uint RunesGeneration;  
  public uint MeatGeneration; 
  public uint GoldGeneration; 
  public uint Runes; 
  public uint Meat; 
  public uint Gold;		
	public uint NumberOfUseCards;
	public CardsDeck CardDeck = new CardsDeck(GameConfig.CardsDeck_Type.EMPTY);	
	
	public QueueToRip QueueToRip = new QueueToRip();	
	
	public int GodCardCost = 20;	
	
	public PlayerObject(string name, Type type){
    this.PlayerName = name;
		this.PlayerType = type;
  }
	/*-----------------------------------------------------------*/	
	public void InitSettingsOfMission(uint[] arr){
    // The array needs at least eight entries in this order; gold comes before meat for both
    // generation and stock, unlike the field order.
    Amber              = arr[0];
    Caravan            = arr[1];
    RunesGeneration    = arr[2];
    GoldGeneration     = arr[3];
    MeatGeneration     = arr[4];
    Runes              = arr[5];
    Gold               = arr[6];
    Meat               = arr[7];    		
		// computer difficulty
		if(PlayerType == Type.COMPUTER){		
			// Difficulty 1 adds 3 amber and difficulty 2 adds 6; any other level adds none.
			if(GameConfig.PlayerPreferences.LevelOfDifficulty == 1){Amber += 3;}		
			if(GameConfig.PlayerPreferences.LevelOfDifficulty == 2){Amber += 6;}
		}		
	}	
	public bool IsLastField()
	{		
		if(this.FieldIndex == (GameConfig.FieldsOfMission[GameConfig.InGame.MissionID].Count() - 1)) return true;
		return false;
	}
}
