/*
 * Sets up a test game in the shared GameConfig.InGame state: two human players, a new normal deck,
 * and six cards dealt to each. Each time N is released, one card is drawn from that deck into slot
 * 0 of player 0's hand. The test then checks the deck and both hands for any card that appears in
 * two lists at once. Deck sizes are printed so the draws can be followed.
 */
using UnityEngine;
using System.Collections.Generic;

public class TestCardsDeck : MonoBehaviour {
    void Start() {
        print(1);
        PlayerObject p0 = new PlayerObject(GameConfig.PlayerPreferences.playerName0, PlayerObject.Type.HUMAN);
        PlayerObject p1 = new PlayerObject(GameConfig.PlayerPreferences.playerName1, PlayerObject.Type.HUMAN);
        GameConfig.InGame.Players.Clear();
        GameConfig.InGame.Players.Add(p0);
        GameConfig.InGame.Players.Add(p1);
        // Each player's IndexPlayer is its position in the shared Players list, which was cleared
        // just before, so p0 gets 0 and p1 gets 1.
        p0.IndexPlayer = GameConfig.InGame.Players.IndexOf(p0);
        p1.IndexPlayer = GameConfig.InGame.Players.IndexOf(p1);
        GameConfig.InGame.CardDeckNormal = new CardsDeck(GameConfig.CardsDeck_Type.NORMAL);
        print("CardDeckNormal i: " + GameConfig.InGame.CardDeckNormal.ListCards.Count);
        // The cards removed from the shared deck go straight into the hand, so the two prints
        // around these lines show how much dealing shrank the deck.
        p0.CardDeck.AddCardsOnList(GameConfig.InGame.CardDeckNormal.RemoveCardsOnList(6));
        p1.CardDeck.AddCardsOnList(GameConfig.InGame.CardDeckNormal.RemoveCardsOnList(6));
        print("CardDeckNormal i: " + GameConfig.InGame.CardDeckNormal.ListCards.Count);
    }
    void Update() {

        ReadKey();
    }
    void ReadKey() {
        if (Input.GetKeyUp(KeyCode.N)) {
            GetNewCard();
        }
    }
    void GetNewCard() {
        // When the deck is empty, it is rebuilt. The cards both players already hold are then
        // taken out of it, so the next draw cannot hand out a card that is already in a hand.
        if (GameConfig.InGame.CardDeckNormal.ListCards.Count < 1) {
            print(" $$$$$$$$$$$ LOTTO $$$$$$$$$$$$$");
            GameConfig.InGame.CardDeckNormal.InitNewDeck();
            GameConfig.InGame.CardDeckNormal.RemoveCardsListOfCardsList(GameConfig.InGame.Players[0].CardDeck.ListCards);
            GameConfig.InGame.CardDeckNormal.RemoveCardsListOfCardsList(GameConfig.InGame.Players[1].CardDeck.ListCards);
        }

        int index = 0;
        // This always draws for player 0 and always replaces hand slot 0.
        GameConfig.InGame.CurrentPlayerIndex = 0;
        List<Card> l0 = GameConfig.InGame.CardDeckNormal.RemoveCardsOnList(1);
        Card card = l0[0];
        Card cardOld = GameConfig.InGame.Players[GameConfig.InGame.CurrentPlayerIndex].CardDeck.ReplaceCardWithIndex(index, card);

        SearchDoubleCard("ln to p0", GameConfig.InGame.CardDeckNormal.ListCards, GameConfig.InGame.Players[0].CardDeck.ListCards);
        SearchDoubleCard("ln to p1", GameConfig.InGame.CardDeckNormal.ListCards, GameConfig.InGame.Players[1].CardDeck.ListCards);
        SearchDoubleCard("p0 to p1", GameConfig.InGame.Players[0].CardDeck.ListCards, GameConfig.InGame.Players[1].CardDeck.ListCards);

        print("_______________________");
        print("CardDeckNormal i: " + GameConfig.InGame.CardDeckNormal.ListCards.Count);
    }
    void SearchDoubleCard(string nameSearch, List<Card> L1, List<Card> L2) {
        string findCard = string.Empty;
        // Looping over copies means the checks run on a snapshot of both lists.
        List<Card> L1copy = new List<Card>(L1);
        List<Card> L2copy = new List<Card>(L2);
        foreach (Card c1 in L1copy) {
            foreach (Card c2 in L2copy) {

                if (c1 == c2) {
                    // If more than one card matches, only the last match found is reported.
                    findCard = c1.id.ToString();
                }
            }
        }
        if (findCard != string.Empty) {
            print("############ " + nameSearch + " " + findCard);
            print("############ CardDeckNormal i: " + GameConfig.InGame.CardDeckNormal.ListCards.Count);
        }
    }
}
