/*
 * Sets up the in-game GUI with fixed sample values for manual testing: two players with nicknames
 * and indicators, a gods-card deck with three card types enabled, and handlers for the menu,
 * drover and pop-up events. GameConfig.InGame is filled in before UpdateView so the view is built
 * from these values. Pop-up results are handled by exact pop-up type, mostly by closing the
 * pop-ups or printing.
 */
using System;
using UnityEngine;

public class GUIManagerTest : MonoBehaviour
{
    public GUIManager instanceGUIManager;


    void Start()
	{
		instanceGUIManager.ButtonMenu.OnButtonUp += OnButtonMenu;

		instanceGUIManager.SetTimer(48);

        instanceGUIManager.SetMap(GameConfig.Missions_ID.m02);
        
        // Both players' drover buttons open the drover pop-up.
        instanceGUIManager.GetPlayer(0).ButtonDrover.OnButtonUp += OnButtonNext;
        instanceGUIManager.GetPlayer(1).ButtonDrover.OnButtonUp += OnButtonNext;

        instanceGUIManager.GetPlayer(0).SetPawnPos(2);
        instanceGUIManager.GetPlayer(0).SetNick("name0");
        instanceGUIManager.GetPlayer(1).SetNick("name1");

		instanceGUIManager.GetPlayer(0).SetEnabled(true);
		instanceGUIManager.GetPlayer(1).SetEnabled(false);
        
        instanceGUIManager.GetPlayer(0).SetValue(ComponentIndicator.Type.AMBER, 121, 120);
        instanceGUIManager.GetPlayer(0).SetValue(ComponentIndicator.Type.MEAT_TURN, 5, 0);
        instanceGUIManager.GetPlayer(0).SetValue(ComponentIndicator.Type.CARAVAN, 32, 15);
        
        instanceGUIManager.GetGodsCardDeck().OnCardsDeck += OnGodsCardsDeckEvents;
        // All gods cards are disabled first, then only gold, meat and runes are re-enabled.
        instanceGUIManager.GetGodsCardDeck().SetEnabledAllCards(false);
        instanceGUIManager.GetGodsCardDeck().SetEnabledCardType(GameConfig.Units_Type.GOLD, true);
        instanceGUIManager.GetGodsCardDeck().SetEnabledCardType(GameConfig.Units_Type.MEAT, true);
        instanceGUIManager.GetGodsCardDeck().SetEnabledCardType(GameConfig.Units_Type.RUNES, true);

        instanceGUIManager.GetPopUpManager().OnPopUpEvent += OnPopUpEvent;
        instanceGUIManager.GetPopUpManager().ClosePopUps();

        instanceGUIManager.GetCardsDeck().OnCardsDeck += OnCardsDeckEvents;

        // These must be set before UpdateView below, which builds the view from the current game
        // state.
        GameConfig.InGame.View = GameConfig.ViewType.AI_AI;
        GameConfig.InGame.CurrentPlayerIndex = 0;
        GameConfig.InGame.MySeatNumber = 0;
        
		instanceGUIManager.UpdateView();
	}
			
    void OnButtonNext(DialogButton button)
	{
        instanceGUIManager.GetPopUpManager().GetPopUpDrover.Show();
    }

	void OnButtonMenu(DialogButton sender)
	{
        instanceGUIManager.GetPopUpManager().GetPopUpMenu.Show();
   	} 
	
	void OnCardsDeckEvents(ComponentCardsDeck.EventType e, int index)
	{
		print(e + " -> " + index);
    }

    void OnGodsCardsDeckEvents(GameConfig.CardsDeck_Type t)
    {
        // Next(6) yields 0 to 5, so each deck list in GameConfig.AllCardsDeck must hold at least
        // six cards; with a five-card deck, a draw of 5 makes the lookup fail.
        int index = new System.Random().Next(6);
        Card card = GameConfig.AllCardsDeck[t][index];

        instanceGUIManager.GetPopUpManager().GetPopUpGodsCard.Show(card.id);
    }

    void OnPopUpEvent (object obj)
	{

        // obj must be a BasePopUp; the branches below compare exact runtime types.
        BasePopUp basePopUp = (BasePopUp)obj;
  	    print("ManagerPopUpTest -> " + basePopUp + " -> " + basePopUp.CurrentButton);

        if (obj.GetType() == typeof(PopUpDrover))
        {
            PopUpDrover popUpDice = (PopUpDrover)obj;
            if (popUpDice.CurrentButton == popUpDice.ButtonCancel)
            {
                instanceGUIManager.GetPopUpManager().ClosePopUps();
            }
        }

        if (basePopUp.GetType() == typeof(PopUpGodsCard))
        {
            PopUpGodsCard popUpGodsCard = (PopUpGodsCard)obj;
            if (popUpGodsCard.CurrentButton == popUpGodsCard.ButtonCancel)
            {
                instanceGUIManager.GetPopUpManager().ClosePopUps();
            }
        }

        if (basePopUp.GetType() == typeof(PopUpMenu))
		{
            PopUpMenu popUpMenu = (PopUpMenu)obj;
			if (popUpMenu.CurrentButton == popUpMenu.ButtonCancel)
			{
				instanceGUIManager.GetPopUpManager().ClosePopUps();
			}
			else if (popUpMenu.CurrentButton == popUpMenu.ButtonExit)
			{
				print("game over");
				// Exit loads the menu scene without closing the pop-up first.
				Application.LoadLevel("Scene_2_Menu");
			}
            else if (popUpMenu.CurrentButton == popUpMenu.ButtonsMusic[0])
			{
				print("music on");
			}
			else if (popUpMenu.CurrentButton == popUpMenu.ButtonsMusic[1])
			{
				print("music off");
			}
		}
        
		if (basePopUp.GetType() == typeof(PopUpGameOver))
		{
            PopUpGameOver popUpGameOver = (PopUpGameOver)obj;
			if (popUpGameOver.CurrentButton == popUpGameOver.ButtonMenu)
			{
				instanceGUIManager.GetPopUpManager().ClosePopUps();
			}
		}
        
    }
}
