using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The rules of a played card (GameConfig.CardDescription) and of the drover with the field it
/// reaches (GameConfig.FieldDescription). Each action ends by showing both players' new values
/// and pawns on the indicators.
/// </summary>
public static class GameAction
{
	/// <summary>
	/// Handed over by each controller before the first turn.
	/// </summary>
	public static GUIManager gui;

	// The field kinds by the names FieldDescription gives them.
	private const GameConfig.Fields_ID City = GameConfig.Fields_ID.fa01;
	private const GameConfig.Fields_ID Forest = GameConfig.Fields_ID.fa02;
	private const GameConfig.Fields_ID SacredSpot = GameConfig.Fields_ID.fa03;
	private const GameConfig.Fields_ID Ruins = GameConfig.Fields_ID.fa04;
	private const GameConfig.Fields_ID Lake = GameConfig.Fields_ID.fa05;
	private const GameConfig.Fields_ID Swamp = GameConfig.Fields_ID.fa06;
	private const GameConfig.Fields_ID Village = GameConfig.Fields_ID.fa07;
	private const GameConfig.Fields_ID Mountains = GameConfig.Fields_ID.fa08;
	private const GameConfig.Fields_ID Monastery = GameConfig.Fields_ID.fa09;
	private const GameConfig.Fields_ID Bridge = GameConfig.Fields_ID.fa10;
	private const GameConfig.Fields_ID Hills = GameConfig.Fields_ID.fa11;
	private const GameConfig.Fields_ID Tumulus = GameConfig.Fields_ID.fa12;
	private const GameConfig.Fields_ID Plain = GameConfig.Fields_ID.fa13;
	// No field kind is called Stones or Tower: Stones are the Sacred Spot (a ring of standing
	// stones) and a Tower is the Ruins (what stands of an old stronghold).
	private const GameConfig.Fields_ID Stones = SacredSpot;
	private const GameConfig.Fields_ID Tower = Ruins;

	/// <summary>
	/// The player pays the card's costs unless noPay, then the card's text takes effect.
	/// </summary>
	public static void TheCard(GameConfig.Card_ID id, int playerIndex, bool noPay) {
		uint[][] before = GetValuesOfPlayers();
		if (!noPay) {
			PlayerObject player = GameConfig.InGame.Players[playerIndex];
			Card card = GameConfig.Cards[id];
			Add(ref player.Meat, -card.CostMeat);
			Add(ref player.Gold, -card.CostGold);
			Add(ref player.Runes, -card.CostRunes);
		}
		RunCard(id, playerIndex);
		ShowValues(gui, before);
	}

	/// <summary>
	/// The drover: the current player pays 2 Escort and 3 Amber (PopUpDrover's labels), moves one
	/// field on, and the field reached takes effect. The named ends (f01 to f21) have none.
	/// </summary>
	public static void TheFieldNext(GUIManager gui) {
		uint[][] before = GetValuesOfPlayers();
		int playerIndex = GameConfig.InGame.CurrentPlayerIndex;
		PlayerObject p = GameConfig.InGame.Players[playerIndex];
		PlayerObject e = GameConfig.InGame.Players[GetEnemyIndex(playerIndex)];
		Add(ref p.Caravan, -2);
		Add(ref p.Amber, -3);
		Move(p, 1);
		switch (GameConfig.FieldsOfMission[GameConfig.InGame.MissionID][p.FieldIndex]) {
			case City: Add(ref p.Caravan, 2); break;
			case Forest: Add(ref p.Meat, 8); Add(ref p.Runes, 4); break;
			case SacredSpot:
				foreach (PlayerObject player in GameConfig.InGame.Players) {
					player.MeatGeneration = 1;
					player.GoldGeneration = 1;
					player.RunesGeneration = 1;
				}
				break;
			case Ruins: p.QueueToRip.iRemoveCard += 2; break;
			// On a tie in Gold (or below, in Runes generation) neither player has more (or
			// less), so nobody is touched.
			case Lake:
				if (p.Gold > e.Gold) Add(ref p.Caravan, -2);
				if (e.Gold > p.Gold) Add(ref e.Caravan, -2);
				break;
			case Swamp: Add(ref p.Caravan, -1); break;
			case Village: Move(e, 1); break;
			case Mountains: Add(ref p.Caravan, -2); Add(ref p.Amber, -2); break;
			case Monastery:
				if (p.RunesGeneration < e.RunesGeneration) Add(ref p.Runes, 5);
				if (e.RunesGeneration < p.RunesGeneration) Add(ref e.Runes, 5);
				break;
			case Bridge: Add(ref p.Gold, 10); break;
			case Hills: if (p.Amber < 7) Add(ref p.Amber, 3); break;
			case Tumulus: SetNextTurnDiscards(e, 3); break;
			case Plain: Add(ref e.GoldGeneration, 1); break;
		}
		ShowValues(gui, before);
	}

