using UnityEngine;
using System.Collections.Generic;

public class AIGameController : MonoBehaviour
{
	private static GameControllerBase Game;
	
	public static int aiIdiot = 1;
	public static int aiFraud = 1;
	
	public static void RunAI(GameControllerBase game)
    {
		Game = game;
		PlayerObject p = GameConfig.InGame.Players[GameConfig.InGame.CurrentPlayerIndex];
		
		if (p.QueueToRip.iDrover == 1 &&
			p.QueueToRip.iPlayCard == 1 &&
			p.QueueToRip.iPlayCardGods == 1 &&
			p.QueueToRip.iRemoveCard == 1) {
			print("################################### RUN-AI -> RunAI2");
			RunAI2();
			return;
		}
		
		print("################################### RUN-AI -> AutoplayQueueToRip 11");
		Game.AutoplayQueueToRipInvoke();
	}
	
	
	private static void RunAI2()
    {
		MoveType m = GetMoveType();
		if (m != MoveType.NULL) {
			PlayMove(m);
		} else {
			print("################################### RUN-AI -> AutoplayQueueToRip 22");
			Game.AutoplayQueueToRipInvoke();
		}
	}
	
	
	private static MoveType GetMoveType()
	{
		MoveType moveType = MoveType.NULL;
		PlayerObject p = GameConfig.InGame.Players[GameConfig.InGame.CurrentPlayerIndex];
		
		List<MoveType> moves = new List<MoveType>();
		if (GetIDrower(p) > 0) {
			moves.Add(MoveType.PLAY_DROVER);
		}
		if (GetICards() > 0) {
			moves.Add(MoveType.PLAY_CARD_NORMAL);
		}
		if (GameConfig.PlayerPreferences.LevelOfDifficulty != 0) {
			if (GetICardGodsOfType(p, GameConfig.CardsDeck_Type.GOD_GOLD) > 0) {
				moves.Add(MoveType.PLAY_CARD_GODS_GOLD);
			}
			if (GetICardGodsOfType(p, GameConfig.CardsDeck_Type.GOD_MEAT) > 0) {
				moves.Add(MoveType.PLAY_CARD_GODS_MEAT);
			}
			if (GetICardGodsOfType(p, GameConfig.CardsDeck_Type.GOD_RUNES) > 0) {
				moves.Add(MoveType.PLAY_CARD_GODS_RUNES);
			}
		}
		if (moves.Count == 0) {
			moves.Add(MoveType.REMOVE_CARD_NORMAL);
		}
		moveType = moves[GetRandom(0, moves.Count)];
		
		
		if (GameConfig.PlayerPreferences.LevelOfDifficulty == 0) {
			if (aiIdiot == 1) {
				aiIdiot--;
				moveType = MoveType.REMOVE_CARD_NORMAL;
			} else {
				aiIdiot = 1;
			}
		}
		
		else if (GameConfig.PlayerPreferences.LevelOfDifficulty == 1) {
		}
		else if (GameConfig.PlayerPreferences.LevelOfDifficulty == 2) {
			if (aiFraud == 1) {
				aiFraud--;
				if (GetICardGodsOfType(p, GameConfig.CardsDeck_Type.GOD_GOLD) > 0) {
					moveType = MoveType.PLAY_CARD_GODS_GOLD;
				}
				if (GetICardGodsOfType(p, GameConfig.CardsDeck_Type.GOD_MEAT) > 0) {
					moveType = MoveType.PLAY_CARD_GODS_MEAT;
				}
				if (GetICardGodsOfType(p, GameConfig.CardsDeck_Type.GOD_RUNES) > 0) {
					moveType = MoveType.PLAY_CARD_GODS_RUNES;
				}
			} else {
				aiFraud = 1;
			}
		}
		
		return moveType;
	}
	

