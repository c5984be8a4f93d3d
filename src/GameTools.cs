using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// What the current player (GameConfig.InGame.CurrentPlayerIndex) can afford: the hand cards his
/// Meat, Gold and Runes cover, the god decks he can buy from, and the random picks among them.
/// </summary>
public static class GameTools
{
	private static System.Random random = new System.Random();

	// The hard computer's choice in each god deck, best first. Moving the own caravan on and
	// striking the enemy's Escort and Amber win the race; cards that hit both players alike come
	// after them, and the cards that only cost the player (gm07, gg07, gr06) come last.
	private static Dictionary<GameConfig.CardsDeck_Type, GameConfig.Card_ID[]> BestCardsGods = new Dictionary<GameConfig.CardsDeck_Type, GameConfig.Card_ID[]>() {
		{GameConfig.CardsDeck_Type.GOD_MEAT, new GameConfig.Card_ID[] {GameConfig.Card_ID.gm01, GameConfig.Card_ID.gm06, GameConfig.Card_ID.gm03, GameConfig.Card_ID.gm04, GameConfig.Card_ID.gm02, GameConfig.Card_ID.gm05, GameConfig.Card_ID.gm07}},
		{GameConfig.CardsDeck_Type.GOD_GOLD, new GameConfig.Card_ID[] {GameConfig.Card_ID.gg06, GameConfig.Card_ID.gg01, GameConfig.Card_ID.gg05, GameConfig.Card_ID.gg02, GameConfig.Card_ID.gg04, GameConfig.Card_ID.gg03, GameConfig.Card_ID.gg07}},
		{GameConfig.CardsDeck_Type.GOD_RUNES, new GameConfig.Card_ID[] {GameConfig.Card_ID.gr02, GameConfig.Card_ID.gr05, GameConfig.Card_ID.gr07, GameConfig.Card_ID.gr01, GameConfig.Card_ID.gr03, GameConfig.Card_ID.gr04, GameConfig.Card_ID.gr06}}
	};

	/// <summary>
	/// True when the current player's Meat, Gold and Runes each cover the card's cost.
	/// </summary>
	public static bool GetCardsAvailable(GameConfig.Card_ID id) {
		PlayerObject player = GetCurrentPlayer();
		Card card = GameConfig.Cards[id];
		return player.Meat >= card.CostMeat && player.Gold >= card.CostGold && player.Runes >= card.CostRunes;
	}

	/// <summary>
	/// The current player's hand cards that he can pay for, in hand order.
	/// </summary>
	public static List<Card> GetListCardForEnoughResources() {
		return GetCurrentPlayer().CardDeck.ListCards.FindAll(c => GetCardsAvailable(c.id));
	}

	/// <summary>
	/// The hand slots (indexes in ListCards) of the cards the current player can pay for.
	/// </summary>
	public static List<int> GetListCardIndexesForEnoughResources() {
		List<Card> hand = GetCurrentPlayer().CardDeck.ListCards;
		List<int> indexes = new List<int>();
		for (int i = 0; i < hand.Count; i++) {
			if (GetCardsAvailable(hand[i].id)) indexes.Add(i);
		}
		return indexes;
	}

	/// <summary>
	/// A random hand slot whose cost the current player covers, or -1 when there is none. Both
	/// forms pick the same way: on -1 a paid play (and the computer's play) discards a random slot
	/// and a free play plays a random slot at no cost.
	/// </summary>
	public static int GetCardIndexForEnoughResources(bool mustPay = true) {
		List<int> indexes = GetListCardIndexesForEnoughResources();
		if (indexes.Count == 0) return -1;
		return indexes[GetRandom(0, indexes.Count)];
	}

	/// <summary>
	/// True when the current player holds GodCardCost of the deck's kind: Meat for GOD_MEAT, Gold
	/// for GOD_GOLD, Runes for GOD_RUNES.
	/// </summary>
	public static bool GetCardsGodsAvailable(GameConfig.CardsDeck_Type type) {
		PlayerObject player = GetCurrentPlayer();
		switch (type) {
			case GameConfig.CardsDeck_Type.GOD_MEAT:
				return player.Meat >= player.GodCardCost;
			case GameConfig.CardsDeck_Type.GOD_GOLD:
				return player.Gold >= player.GodCardCost;
			case GameConfig.CardsDeck_Type.GOD_RUNES:
				return player.Runes >= player.GodCardCost;
		}
		return false;
	}

	/// <summary>
	/// A random card of the god deck in GameConfig.InGame. The card stays in the deck:
	/// GameControllerBase.OnEventPlayCard takes it out when it is played.
	/// </summary>
	public static Card GetRandomCardsGodsOfType(GameConfig.CardsDeck_Type type) {
		List<Card> cards = GetCardsDeckGodsOfType(type).ListCards;
		return cards[GetRandom(0, cards.Count)];
	}

	/// <summary>
	/// The best card for the player that the god deck still holds, by BestCardsGods.
	/// </summary>
	public static GameConfig.Card_ID GetRandomTheBestCardGodsIDOfType(GameConfig.CardsDeck_Type type) {
		CardsDeck deck = GetCardsDeckGodsOfType(type);
		return BestCardsGods[type].First(id => deck.IsCardID(id));
	}

	/// <summary>
	/// maxValue is not included, so GetRandom(0,6) returns a number from 0 to 5.
	/// </summary>
	public static int GetRandom(int minValue, int maxValue) {
		return random.Next(minValue, maxValue);
	}

	private static PlayerObject GetCurrentPlayer() {
		return GameConfig.InGame.Players[GameConfig.InGame.CurrentPlayerIndex];
	}

	private static CardsDeck GetCardsDeckGodsOfType(GameConfig.CardsDeck_Type type) {
		switch (type) {
			case GameConfig.CardsDeck_Type.GOD_MEAT:
				return GameConfig.InGame.CardDeckGodMeat;
			case GameConfig.CardsDeck_Type.GOD_GOLD:
				return GameConfig.InGame.CardDeckGodGold;
			case GameConfig.CardsDeck_Type.GOD_RUNES:
				return GameConfig.InGame.CardDeckGodRunes;
		}
		throw new ArgumentException("not a god deck: " + type);
	}
}