	/// <summary>
	/// The card's text, for the player at playerIndex against the other seat, the enemy.
	/// "Escort" is Caravan; "Caravan +N fields" moves the pawn (FieldIndex).
	/// </summary>
	private static void RunCard(GameConfig.Card_ID id, int playerIndex) {
		PlayerObject p = GameConfig.InGame.Players[playerIndex];
		PlayerObject e = GameConfig.InGame.Players[GetEnemyIndex(playerIndex)];
		QueueToRip q = p.QueueToRip;
		switch (id) {
			case GameConfig.Card_ID.m01: Add(ref p.Meat, 8); Move(p, 1); break;
			case GameConfig.Card_ID.m02: Add(ref p.Runes, 6); break;
			case GameConfig.Card_ID.m03: Add(ref e.Gold, -3); Add(ref e.Meat, -3); break;
			case GameConfig.Card_ID.m04: Add(ref p.Gold, 5); Add(ref p.Runes, 2); break;
			case GameConfig.Card_ID.m05: Add(ref p.Gold, 4); q.iPlayCard++; break;
			case GameConfig.Card_ID.m06: Move(e, -1); break;
			case GameConfig.Card_ID.m07: Add(ref p.Amber, -2); Add(ref e.Amber, -2); break;
			case GameConfig.Card_ID.m08: Add(ref p.Caravan, 1); break;
			case GameConfig.Card_ID.m09: Move(e, -1); break;
			case GameConfig.Card_ID.m10: Add(ref p.Gold, 6); if (IsOn(p, Lake)) Add(ref p.Gold, 6); break;
			case GameConfig.Card_ID.m11: Add(ref p.Amber, 1); if (IsOn(p, Hills)) Add(ref p.Amber, 1); break;
			case GameConfig.Card_ID.m12: Add(ref e.Caravan, -1); if (IsOn(e, Lake)) Add(ref e.Meat, -4); break;
			case GameConfig.Card_ID.m13: Add(ref e.Caravan, -1); if (e.Caravan == 0) Add(ref e.Amber, -3); break;
			case GameConfig.Card_ID.m14: Add(ref e.Caravan, -2); if (IsOn(e, Swamp)) Add(ref e.Caravan, -3); break;
			case GameConfig.Card_ID.m15: Add(ref p.RunesGeneration, 1); Add(ref p.Caravan, -2); break;
			case GameConfig.Card_ID.m16: Add(ref e.Caravan, -4); if (e.Caravan == 0) Add(ref e.Amber, -2); break;
			case GameConfig.Card_ID.m17: Add(ref p.Amber, 2); Add(ref e.Amber, -2); break;
			case GameConfig.Card_ID.m18: Add(ref p.MeatGeneration, 1); Add(ref p.Runes, -3); break;
			case GameConfig.Card_ID.m19: Add(ref e.Caravan, -4); q.iPlayCard++; break;
			case GameConfig.Card_ID.m20: Add(ref e.Caravan, -5); if (e.Caravan == 0) Add(ref e.Meat, -5); break;
			case GameConfig.Card_ID.m21: Add(ref e.Amber, -5); break;
			case GameConfig.Card_ID.m22: Move(p, 1); Add(ref p.Caravan, 1); break;
			case GameConfig.Card_ID.m23: Add(ref p.Caravan, -1); Add(ref e.Caravan, -7); if (e.Caravan == 0) Add(ref e.Amber, -3); break;
			case GameConfig.Card_ID.m24: Add(ref p.Caravan, 3); Add(ref p.Runes, 3); q.iPlayCard++; break;
			case GameConfig.Card_ID.m25: Add(ref e.Caravan, -3); Add(ref e.Amber, -3); if (IsOn(e, Swamp)) Add(ref e.Caravan, -2); break;
			case GameConfig.Card_ID.m26:
				Add(ref e.Caravan, -3);
				if (IsOn(e, Swamp)) { Add(ref e.Gold, -5); Add(ref e.Meat, -6); Add(ref e.Runes, -4); }
				break;
			case GameConfig.Card_ID.m27: Add(ref e.Caravan, -5); Move(e, -1); if (IsOn(e, Tower)) e.Caravan = 0; break;
			case GameConfig.Card_ID.m28: Add(ref e.Caravan, -8); Add(ref e.GoldGeneration, -1); Add(ref e.Gold, -5); break;
			case GameConfig.Card_ID.m29: Add(ref e.Caravan, -7); Add(ref e.Amber, -5); break;
			case GameConfig.Card_ID.m30: Add(ref e.Caravan, -6); if (e.Caravan == 0) { Add(ref e.Amber, -6); Add(ref e.Runes, -4); } break;
			case GameConfig.Card_ID.m31: e.Caravan = 0; Add(ref e.Meat, -10); Move(e, -2); break;
			case GameConfig.Card_ID.m32:
				Add(ref p.MeatGeneration, 1);
				e.Meat = 0;
				Move(e, -3);
				if (p.Runes < 5) Add(ref p.Runes, 15);
				q.iPlayCard++;
				break;
			case GameConfig.Card_ID.g01: Add(ref p.Meat, 3); break;
			case GameConfig.Card_ID.g02: Add(ref p.Gold, 3); break;
			case GameConfig.Card_ID.g03: Add(ref e.Gold, -5); if (IsOn(e, Tower)) Add(ref e.Caravan, -1); break;
			case GameConfig.Card_ID.g04: Add(ref p.Meat, 7); Add(ref p.Caravan, -1); q.iPlayCard++; break;
			case GameConfig.Card_ID.g05: Add(ref p.Caravan, 1); if (IsOn(p, City)) Add(ref p.Runes, 3); break;
			case GameConfig.Card_ID.g06: Add(ref e.Gold, -1); if (IsOn(e, Forest)) Add(ref e.Gold, -4); break;
			case GameConfig.Card_ID.g07: Add(ref p.Caravan, -1); Add(ref e.Caravan, -1); q.iPlayCard++; break;
			case GameConfig.Card_ID.g08: Add(ref p.Caravan, 2); Add(ref e.Caravan, -2); break;
			case GameConfig.Card_ID.g09: Move(p, 1); Add(ref p.Meat, -3); break;
			case GameConfig.Card_ID.g10: Move(p, 1); Add(ref e.Gold, 2); break;
			case GameConfig.Card_ID.g11: Add(ref p.Caravan, 2); Add(ref p.Meat, 2); break;
			case GameConfig.Card_ID.g12: Add(ref p.Caravan, 1); Add(ref p.Runes, 3); Add(ref p.Meat, 2); break;
			case GameConfig.Card_ID.g13: Add(ref p.Caravan, 2); if (IsOn(p, Forest)) Add(ref p.Meat, 5); break;
			case GameConfig.Card_ID.g14: Add(ref p.Amber, 2); break;
			case GameConfig.Card_ID.g15: Move(p, 1); Add(ref p.Runes, 4); break;
			case GameConfig.Card_ID.g16: Add(ref p.Amber, 1); Move(p, 1); break;
			case GameConfig.Card_ID.g17: Move(p, 2); break;
			case GameConfig.Card_ID.g18: Move(e, -2); break;
			case GameConfig.Card_ID.g19: Add(ref p.Amber, 2); Add(ref p.Caravan, 2); break;
			case GameConfig.Card_ID.g20: Add(ref p.Caravan, 6); break;
			case GameConfig.Card_ID.g21: Add(ref p.GoldGeneration, 1); break;
			case GameConfig.Card_ID.g22: Add(ref e.Amber, -3); Add(ref e.Gold, -3); break;
			case GameConfig.Card_ID.g23: Move(p, 3); Add(ref p.Meat, -5); break;
			case GameConfig.Card_ID.g24: Add(ref p.Amber, 5); Add(ref p.Gold, 8); Add(ref p.Runes, 5); Add(ref p.Caravan, -2); break;
			case GameConfig.Card_ID.g25: Add(ref e.MeatGeneration, -1); Add(ref e.Meat, -2); break;
			case GameConfig.Card_ID.g26: Add(ref p.GoldGeneration, 1); if (IsOn(p, Hills)) q.iPlayCard++; break;
			case GameConfig.Card_ID.g27: Move(p, 2); q.iPlayCard++; break;
			case GameConfig.Card_ID.g28: Move(p, 2); Add(ref p.Runes, 9); Move(e, -1); break;
			case GameConfig.Card_ID.g29: Add(ref p.Caravan, 7); Move(p, 2); break;
			case GameConfig.Card_ID.g30: Add(ref p.Caravan, 9); Add(ref p.Runes, 5); if (IsOn(p, City)) Add(ref p.Caravan, 5); break;
			case GameConfig.Card_ID.g31:
				Move(p, 5);
				Add(ref p.Runes, -4);
				Add(ref p.Meat, -8);
				Add(ref p.Caravan, -2);
				Add(ref p.Amber, -2);
				break;
			case GameConfig.Card_ID.g32: Add(ref p.RunesGeneration, 1); Add(ref p.Amber, 3); break;
			case GameConfig.Card_ID.r01: Add(ref p.Runes, 3); q.iPlayCard++; break;
			case GameConfig.Card_ID.r02:
				Add(ref p.Runes, 1);
				Add(ref p.Gold, 1);
				Add(ref p.Meat, 1);
				if (IsOn(p, Forest)) Add(ref p.Runes, 3);
				break;
			case GameConfig.Card_ID.r03: Add(ref p.Caravan, -1); Add(ref p.Runes, 8); break;
			case GameConfig.Card_ID.r04: Add(ref p.Gold, 2); Add(ref e.Runes, -5); break;
			case GameConfig.Card_ID.r05: Add(ref p.Meat, 8); break;
			case GameConfig.Card_ID.r06: Move(p, 1); Add(ref p.Gold, -4); break;
			case GameConfig.Card_ID.r07: Move(p, -1); Move(e, -1); break;
			case GameConfig.Card_ID.r08: Add(ref e.Amber, -1); q.iPlayCard++; break;
			case GameConfig.Card_ID.r09: Add(ref p.Amber, 1); break;
			case GameConfig.Card_ID.r10: Add(ref p.Gold, 7); if (IsOn(p, Ruins)) Add(ref p.Gold, 4); break;
			case GameConfig.Card_ID.r11: Move(p, 1); break;
			case GameConfig.Card_ID.r12: Add(ref e.Caravan, -2); break;
			case GameConfig.Card_ID.r13: Add(ref p.Gold, -3); if (p.Amber < 5) Add(ref p.Amber, 5); break;
			case GameConfig.Card_ID.r14: if (e.Runes > 10) e.Runes = 0; break;
			case GameConfig.Card_ID.r15: Add(ref p.Meat, -5); Move(e, -1); q.iPlayCard++; break;
			case GameConfig.Card_ID.r16: Add(ref p.Gold, 9); if (IsOn(p, Stones)) Move(p, 1); break;
			case GameConfig.Card_ID.r17: Move(p, 2); if (IsOn(p, Lake)) Add(ref p.Caravan, -2); break;
			case GameConfig.Card_ID.r18: Move(e, -1); if (IsOn(e, Bridge)) Add(ref e.Gold, -4); break;
			case GameConfig.Card_ID.r19: Add(ref p.Amber, 3); break;
			case GameConfig.Card_ID.r20: Add(ref p.MeatGeneration, 1); Add(ref p.Amber, -2); if (IsOn(p, Tumulus)) Add(ref p.Gold, 5); break;
			case GameConfig.Card_ID.r21: Add(ref p.GoldGeneration, 1); break;
			case GameConfig.Card_ID.r22: Move(p, 2); if (IsOn(p, Hills)) Add(ref p.Amber, 2); break;
			case GameConfig.Card_ID.r23: Add(ref p.RunesGeneration, 1); if (IsOn(p, Forest)) Add(ref p.Meat, 10); break;
			case GameConfig.Card_ID.r24: Add(ref e.RunesGeneration, -1); if (IsOn(e, Monastery)) Add(ref e.Runes, -7); break;
			case GameConfig.Card_ID.r25: Move(p, 3); Add(ref p.Caravan, -2); break;
			case GameConfig.Card_ID.r26:
				Move(e, -3);
				if (IsOn(e, Plain)) { Add(ref e.Meat, -3); Add(ref e.Gold, -2); Add(ref e.Runes, -2); }
				break;
			case GameConfig.Card_ID.r27: Add(ref p.Amber, 8); Add(ref p.Gold, 10); break;
			case GameConfig.Card_ID.r28: Move(p, 3); if (IsOn(e, Tower)) Add(ref e.Runes, -10); break;
			case GameConfig.Card_ID.r29: Move(p, 4); break;
			case GameConfig.Card_ID.r30: Move(p, 3); ExchangeHand(e); Add(ref e.Runes, -7); break;
			case GameConfig.Card_ID.r31:
				Add(ref p.Amber, 8);
				Add(ref p.Gold, 8);
				Add(ref p.Meat, 8);
				if (IsOn(p, Stones)) q.iPlayCard++;
				break;
			// "go back 3 fields" is said of the enemy's caravan standing on the Hills.
			case GameConfig.Card_ID.r32: Add(ref e.Amber, -5); Add(ref e.Caravan, -7); if (IsOn(e, Hills)) Move(e, -3); break;
			case GameConfig.Card_ID.gm01: Add(ref e.Caravan, -10); if (e.Caravan == 0) Add(ref e.Amber, -10); break;
			// Discarding the whole hand is the hand exchange of r30: a hand always holds six cards.
			case GameConfig.Card_ID.gm02: Add(ref p.Runes, -12); ExchangeHand(e); e.Caravan = 0; break;
			case GameConfig.Card_ID.gm03: q.iPlayCardNoPay += 2; break;
			// The enemy's runes are taken: they become the player's.
			case GameConfig.Card_ID.gm04: Add(ref p.Runes, (int)e.Runes); e.Runes = 0; break;
			case GameConfig.Card_ID.gm05: Add(ref p.Caravan, -5); Add(ref e.Caravan, -5); Move(p, -2); Move(e, -2); break;
			case GameConfig.Card_ID.gm06: Move(p, 4); e.Meat = 0; break;
			case GameConfig.Card_ID.gm07: p.Runes = 0; Add(ref p.Amber, -5); Add(ref p.Caravan, -1); break;
			case GameConfig.Card_ID.gg01: q.iPlayCard += 3; break;
			case GameConfig.Card_ID.gg02: Add(ref p.MeatGeneration, 1); Add(ref p.GoldGeneration, 1); break;
			case GameConfig.Card_ID.gg03: Add(ref p.Amber, -9); Add(ref e.Amber, -9); break;
			case GameConfig.Card_ID.gg04: p.Runes = 0; p.Caravan = 0; e.Runes = 0; e.Caravan = 0; break;
			case GameConfig.Card_ID.gg05: RunCard(PullCard(GameConfig.InGame.CardDeckNormal, id).id, playerIndex); break;
			case GameConfig.Card_ID.gg06: p.Gold = 0; p.Meat = 0; Move(p, 5); break;
			case GameConfig.Card_ID.gg07: Add(ref p.Amber, -10); Add(ref p.GoldGeneration, -1); if (IsOn(p, Stones)) Move(p, -2); break;
			// The runes deck that everyone draws from is the runes god deck.
			case GameConfig.Card_ID.gr01: Add(ref p.Caravan, 10); RunCard(PullCard(GameConfig.InGame.CardDeckGodRunes, id).id, playerIndex); break;
			case GameConfig.Card_ID.gr02: Move(p, 6); break;
			// The three discards draw their new cards as every discard does.
			case GameConfig.Card_ID.gr03: q.iRemoveCard += 3; q.iPlayCard++; break;
			case GameConfig.Card_ID.gr04: Add(ref p.Meat, -1); Add(ref p.MeatGeneration, -1); Add(ref e.MeatGeneration, -1); break;
			// Equal Runes (after paying for this card) move both caravans two fields more.
			case GameConfig.Card_ID.gr05: Move(p, 4); if (p.Runes == e.Runes) { Move(p, 2); Move(e, 2); } break;
			// "players caravan" is each player's: a caravan on Stones, either one, goes back to the
			// first field.
			case GameConfig.Card_ID.gr06:
				Add(ref p.Runes, -10);
				if (IsOn(p, Stones)) p.FieldIndex = 0;
				if (IsOn(e, Stones)) e.FieldIndex = 0;
				break;
			case GameConfig.Card_ID.gr07: Add(ref p.Gold, -10); Move(p, 4); break;
		}
	}

