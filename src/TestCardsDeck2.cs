/*
 * Sets up the same two-player deal as the N-key test. It then saves player 0's hand into a
 * Hashtable, prints the values, and loads the hand back from that table. The hand's card IDs are
 * printed before and after the reload, so the two lines can be compared to confirm the round trip
 * keeps the cards.
 */
using UnityEngine;
using System.Collections;

public class TestCardsDeck2 : MonoBehaviour {
    void Start() {
        print(1);
        PlayerObject p0 = new PlayerObject(GameConfig.PlayerPreferences.playerName0, PlayerObject.Type.HUMAN);
        PlayerObject p1 = new PlayerObject(GameConfig.PlayerPreferences.playerName1, PlayerObject.Type.HUMAN);
        GameConfig.InGame.Players.Clear();
        GameConfig.InGame.Players.Add(p0);
        GameConfig.InGame.Players.Add(p1);
        p0.IndexPlayer = GameConfig.InGame.Players.IndexOf(p0);
        p1.IndexPlayer = GameConfig.InGame.Players.IndexOf(p1);
        GameConfig.InGame.CardDeckNormal = new CardsDeck(GameConfig.CardsDeck_Type.NORMAL);
        print("CardDeckNormal i: " + GameConfig.InGame.CardDeckNormal.ListCards.Count);
        p0.CardDeck.AddCardsOnList(GameConfig.InGame.CardDeckNormal.RemoveCardsOnList(6));
        p1.CardDeck.AddCardsOnList(GameConfig.InGame.CardDeckNormal.RemoveCardsOnList(6));
        print("CardDeckNormal i: " + GameConfig.InGame.CardDeckNormal.ListCards.Count);

        Hashtable temp = p0.CardDeck.GetCardsDeckAsHashtable();
        TraceHashtable(temp);

        print("1 -> " + CardsDeck.DebugTraceAllCardsDeckID(p0.CardDeck.ListCards));
        p0.CardDeck.SetCardsDeckFromHashtable(temp);
        print("2 -> " + CardsDeck.DebugTraceAllCardsDeckID(p0.CardDeck.ListCards));
    }

    void TraceHashtable(Hashtable h) {
        string txt = string.Empty;

        foreach (DictionaryEntry de in h) {
            // Hashtable enumeration order is not specified, so the printed order can differ from
            // the order of the cards in the hand.
            txt += de.Value + "_";
        }

        print(txt);
    }
    void Update() {

    }

  
}
