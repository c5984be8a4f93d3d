/*
 * Keeps an ordered card list for one deck type. The list starts as a shuffled copy of that type's
 * configured cards. Cards are then drawn, added, exchanged or removed by id, or synced with a
 * Hashtable mapping slot number to card id. Drawing shuffles before taking cards and adding
 * shuffles afterwards, while exchanging appends without shuffling.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CardsDeck : MonoBehaviour
{	
	public static List<Card> ListReversedCardsDeck;
	
	private GameConfig.CardsDeck_Type CardDeckType;	
	public List<Card> ListCards = new List<Card>();
			
	public CardsDeck(GameConfig.CardsDeck_Type type)
	{
		CardDeckType = type;		
		InitNewDeck();
	}
	/// <summary>
	/// Runs once before CardsDeck is first used and fills the shared list with six cards of id rev,
	/// unit type NONE and zero costs.
	/// </summary>
	static CardsDeck()
	{
		List<Card> LC = new List<Card>();
		LC.Add(new Card(GameConfig.Card_ID.rev, GameConfig.Units_Type.NONE, 0, 0, 0, false));
		LC.Add(new Card(GameConfig.Card_ID.rev, GameConfig.Units_Type.NONE, 0, 0, 0, false));
		LC.Add(new Card(GameConfig.Card_ID.rev, GameConfig.Units_Type.NONE, 0, 0, 0, false));
		LC.Add(new Card(GameConfig.Card_ID.rev, GameConfig.Units_Type.NONE, 0, 0, 0, false));
		LC.Add(new Card(GameConfig.Card_ID.rev, GameConfig.Units_Type.NONE, 0, 0, 0, false));
		LC.Add(new Card(GameConfig.Card_ID.rev, GameConfig.Units_Type.NONE, 0, 0, 0, false));
		ListReversedCardsDeck = LC;
	}
	
	public Hashtable GetCardsDeckAsHashtable()
	{
		Hashtable hashtable = new Hashtable();
		int i = 0;
		foreach(Card tempCrd in ListCards){
			// Values are the Card_ID cast to int, which the two hashtable readers below cast back.
			hashtable.Add(i++, (int)tempCrd.id);	// add to hash, keyed by slot
		}	
		return hashtable;
	}	
	/// <summary>
	/// Overwrites slots in place, each at its key; the deck must already hold those slots.
	/// </summary>
	public void SetCardsDeckFromHashtable(Hashtable h)
	{
		if(h == null) return ; 
		foreach(DictionaryEntry entry in h){
			Debug.Log(entry.Value.ToString());
			Card tempCard = GameConfig.Cards[(GameConfig.Card_ID)((int)entry.Value)];
			ListCards[(int)entry.Key] = tempCard;
		}	
	}	
	public void SubtractCardsDeckFromHashtable(Hashtable h)
	{
		if(h == null) return ;
		foreach(DictionaryEntry entry in h){
			Card tempCard = GameConfig.Cards[(GameConfig.Card_ID)((int)entry.Value)];
			print(" jest=="+this.ListCards.IndexOf(tempCard));
			// Remove drops only the first card equal to tempCard, which for Card means the same
			// object, so each entry removes at most one card.
			ListCards.Remove(tempCard);
			print("______ODEJMUJE KARTE: "+entry.Value+" "+tempCard.id+" jest=="+this.ListCards.IndexOf(tempCard));							
		}			
	}	
	
	public void InitNewDeck()
	{		
		ListCards.Clear();
		// The copy matters because ShuffleList empties the list it is given, so shuffling the
		// configured list directly would drain GameConfig.AllCardsDeck.
		ListCards = new List<Card>(GameConfig.AllCardsDeck[CardDeckType]);
		SetShuffle();		
	}
	public void RemoveCardsListOfCardsList(List<Card> list)
	{
		foreach(Card crd in list){
			RemoveCardsOfID(crd.id);
		}
	}
	public void RemoveCardsListOfID(List<GameConfig.Card_ID> list)
	{
		foreach(GameConfig.Card_ID crdID in list){
			RemoveCardsOfID(crdID);
		}
	}
	public void RemoveCardsOfID(GameConfig.Card_ID cardID)
	{
		// Looping over a copy lets Remove run inside the loop without breaking the enumerator, so
		// every card with that id is removed.
		List<Card> LC = new List<Card>(ListCards);
		foreach(Card crd in LC){
			if(crd.id == cardID){
				ListCards.Remove(crd);
			}
		}
	}
	public bool IsCardID(GameConfig.Card_ID id)
	{
		foreach(Card cr in ListCards){
			if(cr.id == id) return true;
		}
		return false;
	}
	
	public Card ReplaceCardWithIndex(int index, Card card)
	{
		Card oldCard = ListCards[index];
		ListCards[index] = card;
		return oldCard;
	}
	public List<Card> RemoveCardsOnList(uint numberOfCards)
	{		
		// The cards taken come from the front of the freshly shuffled list, so the draw is random.
		this.SetShuffle();
		List<Card> cards = new List<Card>();
		List<Card> list  = new List<Card>(ListCards);
		int i = 0;
		foreach(Card card in list){
			ListCards.Remove(card);
			cards.Add(card);
			i++;
			if(i == numberOfCards) break;
		}
		return cards;
	}	
	public List<Card> AddCardsOnList(List<Card> list)
	{		
		foreach(Card card in list){
			ListCards.Add(card);
		}
		SetShuffle();		
		return ListCards;
	}
	public List<Card> ExchangeCardsOnList(List<Card> list)
	{
		// Draws list.Count cards and then appends the given ones without a shuffle, so the size
		// stays the same: a 10-card deck that exchanges 3 hands back 3 and still holds 10.
		List<Card> retList = RemoveCardsOnList((uint)list.Count);
		// add			
		foreach(Card card in list){
			ListCards.Add(card);
		}	
		return retList;		
	}	
	
	public void SetNewShuffledDeck()
	{
		InitNewDeck ();
		SetShuffle ();		
	}	
	
	#region shuffle
	public void SetShuffle()
	{
		ListCards = ShuffleList(ListCards);					
	}	
	private List<E> ShuffleList<E>(List<E> inputList)
	{
		List<E> randomList = new List<E>();
		
		System.Random r = new System.Random();
		int randomIndex = 0;
		// Each pass moves one random element out of inputList, so the input ends empty and the
		// result holds the same elements in random order.
		while (inputList.Count > 0)
		{
			randomIndex = r.Next(0, inputList.Count); //Choose a random object in the list
			randomList.Add(inputList[randomIndex]); //add it to the new, random list
			inputList.RemoveAt(randomIndex); //remove to avoid duplicates
		}		
		return randomList; //return the new random list
	}
	
	#endregion

	#region debug
	public static string DebugSearchDoubleCard(List<Card> L1, List<Card> L2)
	{
		string s = string.Empty;
		List<Card> L1x = new List<Card>(L1);
		List<Card> L2x = new List<Card>(L2);		
		foreach(Card X1 in L1x){
			foreach(Card X2 in L2x){
				// == on Card compares references, so only an object present in both lists is
				// reported, with ids joined by underscores.
				if(X1==X2) s = s + X1.id.ToString() + "_";
			}
		}
		return s;
	}
	public static string DebugTraceAllCardsDeckID(List<Card> L)
	{
		string s = string.Empty;
		foreach(Card X1 in L){
			s = s + X1.id.ToString() + "_";
		}
		return s;		
	}
	#endregion
}