	/// <summary>
	/// Adds amount to a resource; a loss stops at 0.
	/// </summary>
	private static void Add(ref uint value, int amount) {
		value = (uint)Math.Max(0, (long)value + amount);
	}

	/// <summary>
	/// Moves the pawn by fields, kept between the first and the last field of the mission's route.
	/// </summary>
	private static void Move(PlayerObject player, int fields) {
		long last = GameConfig.FieldsOfMission[GameConfig.InGame.MissionID].Length - 1;
		player.FieldIndex = (uint)Math.Min(last, Math.Max(0, (long)player.FieldIndex + fields));
	}

	private static bool IsOn(PlayerObject player, GameConfig.Fields_ID kind) {
		return GameConfig.FieldsOfMission[GameConfig.InGame.MissionID][player.FieldIndex] == kind;
	}

	private static int GetEnemyIndex(int playerIndex) {
		return playerIndex == 0 ? 1 : 0;
	}

	/// <summary>
	/// The player's next turn is the given discards alone: with a discard owed,
	/// QueueToRip.InitialSettings adds no drover, play or god play at the start of that turn.
	/// </summary>
	private static void SetNextTurnDiscards(PlayerObject player, int discards) {
		player.QueueToRip.ValueZero();
		player.QueueToRip.iRemoveCard = discards;
	}

