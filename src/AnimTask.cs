/*
 * Describes one queued animation step: each Add method sets the Type and fills only the fields
 * that kind uses, leaving the rest at their defaults.
 */
using System.Collections;
using System.Collections.Generic;

public class AnimTask
{
	public enum Type{
		CARDS_DEAL,
		CARD_PLAY,
		CARD_REMOVE,
		CHANGE_PLAYER_POSITION,
		CHANGE_PLAYER_VALUES,
		SHOW_LABEL_A
	}			
	public Type AnimTaskType;
	public List<Card> lc;
	public int index;
	public int indexPlayer;
	public Card oldCard;
	public Card newCard;		
	public int startPos;
	public int endPos;	
	public int oldValues;
	public int newValues;		
	public string text;	
	
	public Hashtable hashtable = new Hashtable();		
	public AnimTask(){}
	public void AddCardsDeal(List<Card> lc)
	{
		AnimTaskType = Type.CARDS_DEAL;			
		// Keeps a reference to the caller's list, so later changes to that list show through this
		// task.
		this.lc = lc;
	}
	public void AddCardPlay(int index, Card oldCard, Card newCard)
	{
		AnimTaskType = Type.CARD_PLAY;						
		this.index     = index;
		this.oldCard   = oldCard;
		this.newCard   = newCard;
	}
	public void AddCardRemove(int index, Card oldCard, Card newCard)
	{
		AnimTaskType = Type.CARD_REMOVE;						
		this.index     = index;
		this.oldCard   = oldCard;
		this.newCard   = newCard;
	}		
	public void AddChangePlayerPosition(int indexPlayer, int startPos, int endPos){			
		AnimTaskType = Type.CHANGE_PLAYER_POSITION;	
		this.indexPlayer    = indexPlayer;		
		this.startPos       = startPos;
		this.endPos         = endPos;
	}
	public void AddChangePlayerValues(int indexPlayer, int oldValues, int newValues){			
		AnimTaskType = Type.CHANGE_PLAYER_VALUES;	
		// These values go into the hashtable under keys 0, 1 and 2, not into the indexPlayer,
		// oldValues and newValues fields, which stay unset here.
		hashtable.Add(0, indexPlayer);
		hashtable.Add(1, oldValues);
		hashtable.Add(2, newValues);			
	}	
	public void AddShowLabelA(string text){			
		AnimTaskType = Type.SHOW_LABEL_A;	
		// Hashtable.Add throws on a key already present, so one instance can take
		// AddChangePlayerValues or AddShowLabelA only once, and not both.
		hashtable.Add (0, text);
	}
}