	private static void PlayMove(MoveType move)
	{
		print("################################### RUN-AI -> PlayMove -> " + move);
		print("################################### RUN-AI -> PlayMove -> " + move);
		print("################################### RUN-AI -> PlayMove -> " + move);
		
		switch (move) {
		case MoveType.PLAY_DROVER:
			Game.OnEventDrover();
			break;
		
		case MoveType.PLAY_CARD_NORMAL:
			int index = GameTools.GetCardIndexForEnoughResources();
			if (GameConfig.PlayerPreferences.LevelOfDifficulty != 0) {
				index = GetCardIndexPlayToHard();
			}
			// if not find card to play, remove random card
			if (index != -1) {
				Game.AnimCardOfIndex(index);
			} else {
				Game.AnimCardOfIndex(GetRandom(0, 6), true);
			}
			break;
		
		case MoveType.REMOVE_CARD_NORMAL:
			Game.AnimCardOfIndex(GetRandom(0, 6), true);
			break;
		
		case MoveType.PLAY_CARD_GODS_MEAT:
		case MoveType.PLAY_CARD_GODS_RUNES:
		case MoveType.PLAY_CARD_GODS_GOLD:
			GameConfig.CardsDeck_Type t = GameConfig.CardsDeck_Type.GOD_GOLD;
			if (move == MoveType.PLAY_CARD_GODS_MEAT) {
				t = GameConfig.CardsDeck_Type.GOD_MEAT;
			}
			if (move == MoveType.PLAY_CARD_GODS_RUNES) {
				t = GameConfig.CardsDeck_Type.GOD_RUNES;
			}
			GameConfig.Card_ID c = GameTools.GetRandomCardsGodsOfType(t).id;
			if (GameConfig.PlayerPreferences.LevelOfDifficulty == 2) {
				c = GameTools.GetRandomTheBestCardGodsIDOfType(t);
			}
			Game.OnEventPlayCard(c);
			break;
		}
	}

	
	private static int GetCardIndexPlayToHard()
	{
		PlayerObject p = GameConfig.InGame.Players[GameConfig.InGame.CurrentPlayerIndex];
		
		int index = -1;
		
		List<Card> cards = GameTools.GetListCardForEnoughResources();
		
		if (p.Amber < 4) {
			List<GameConfig.Card_ID> exceptions = new List<GameConfig.Card_ID>();
			exceptions.Add(GameConfig.Card_ID.m07);
			exceptions.Add(GameConfig.Card_ID.r20);
			exceptions.Add(GameConfig.Card_ID.m22);
			exceptions.Add(GameConfig.Card_ID.g09);
			exceptions.Add(GameConfig.Card_ID.g10);
			exceptions.Add(GameConfig.Card_ID.g15);
			exceptions.Add(GameConfig.Card_ID.g16);
			exceptions.Add(GameConfig.Card_ID.r06);
			exceptions.Add(GameConfig.Card_ID.r11);
			exceptions.Add(GameConfig.Card_ID.m01);
			exceptions.Add(GameConfig.Card_ID.r07);
			exceptions.Add(GameConfig.Card_ID.g17);
			exceptions.Add(GameConfig.Card_ID.r17);
			exceptions.Add(GameConfig.Card_ID.r22);
			exceptions.Add(GameConfig.Card_ID.g23);
			exceptions.Add(GameConfig.Card_ID.r25);
			exceptions.Add(GameConfig.Card_ID.r28);
			exceptions.Add(GameConfig.Card_ID.r29);
			exceptions.Add(GameConfig.Card_ID.r30);
			exceptions.Add(GameConfig.Card_ID.g31);
			exceptions.Add(GameConfig.Card_ID.r32);
			foreach (Card c in new List<Card>(cards)) {
				if (exceptions.IndexOf(c.id) != -1) {
					cards.Remove(c);
				}
			}
		}
		
		if (p.IsLastField()) {
			// Смотря какие  VictoryCondition есть в текущей миссии
			// Нельзя покупать карты потребляющие VictoryCondition!!!
			int[] arr = GameConfig.MissionVictoryCondition[GameConfig.InGame.MissionID];
			if (arr[0] > 0) {
				foreach (Card c in new List<Card>(cards)) {
					if (c.CostRunes > 0) {
						cards.Remove(c);
					}
				}
			}
			if (arr[1] > 0) {
				foreach (Card c in new List<Card>(cards)) {
					if (c.CostMeat > 0) {
						cards.Remove(c);
					}
				}
			}
			if (arr[2] > 0) {
				foreach (Card c in new List<Card>(cards)) {
					if (c.CostGold > 0) {
						cards.Remove(c);
					}
				}
			}
		}
		
		if (cards.Count > 0) {
			index = p.CardDeck.ListCards.IndexOf(cards[GameTools.GetRandom(0, cards.Count)]);
		}
		return index;
	}
	

	private static int GetIDrower(PlayerObject p)
	{
		int byAmber = (int)Mathf.Floor(p.Amber / 3f);
		if (byAmber > 0) {
			byAmber--; // нужно оставить 1шт weapon
		}
		if (byAmber > 0) {
			byAmber--; // нужно оставить 1шт broom
		}
		int byCaravan = (int)Mathf.Floor(p.Caravan / 2f); // 1шт +1 cart stopping
		
		int drovers = 0;
		 if (byAmber < byCaravan)  drovers = byAmber;
		 else                      drovers = byCaravan;
		
		// Перед самым достижением цели перестать использовать дровера
		if (p.IsLastField()) {
			drovers = 0;
		}
		
		return drovers;
	}
	
	
	private static int GetICardGodsOfType(PlayerObject p, GameConfig.CardsDeck_Type t) {
		if (t == GameConfig.CardsDeck_Type.GOD_GOLD) {
			return (int)Mathf.Floor(p.Gold / (float)p.GodCardCost);
		}
		if (t == GameConfig.CardsDeck_Type.GOD_MEAT) {
			return (int)Mathf.Floor(p.Meat / (float)p.GodCardCost);
		}
		if (t == GameConfig.CardsDeck_Type.GOD_RUNES) {
			return (int)Mathf.Floor(p.Runes / (float)p.GodCardCost);
		}
		return 0;
	}
	
	
	private static int GetICards()
	{
		return GameTools.GetListCardIndexesForEnoughResources().Count;
	}
	
	
	private static int GetRandom(int minValue=0, int maxValue=6)
	{
		System.Random r = new System.Random();
		return r.Next (minValue, maxValue);
	}
	
	
	enum MoveType
	{
		NULL,
		PLAY_DROVER,
		PLAY_CARD_NORMAL,
		REMOVE_CARD_NORMAL,
		PLAY_CARD_GODS_MEAT,
		PLAY_CARD_GODS_RUNES,
		PLAY_CARD_GODS_GOLD
	}
}