	/// <summary>
	/// The player's hand goes back into the normal deck for as many new cards, each new card in
	/// the slot of an old one.
	/// </summary>
	private static void ExchangeHand(PlayerObject player) {
		List<Card> hand = player.CardDeck.ListCards;
		if (GameConfig.InGame.CardDeckNormal.ListCards.Count < hand.Count) {
			RefillDeck(GameConfig.InGame.CardDeckNormal);
		}
		List<Card> cards = GameConfig.InGame.CardDeckNormal.ExchangeCardsOnList(new List<Card>(hand));
		for (int i = 0; i < cards.Count; i++) {
			player.CardDeck.ReplaceCardWithIndex(i, cards[i]);
		}
	}

	/// <summary>
	/// Takes a random card other than the one being played out of the deck. A deck left without
	/// such a card is refilled first, and one left empty after, as the controllers do.
	/// </summary>
	private static Card PullCard(CardsDeck deck, GameConfig.Card_ID playedID) {
		List<Card> cards = deck.ListCards.FindAll(c => c.id != playedID);
		if (cards.Count == 0) {
			RefillDeck(deck);
			cards = deck.ListCards.FindAll(c => c.id != playedID);
		}
		Card card = cards[GameTools.GetRandom(0, cards.Count)];
		deck.ListCards.Remove(card);
		if (deck.ListCards.Count == 0) RefillDeck(deck);
		return card;
	}

	/// <summary>
	/// A new full deck without the cards that the players hold (OnEventPlayCardAfterAnim does the
	/// same for the normal deck).
	/// </summary>
	private static void RefillDeck(CardsDeck deck) {
		deck.InitNewDeck();
		deck.RemoveCardsListOfCardsList(GameConfig.InGame.Players[0].CardDeck.ListCards);
		deck.RemoveCardsListOfCardsList(GameConfig.InGame.Players[1].CardDeck.ListCards);
	}

	/// <summary>
	/// A player's values in the order of ComponentIndicator.Type: Amber, Escort, Meat, Gold,
	/// Runes, then the per-turn Meat, Gold and Runes.
	/// </summary>
	private static uint[] GetValues(PlayerObject p) {
		return new uint[] {p.Amber, p.Caravan, p.Meat, p.Gold, p.Runes, p.MeatGeneration, p.GoldGeneration, p.RunesGeneration};
	}

	private static uint[][] GetValuesOfPlayers() {
		return GameConfig.InGame.Players.Select(p => GetValues(p)).ToArray();
	}

	/// <summary>
	/// Shows each seat's values with their change since before (the floating +N/-N), the
	/// per-turn labels that changed, and the pawns.
	/// </summary>
	private static void ShowValues(GUIManager gui, uint[][] before) {
		for (int seat = 0; seat < before.Length; seat++) {
			PlayerObject player = GameConfig.InGame.Players[seat];
			uint[] values = GetValues(player);
			for (int i = 0; i < values.Length; i++) {
				ComponentIndicator.Type type = (ComponentIndicator.Type)i;
				int added = (int)values[i] - (int)before[seat][i];
				if (type < ComponentIndicator.Type.MEAT_TURN || added != 0) {
					gui.GetPlayer(seat).SetValue(type, (int)values[i], added);
				}
			}
			gui.GetPlayer(seat).SetPawnPos((int)player.FieldIndex);
		}
	}
}
