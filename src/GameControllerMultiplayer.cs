/*
 * Runs a two-seat networked card match over a Photon LoadBalancing client. After a staggered start
 * it finds the client through the GUI object and hooks the timer, hand, popup and network
 * callbacks. InitNewGame4 then picks seats by master status and builds decks and players in
 * GameConfig.InGame; the master publishes both starting hands, sends a rematch start and begins
 * the first turn. Each local card, drover or turn action is applied here and sent to the peer as a
 * command, and incoming commands replay it. CheckWhatNext runs after every action and ends the
 * game, waits, autoplays or ends the turn, while LastGameOverResult and MyRemachState carry
 * end-of-game and rematch state.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
/// <summary>
/// skrypt obslugujący rozgrywkę w trybie mutiplayer
/// przy włączonucm GAME MANAGER
/// </summary>
using ExitGames.Client.Photon.LoadBalancing;


using ExitGames.Client.Photon;

/// <summary>
/// Extends GameControllerBase, whose timer, GUI manager, hand and card-play helpers it uses, and
/// keeps every game value in the shared GameConfig.InGame so both peers stay on the same seat
/// indices.
/// </summary>
public class GameControllerMultiplayer : GameControllerBase
{
    /// <summary>
    /// Null until InitNewGame2 copies it from the GUI object, so Update's disconnect check and
    /// every network send depend on that startup chain having finished.
    /// </summary>
    GamePhotonClient instanceGamePhotonClient;
    GamePhotonClientGUI instanceGamePhotonClientGUI;
	
	private GameOverEvents LastGameOverEvents = GameOverEvents.NONE;
	/// <summary>
	/// Remembers the last win or loss so later disconnect and rematch popups show the same outcome;
	/// InitNewGame4 resets it to NONE for every new game or rematch.
	/// </summary>
	private GameOverResult LastGameOverResult = GameOverResult.NONE;
	
	/// <summary>
	/// Kinds of end-of-game popups OnGameOver can show, covering both disconnects, the two
	/// rematch-offer directions and a normal finish.
	/// </summary>
	enum GameOverEvents
    {
        DISCONNECT_CLIENT, DISCONNECT_OPPONENT, OPPONENT_OFFER_REMACH, CLIENT_OFFER_REMACH, GAME_OVER, NONE
    }
    enum GameOverResult
    {
        WIN, LOST, NONE
    }
	
	//
	// awake, start
    //
    
    void Awake()
    {
        // Base setup runs first; FindObjectOfType returns the first active GamePhotonClientGUI in
        // the scene, or null if there is none.
        base.Awake();
        instanceGamePhotonClientGUI = (GamePhotonClientGUI)FindObjectOfType(typeof(GamePhotonClientGUI));
    }

    void Start()
    {
        print("___GameControllerMultiplayer_sTART");
        // Startup is staggered: 0.1 s here plus 0.5 s in InitNewGame before the client is read
        // from the GUI object.
        Invoke("InitNewGame", 0.1f);
    }   

    public void InitNewGame()
    {
        print("%%%%%%%%%%222");
        Invoke("InitNewGame2", 0.5f);
    }
    
    public void InitNewGame2()
    {
        // Without a GUI object the chain stops here silently, so no callbacks are registered and
        // the game never initialises.
        if(instanceGamePhotonClientGUI!=null)
        {
            instanceGamePhotonClient = instanceGamePhotonClientGUI.instanceGamePhotonClient;
            // InitNewGame3 adds handlers with +=, so it must run once per scene; rematches
            // re-enter at InitNewGame4 and keep these subscriptions.
            InitNewGame3();
        }
    }
    
    public void InitNewGame3()
    {
        print("%%%%%%%%%%333");
        
        //eventy
        instanceCountdownTimer.OnCountdownTimerEvent += OnEventChangeTimer;                 //zliczanie czasu kolejek
        instanceGUIManager.GetCardsDeck().OnCardsDeck += HandleOnCardsDeckMultiplayer;                    //zliczanie punktów zasobów (gracza aktywnego)
        instanceGUIManager.GetPopUpManager().OnPopUpEvent += HandleOnPopUpEvent;        //rejestracja callbacki pop upów
        
        //hendlujacy networking gracza wraz z callbackami dataEventsów
        instanceGamePhotonClient.OnEventData += OnPhotonClientEventData;
        
        //inicjalizacja gry
        InitNewGame4();
    }
    
    /// <summary>
    /// Resets and rebuilds the whole match; it is the entry point for the first game and for every
    /// rematch, so everything it sets must be safe to set again.
    /// </summary>
    public void InitNewGame4()
    {
        print("%%%%%%%%%%444");
        GameConfig.OpenSubMenu         = GameConfig.SubMenu_Type.GAME_CENTER;

        //stan widoku ekranu
        GameConfig.InGame.View = GameConfig.ViewType.PLAYER_NET;
        GameConfig.InGame.MySeatNumber = 0; 
        // The current player starts at 1 before the first OnEventStartNewTurn asks NextPlayer for
        // the seat whose turn begins.
        GameConfig.InGame.CurrentPlayerIndex = 1;
        GameConfig.InGame.NumberTurn = 0;
		GameConfig.InGame.MyRemachState = false;
		LastGameOverEvents = GameOverEvents.NONE;
		LastGameOverResult = GameOverResult.NONE;

        //masterrrr
        if (instanceGamePhotonClient.CurrentRoom.MasterClientId == instanceGamePhotonClient.LocalPlayer.ID)
        {
           GameConfig.InGame.IsMasterClient = true;
            instanceGamePhotonClient.ChatLines.AppendLine("    JESTEM MASTER !!!");
            GameConfig.InGame.MySeatNumber = 0;
        }
        else
        {
            GameConfig.InGame.IsMasterClient = false;
            instanceGamePhotonClient.ChatLines.AppendLine("    NIE JESTEM MASTER !!!");
            GameConfig.InGame.MySeatNumber = 1;
        }
        instanceGamePhotonClient.ChatLines.AppendLine("number my seat: " + GameConfig.InGame.MySeatNumber);

        //names player ( set precreate )
        foreach (Player p in instanceGamePhotonClient.CurrentRoom.Players.Values)
        {
            if (p.IsMasterClient)
                GameConfig.PlayerPreferences.playerName0 = p.Name;
            else
                GameConfig.PlayerPreferences.playerName1 = p.Name;
        }
        
        //inicjalizacja kart
        GameConfig.InGame.CardDeckNormal    = new CardsDeck( GameConfig.CardsDeck_Type.NORMAL );
        GameConfig.InGame.CardDeckGodRunes  = new CardsDeck( GameConfig.CardsDeck_Type.GOD_RUNES );
        GameConfig.InGame.CardDeckGodMeat   = new CardsDeck( GameConfig.CardsDeck_Type.GOD_MEAT );
        GameConfig.InGame.CardDeckGodGold   = new CardsDeck( GameConfig.CardsDeck_Type.GOD_GOLD );
 
		//inicjalizacja graczy
        PlayerObject p0 = new PlayerObject(GameConfig.PlayerPreferences.playerName0, PlayerObject.Type.HUMAN);
        PlayerObject p1 = new PlayerObject(GameConfig.PlayerPreferences.playerName1, PlayerObject.Type.HUMAN);
        // Both players get the same starting values from the current mission's entry.
        p0.InitSettingsOfMission(GameConfig.InitialUserSettingsOfMission[GameConfig.InGame.MissionID]);//zasiedla zmienne z misji
        p1.InitSettingsOfMission(GameConfig.InitialUserSettingsOfMission[GameConfig.InGame.MissionID]);//zasiedla zmienne z misji

        // dodaj pierwsze 6 karty dla obu graczy
        p0.CardDeck.AddCardsOnList(GameConfig.InGame.CardDeckNormal.RemoveCardsOnList(6));
        p1.CardDeck.AddCardsOnList(GameConfig.InGame.CardDeckNormal.RemoveCardsOnList(6));

        // Both action queues start empty; the active player's queue is set up at the start of each
        // turn.
        p0.QueueToRip.ValueZero();		
		p1.QueueToRip.ValueZero();

        // Clearing first keeps a rematch from appending to the old list, so list positions 0 and 1
        // match the seat numbers and IndexPlayer.
        GameConfig.InGame.Players.Clear();		
		GameConfig.InGame.Players.Add(p0);
		GameConfig.InGame.Players.Add(p1);
        p0.IndexPlayer =GameConfig.InGame.Players.IndexOf(p0);
        p1.IndexPlayer=GameConfig.InGame.Players.IndexOf(p1);

        GameAction.gui = this.instanceGUIManager;
		instanceGUIManager.StartInitialSettings();

        //info gui o wyłączeniu interakcji i aktywacji obrazka tła ( dłubanie palucha w nosie czeka aż DoOnDrover to wyśle )
        instanceGUIManager.SetInterfaceEnabled(false);

        //master inicjuje tylko decki
          if (GameConfig.InGame.IsMasterClient)
          {
              print("$$$$$$$$$$JESTEM TU DO CHOLERY!!!!!!!!!!");

          // Seat numbers are the keys under which hands are stored, matching the GetCardsDeck(0)
          // and GetCardsDeck(1) reads when a turn starts.
          instanceGamePhotonClient.SetCardsDeck(0, p0.CardDeck.GetCardsDeckAsHashtable());
          instanceGamePhotonClient.SetCardsDeck(1, p1.CardDeck.GetCardsDeckAsHashtable());


            // The rematch start command makes the other peer run InitNewGame4 as well, which also
            // covers the first game.
            instanceGamePhotonClient.SendCMDRematchStart(GameConfig.InGame.MySeatNumber);

			// The master waits 5 s before starting the first turn, giving the other peer time to
			// rebuild its state.
			Invoke("OnEventStartNewTurn", 5);            
        }

    }

    //
    // MECHANIKA
    //
    public void OnEventStartNewTurn()
    {
        // availablePos is the seat whose turn is beginning and is used below both as a seat number
        // and as an index into Players.
        int availablePos = GameConfig.InGame.NextPlayer();

        // Both hands are overwritten from the decks stored in the client, so each peer plays the
        // same cards whatever it dealt locally.
        GameConfig.InGame.Players[0].CardDeck.SetCardsDeckFromHashtable(instanceGamePhotonClient.GetCardsDeck(0));
        GameConfig.InGame.Players[1].CardDeck.SetCardsDeckFromHashtable(instanceGamePhotonClient.GetCardsDeck(1));

        // Cards now held by either player are taken out of the local normal deck.
        GameConfig.InGame.CardDeckNormal.RemoveCardsListOfCardsList(GameConfig.InGame.Players[0].CardDeck.ListCards);	//usuń karty z talii
        GameConfig.InGame.CardDeckNormal.RemoveCardsListOfCardsList(GameConfig.InGame.Players[1].CardDeck.ListCards);	//usuń karty z talii



        print("  ((((((((((((((((((((((((((");
        TraceAllCardsDeck();
        print("  ((((((((((((((((((((((((((");



        instanceGamePhotonClient.PrintOnChat(GameConfig.InGame.MySeatNumber.ToString(), "begin turn indexPlayer>" + availablePos.ToString());
        
        //send turn and allert what components was updated
        if(availablePos==GameConfig.InGame.MySeatNumber)
            instanceGamePhotonClient.SendCMDBeginTurn(availablePos);
        
        print("___OnEventStartNewTurn: " + availablePos + " Turn: " + GameConfig.InGame.NumberTurn);
        // Prepares the new active player's action queue for this turn.
        GameConfig.InGame.Players[availablePos].QueueToRip.InitialSettings();   //magiczny link!!!!
        AddGeneration();
        UpdateActionInfo();
        instanceGUIManager.UpdateView();
        // Every turn restarts the countdown at GameConfig.TimeOfTurn.
        instanceCountdownTimer.StartTimer(GameConfig.TimeOfTurn);


        // sprawdzenie spełnionych warunków misji
        CheckVictoryCondition();
    }

    /// <summary>
    /// Ends the local turn in two steps: the active hand is stored under its seat key first, and
    /// the end-turn command follows 0.5 s later, so the peer reads the updated hand when it starts
    /// the next turn.
    /// </summary>
    private void EndTurnOfMultiplayer()
    {
        instanceGamePhotonClient.SetCardsDeck(GameConfig.InGame.CurrentPlayerIndex, GameConfig.InGame.Players[GameConfig.InGame.CurrentPlayerIndex].CardDeck.GetCardsDeckAsHashtable());

        Invoke("EndTurnOfMultiplayer2", 0.5f);
    }
    private void EndTurnOfMultiplayer2()
    {
        instanceGamePhotonClient.SendCMDEndTurn(GameConfig.InGame.CurrentPlayerIndex);
    }

    /// <summary>
    /// Dispatches every incoming Photon event; a Leave event opens the opponent-disconnected popup,
    /// and custom command events replay the opponent's action locally.
    /// </summary>
    private void OnPhotonClientEventData(EventData photonEvent)
    {
        //pakowanie odebranych danych
        System.Collections.Hashtable ht = photonEvent[ParameterCode.CustomEventContent] as System.Collections.Hashtable;
		
		 //aktualizacja eventu connect/disconnect
        int OpponentId = 0;
        if (photonEvent.Parameters.ContainsKey(ParameterCode.ActorNr))
            OpponentId = (int)photonEvent[ParameterCode.ActorNr];
		
        //rozłączanie sieci
        if (photonEvent.Code == EventCode.Leave)
        {
            OnGameOver(GameOverEvents.DISCONNECT_OPPONENT);
        }
		
        if (photonEvent.Code == GamePhotonClient.EventCodeCMD)
        {
            // Slot 0 holds the command type and slot 1 is printed as the sender's value; the
            // meaning of the other slots depends on the command.
            switch ((SendingPhoton_Type)ht[0])
            { 
                //kolejki zmian interfejsów
                case SendingPhoton_Type.NextTurn:
                    instanceGamePhotonClient.PrintOnChat(GameConfig.InGame.MySeatNumber.ToString(), "<<< BeginTurn_" + ht[1].ToString() );
                    // A begin-turn command runs the same turn start here, so both peers move to
                    // the next seat.
                    OnEventStartNewTurn();
                    break;

                case SendingPhoton_Type.EndTurn:
                    instanceGamePhotonClient.PrintOnChat(GameConfig.InGame.MySeatNumber.ToString(), "<<< EndTurn_" + ht[1].ToString());
                    // An end-turn command starts the next turn locally, reading the hand the
                    // sender stored before sending.
                    OnEventStartNewTurn();
                    break;
                
                case SendingPhoton_Type.Drover:
                    instanceGamePhotonClient.PrintOnChat(GameConfig.InGame.MySeatNumber.ToString(), "<<< PlayingDrover_" + ht[1].ToString());
                    // OnEventDrover only sends when this peer is the active one, so replaying a
                    // received drover does not send it back.
                    OnEventDrover();
                    break;

                case SendingPhoton_Type.ClickCardOfIndex:
                    // Slot 2 is read as the hand index to click, mirroring the opponent's
                    // selection.
                    instanceGUIManager.GetCardsDeck().ClickCardOfIndex((int)ht[2]);
                    break;


                    //KARTY
                case SendingPhoton_Type.PlayedCard:
                    instanceGamePhotonClient.PrintOnChat(GameConfig.InGame.MySeatNumber.ToString(), "<<< PlayingCard 1_" + ht[1].ToString() + " 2_" + ht[2].ToString() + " 3_" + ht[3].ToString() + " 4_" + ht[4].ToString() + " 5_" + ht[5].ToString());
                    
                    //zamiana karty odczyt z danych (zastapienie karty w talii otrzymana opcja) zebym później odwolal sie do karty
                    if (!(bool)ht[2])
                    {
                        Card c = GameConfig.Cards[(GameConfig.Card_ID)(int)ht[4]];
                        GameConfig.InGame.Players[GameConfig.InGame.CurrentPlayerIndex].CardDeck.ReplaceCardWithIndex((int)ht[3], c);
                    }


                   
                    AnimCardOfIndex((int)ht[3], (bool)ht[2]);
                    break;

               
                //symulowanie zagrania karty
                case SendingPhoton_Type.PlayedCardGOD:
                    // Replays the opponent's god card by id from slot 2, with the same sound the
                    // local play uses.
                    SoundManager.Play4(Sound.eSoundType.karta_bogow);
                    OnEventPlayCard((GameConfig.Card_ID)(int)ht[2]);
                    break;

                case SendingPhoton_Type.RematchOffer:
                    // A master that has already agreed restarts at once; otherwise this peer shows
                    // the offer with its last result and marks itself ready, so its next rematch
                    // click restarts.
                    if (GameConfig.InGame.IsMasterClient && GameConfig.InGame.MyRemachState)
                    {
                        InitNewGame4();
                    }
                    else
                    {
                        OnGameOver(GameOverEvents.OPPONENT_OFFER_REMACH, LastGameOverResult);
                        GameConfig.InGame.MyRemachState = true;
                    }
                break;

                case SendingPhoton_Type.RematchStart:
                    // The master's rematch start resets this peer's game too.
                    InitNewGame4();
                    break;
            }
        }  
    }


    /// <summary>
    /// Polls every frame for debug keys and for a client that has dropped to Disconnected.
    /// </summary>
    void Update()
    {
        ReadKey();

        if (instanceGamePhotonClient != null)
            if (instanceGamePhotonClient.State == ClientState.Disconnected )
                if(!firstDisconnected)
                {
                    // The flag latches for the lifetime of the component, so the disconnect popup
                    // opens at most once.
                    firstDisconnected = true;
                    OnGameOver(GameOverEvents.DISCONNECT_CLIENT);
                }
        
    }
    
    
    private bool firstDisconnected;

    //callback kart - zmiana wysyłania danych przez kartę
    void HandleOnCardsDeckMultiplayer(ComponentCardsDeck.EventType e, int index)
    {
        Debug.Log("   WYSYLANIE (zagrania karta) >>>>>>>>>>");

        //czysty callback
        HandleOnCardsDeck(e, index);

        switch (e)
        {
            case ComponentCardsDeck.EventType.ClickCard:
                instanceGamePhotonClient.SendCMDClickCardIndex(GameConfig.InGame.CurrentPlayerIndex, index);
                break;
            case ComponentCardsDeck.EventType.PlayedCard:
                instanceGamePhotonClient.SendCMDPlayingCard(GameConfig.InGame.CurrentPlayerIndex, false, index, (int)GameConfig.InGame.Players[GameConfig.InGame.CurrentPlayerIndex].CardDeck.ListCards[index].id, 0);
                break;
            case ComponentCardsDeck.EventType.RemovedCard:
                instanceGamePhotonClient.SendCMDPlayingCard(GameConfig.InGame.CurrentPlayerIndex, true, index, 0, 0);
                break;
        }
    }



    //-------------------------
    //virtual
    public override void OnEventDrover()
    {
        Debug.Log("   WYSYLANIE (zagranie poganiaczem) >>>>>>>>>>");

        //tutaj musi przekazywać info kto to zagrał
        if(GameConfig.InGame.MySeatNumber == GameConfig.InGame.CurrentPlayerIndex)
            instanceGamePhotonClient.SendCMDPlayingDrover(GameConfig.InGame.CurrentPlayerIndex);

        //-- zwroc czekających punktów!!!!!!!!!!!! 
        GameConfig.InGame.Players[GameConfig.InGame.CurrentPlayerIndex].QueueToRip.ValueZero();
        

        //---------
        //sprawdzenie poola 4 (pierwsza linia)
        GameAction.TheFieldNext(instanceGUIManager);

        //sprawdz co dalej
        CheckWhatNext();
    }
    
    //realizuj akcje
    public override void CheckWhatNext()
    {
        // Resumes the countdown whenever at least one second is left.
        if (instanceCountdownTimer.CurrentTime >= 1)
        {
            instanceCountdownTimer.PauseTimer(false);
        }
        print("CCCCCCCCCCCCHHHHHHHHHHHHEEEEEEEEEEEEECCCCCCCCCCKKKKKKK");
        print("CCCCCCCCCCCCHHHHHHHHHHHHEEEEEEEEEEEEECCCCCCCCCCKKKKKKK");
        print("CCCCCCCCCCCCHHHHHHHHHHHHEEEEEEEEEEEEECCCCCCCCCCKKKKKKK");
        print("CCCCCCCCCCCCHHHHHHHHHHHHEEEEEEEEEEEEECCCCCCCCCCKKKKKKK");
        //zaktualizuj informacje dotyczące zasobów, fazy, kart otrzymanych, kart zagranych
        UpdateActionInfo();
        
                
        //sprawdzenie czy gra została ukończona
        if (CheckVictoryCondition())
            return;
        
        if (CheckAmberAmount())
            return;

        //po ukończeniu lub w przypadku zagrania przeciwnika
        if (GameConfig.InGame.MySeatNumber != GameConfig.InGame.CurrentPlayerIndex)
        {
            print("WYCCCCCCCCCCCHHHHHHHHHHOPOOOOOOOOOODZEEEEEEEEEEEEEEEEE");
            return; //multi-thread               
        }

        print("-> CO DALEJ ?");
        //jeżeli ma do wykonania jakaś akcje sprawdź czy może zakonczyc ure
        QueueToRip queueToRip = GameConfig.InGame.Players[GameConfig.InGame.CurrentPlayerIndex].QueueToRip;
        // Any nonzero count means this turn still has an action pending.
        if (   queueToRip.iDrover           != 0 
            || queueToRip.iPlayCard         != 0 
            || queueToRip.iPlayCardNoPay    != 0 
            || queueToRip.iPlayCardGods     != 0 
            || queueToRip.iPlayCardGodsNoPay!= 0
            || queueToRip.iRemoveCard      != 0    )
        {   
            // With time left the player acts through the GUI; with none, autoplay takes one action
            // after 2 s, and its handler calls this method again.
            if(instanceCountdownTimer.CurrentTime >= 1)
            {
                print("-> JEST CZASSSSSSSS !!!!");

				instanceCountdownTimer.PauseTimer(false);
                
                print("-> AKTYWACJA INTERAKCJI");
                instanceGUIManager.UpdateView();
            }
            else
            {
                print("CZY TUTAJ SIE ZAWIESZA ?");
                Invoke("AutoplayQueueToRipInvoke", 2.0f);
            }
        }
        else
        {
            // Nothing pending: interaction is turned off and the turn ends after 0.5 s.
            instanceGUIManager.SetInteraction(false);
                print("TUTAJ JEST KONIEC GRY !!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
                print("TUTAJ JEST KONIEC GRY !!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
                print("TUTAJ JEST KONIEC GRY !!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
                print("TUTAJ JEST KONIEC GRY !!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
                Invoke("EndTurnOfMultiplayer", 0.5f);
        }
        
    }

    /// <summary>
    /// The base handler runs first; this override adds leaving to the menu and the rematch buttons
    /// for the multiplayer popups.
    /// </summary>
    public override void HandleOnPopUpEvent(System.Object obj)
    {
        base.HandleOnPopUpEvent(obj);

        BasePopUp popup = (BasePopUp)obj;
        print("___GameControllerMultiPlayer -> ManagerPopUpTest -> " + popup + " -> " + popup.CurrentButton);
        

        
        if (popup.GetType() == typeof(PopUpMenu))
        {
            PopUpMenu p = (PopUpMenu)obj;

            // Leaving sends elapsed play time in whole seconds to analytics, disconnects, shows
            // the loading popup and loads the menu scene.
            if (p.CurrentButton == p.ButtonExit)
            {

                print("Game Over - MULTIPLAYER ");

                //wysylanie do google statystyk the end of the game
                GoogleAnalyticsGameData.SetEventTimeData((int)Time.time - GameConfig.InGame.StartLevelTime);
                instanceGamePhotonClient.Disconnect();
                instanceGUIManager.GetPopUpManager().GetPopUpLoading.Show();
                Application.LoadLevel("Scene_2_Menu");
            }
        }
        

        if (popup.GetType() == typeof(PopUpGameOverMultiplayer))
        {
            PopUpGameOverMultiplayer popup2 = (PopUpGameOverMultiplayer)obj;

            if (popup2.CurrentButton == popup2.ButtonRemach)
            {

                //-->> sprawdzanie stanu gracza - jest on masterem? 
                if (GameConfig.InGame.IsMasterClient)
                {
                    // The master becomes ready either by offering first or when the opponent's
                    // offer arrives; once ready, pressing rematch restarts and tells the peer to
                    // do the same.
                    if (GameConfig.InGame.MyRemachState)
                    {
                        InitNewGame4();
                    }
                    else
                    {
                        GameConfig.InGame.MyRemachState = true;
                        instanceGamePhotonClient.SendCMDRematchOffer(GameConfig.InGame.MySeatNumber);
                        OnGameOver(GameOverEvents.CLIENT_OFFER_REMACH, LastGameOverResult);
                    }   
               }
               else
               {
                   // The non-master can only offer; the restart waits for the master's rematch
                   // start command.
                   GameConfig.InGame.MyRemachState = true;
                   instanceGamePhotonClient.SendCMDRematchOffer(GameConfig.InGame.MySeatNumber);
                   OnGameOver(GameOverEvents.CLIENT_OFFER_REMACH, LastGameOverResult);
                }
            }

            if (popup2.CurrentButton == popup2.ButtonMenu)
            {
                instanceGamePhotonClient.Disconnect();
                instanceGUIManager.GetPopUpManager().GetPopUpLoading.Show();
                Application.LoadLevel("Scene_2_Menu");
            }
        }
    }


    /// <summary>
    /// Only the current player is checked: they must be on the mission's last field and meet all
    /// five thresholds, e.g. values {5,3,0,1,2} need Runes 5, Meat 3, Gold 0, Amber 1 and Caravan 2
    /// or more.
    /// </summary>
    public override bool CheckVictoryCondition()
    {
        //wersja easy gdzie cel gry jest uzbierany surowiec
        Debug.Log("SPRAWDZAJ CZY WYGRAL");
        bool win = false;
        PlayerObject po = GameConfig.InGame.Players[GameConfig.InGame.CurrentPlayerIndex];
        if (po.FieldIndex== GameConfig.FieldsOfMission[GameConfig.InGame.MissionID].Count() - 1)
        {
            int[] misStat = GameConfig.MissionVictoryCondition[GameConfig.InGame.MissionID];
            //to nie jest dobry warunek
            if (misStat[0] <= po.Runes &&
                misStat[1] <= po.Meat &&
                misStat[2] <= po.Gold &&
                misStat[3] <= po.Amber &&
                misStat[4] <= po.Caravan)
            {
                win = true;
            }
                
        }

        if (win)
        {
            Debug.Log("ZATRZYMAJ GRE I OTWORZ OKNO CONGRATULATIONS");
            instanceCountdownTimer.PauseTimer(true);

            string winnerPlayerName = GameConfig.InGame.Players[GameConfig.InGame.MySeatNumber].PlayerName;

            // The result is told from this peer's side: WIN if this peer is the current player,
            // LOST otherwise.
            if (GameConfig.InGame.MySeatNumber == GameConfig.InGame.CurrentPlayerIndex)
            {
                OnGameOver(GameOverEvents.GAME_OVER, GameOverResult.WIN);
            }
            else
            {
                OnGameOver(GameOverEvents.GAME_OVER, GameOverResult.LOST);
            }
        }
        
        return win;
    }

    //gra się kranczy jeżeli któryś z graczy przegra
    public override bool CheckAmberAmount()
    {
        PlayerObject pCurrent = GameConfig.InGame.Players[GameConfig.InGame.CurrentPlayerIndex];
        PlayerObject pOpposite = GameConfig.InGame.Players[GameConfig.InGame.InactivePlayerIndex];

        //ustalenie stanu o przegranej z powodu spadku Ambera
        bool isAmberLost = false;
        bool isCurrentPlayer = false;
        bool isOppositePlayer = false;
        if (pCurrent.Amber <= 0)
        {
            isCurrentPlayer = true;
        }
        if (pOpposite.Amber<= 0)
        {
            isOppositePlayer = true;
        }
        
        
        if (isCurrentPlayer)
        {

            instanceCountdownTimer.PauseTimer(true);

            if (GameConfig.InGame.MySeatNumber == GameConfig.InGame.CurrentPlayerIndex)
            {
                OnGameOver(GameOverEvents.GAME_OVER, GameOverResult.LOST);
            }
            else
            {
                OnGameOver(GameOverEvents.GAME_OVER, GameOverResult.WIN);
            }
            return true;
        }
        else if (isOppositePlayer)
        {
            instanceCountdownTimer.PauseTimer(true);

            if (GameConfig.InGame.MySeatNumber == GameConfig.InGame.InactivePlayerIndex)
            {
                OnGameOver(GameOverEvents.GAME_OVER, GameOverResult.LOST);
            }
            else
            {
                OnGameOver(GameOverEvents.GAME_OVER, GameOverResult.WIN);
            }
            return true;
        }
        return isAmberLost;
    }

    //funkcje debugu
    public override void ReadKey()
    {
        // Debug keys only work in debug builds.
        if (!GameConfig.PlayerPreferences.IsDebugVersion)
            return;

        //kopiuj chatlines to clipboardu
        if (Input.GetKeyUp(KeyCode.C))
        {
            // C copies the network chat log to the clipboard and starts a new empty log.
            ClipboardHelper.clipBoard = instanceGamePhotonClient.ChatLines.ToString();
            instanceGamePhotonClient.ChatLines = new StringBuilder();
        }   


        //funkcja STOPu celem zaprowadzenia fazy AUTOPLAY
        if (Input.GetKeyUp(KeyCode.E))
        {
            // E forces the local end-of-turn sequence.
            EndTurnOfMultiplayer();
            print("e");
        }
    }


    /// <summary>
    /// Reads the queue when the delayed call fires, 2 s after CheckWhatNext scheduled it, not when
    /// it was scheduled.
    /// </summary>
    public void AutoplayQueueToRipInvoke()
    {
        QueueToRip qtr = GameConfig.InGame.Players[GameConfig.InGame.CurrentPlayerIndex].QueueToRip;
        AutoplayQueueToRip(qtr);
    }

    /// <summary>
    /// metoda wykonuą automatycznie czynności z kolejki (kolejki są odfiltrowane 
    /// pod względem zasobów gracza)
    /// </summary>
    /// <param name="qtr">Queue To Rip (reprezentacja akcji do wykonania)</param>
    public override void AutoplayQueueToRip(QueueToRip qtr)
    {
        // Autoplay does exactly one queued action per call, in this priority order: free card,
        // paid card or discard, free god card, god card, removal; a drover left alone is dropped.
        // The action's handler calls CheckWhatNext again, and that schedules the next step.
        print("   AUTOPLAY QUEUEEEEEEEEEEEEEEEEEEEE ");

        //wykonaj czynnosc ktora można wykonać
        if (qtr.iPlayCardNoPay > 0)
        {
            int findCardWithEnoughResources = GameTools.GetCardIndexForEnoughResources(false);                      //sprawdz karty nieodrzucone

            // -1 means no card in the hand can be paid for.
            if (findCardWithEnoughResources != -1)
            {
                AnimCardOfIndexMultiplayer(findCardWithEnoughResources, false);            //zagraj kartę za koszt
             }
            else
            {
                AnimCardOfIndexMultiplayer(GetRandom(0, 6), false);        //zagraj kartę przypadkową za 0 kosztu
            }
            return;
        }

        if (qtr.iPlayCard > 0)
        {
            int findCardWithEnoughResources = GameTools.GetCardIndexForEnoughResources(true);             //sprawdź karty odrzucone
            if (findCardWithEnoughResources != -1)
            {
                AnimCardOfIndexMultiplayer(findCardWithEnoughResources, false);            //zagraj kartę za koszt
             }
            else
            {
                 // With no affordable card, a paid play becomes the discard of a random slot.
                 AnimCardOfIndexMultiplayer(GetRandom(0, 6), true);            //odrzuć kartę przypadkową
            }
            return;
        }

        if (qtr.iPlayCardGodsNoPay > 0)
        {
            List<GameConfig.CardsDeck_Type> godCards = new List<GameConfig.CardsDeck_Type> { GameConfig.CardsDeck_Type.GOD_MEAT, GameConfig.CardsDeck_Type.GOD_GOLD, GameConfig.CardsDeck_Type.GOD_RUNES};
            
            // A free god play picks one of the three god deck types at random.
            OnEventPlayCardMultiplayer(GetRandomCardOfType(godCards[GetRandom(0,godCards.Count)]));                  //losowa karta z talii GOD bez kosztu
            return;
        }


        if (qtr.iPlayCardGods > 0)
        {
            List<GameConfig.CardsDeck_Type> godCards = new List<GameConfig.CardsDeck_Type> { GameConfig.CardsDeck_Type.GOD_MEAT, GameConfig.CardsDeck_Type.GOD_GOLD, GameConfig.CardsDeck_Type.GOD_RUNES};

            GameConfig.CardsDeck_Type availableGodType = GameConfig.CardsDeck_Type.EMPTY;
            // The last available type in list order wins, so RUNES comes before GOLD, and GOLD
            // before MEAT.
            foreach (GameConfig.CardsDeck_Type godType in godCards)
            {
                if(GameTools.GetCardsGodsAvailable(godType))
                    availableGodType = godType;
            }
            
            if(availableGodType != GameConfig.CardsDeck_Type.EMPTY)
            {
                OnEventPlayCardMultiplayer(GetRandomCardOfType(availableGodType));
            }
            else
            {
                // With no god card available the count drops by one and CheckWhatNext runs again,
                // so autoplay moves on to the next action or ends the turn.
                if (qtr.iPlayCardGods > 0)
                    qtr.iPlayCardGods--;

                CheckWhatNext();
            }
            return;
        }

        //usun karte z talii
        if (qtr.iRemoveCard > 0)
        {
            // Removal discards a random slot; its discard event leads back into CheckWhatNext.
            AnimCardOfIndexMultiplayer(GetRandom(0, 6), true);

        }
        else if (qtr.iDrover > 0)
        {
            // A drover left alone is cleared rather than played, letting CheckWhatNext end the
            // turn.
            qtr.iDrover = 0;
            CheckWhatNext();
        }
        
    }




    public override void PlayingGodCard(GameConfig.Card_ID cardId)
    {
        SoundManager.Play4(Sound.eSoundType.karta_bogow);
        OnEventPlayCardMultiplayer(cardId);
    }
    
    
    //
    //multiuser akcje na kartach
    //
    private void AnimCardOfIndexMultiplayer(int index, bool removed = false)
    {
        AnimCardOfIndex(index, removed);
        instanceGamePhotonClient.SendCMDPlayingCard(GameConfig.InGame.CurrentPlayerIndex, removed, index, (int)GameConfig.InGame.Players[GameConfig.InGame.CurrentPlayerIndex].CardDeck.ListCards[index].id, 0);
    }

    /// <summary>
    /// Plays the god card locally, then sends its id so the peer runs OnEventPlayCard with the same
    /// card.
    /// </summary>
    private void OnEventPlayCardMultiplayer(GameConfig.Card_ID id)
    {
        // - zagraj stosowną akcję zagrania karty
        OnEventPlayCard(id);

        //wyślij dane o karcie (sktualizuj zasoby gracza)
        instanceGamePhotonClient.SendCMDPlayingGodCard(GameConfig.InGame.CurrentPlayerIndex, (int)id);
    }

	
	/// <summary>
	/// Chooses the popup for each event and passes the button state 1 for game over, 2 for the
	/// opponent's offer, 3 for this peer's offer and the default 0 for disconnects.
	/// </summary>
	void OnGameOver(GameOverEvents e = GameOverEvents.NONE, GameOverResult r = GameOverResult.NONE)
    {
        print(e);
        
            switch (e)
            {
                case GameOverEvents.DISCONNECT_CLIENT:
                    GameOverPopUp(false,"Disconnect.");
                    break;
                case GameOverEvents.DISCONNECT_OPPONENT:

                    // When the opponent leaves, a loss already shown stays a loss; with no result
                    // yet or after a win the popup shows a win.
                    if (LastGameOverResult == GameOverResult.NONE)
                        GameOverPopUp(true, "Opponent disconnected!");


                    if (LastGameOverResult == GameOverResult.WIN)
                        GameOverPopUp(true, "Opponent disconnected!");


                    if (LastGameOverResult == GameOverResult.LOST)
                        GameOverPopUp(false, "Opponent disconnected!");

                break;
                case GameOverEvents.GAME_OVER:
                    
                    if(r==GameOverResult.WIN)
                        GameOverPopUp(true, "Game Over! You won!", 1);
                    

                    if(r == GameOverResult.LOST)
                        GameOverPopUp(false, "Game Over! You lost!", 1);
                    

                break;
                case GameOverEvents.OPPONENT_OFFER_REMACH:
                if (r == GameOverResult.WIN)
                    GameOverPopUp(true, "Opponent offers rematch!", 2);

                if (r == GameOverResult.LOST)
                    GameOverPopUp(false, "Opponent offers rematch!", 2);

                if (r == GameOverResult.NONE)
                   GameOverPopUp(false, "Opponent offers rematch!", 2);
                break;

                case GameOverEvents.CLIENT_OFFER_REMACH:
                if (r == GameOverResult.WIN)
                    GameOverPopUp(true, "Opponent offers rematch!!", 3);

                if (r == GameOverResult.LOST)
                    GameOverPopUp(false, "Opponent offers rematch!", 3);

                if (r == GameOverResult.NONE)
                    GameOverPopUp(false, "Opponent offers rematch!", 3);
                break;
            }
        // Only non-NONE values are stored, so disconnect calls, which pass no result, keep the
        // earlier win or loss for later popups.
        if (e != GameOverEvents.NONE)
            LastGameOverEvents = e;

        if (r != GameOverResult.NONE)
            LastGameOverResult = r;
    }

    /// <summary>
    /// Opens the multiplayer game-over popup with the win flag, text and button state.
    /// </summary>
    private void GameOverPopUp(bool win = true, string text = "", int buttonRevangeState = 0)
    {
        instanceGUIManager.GetPopUpManager().GetPopUpGameOverMultiplayer.Show(win, text, buttonRevangeState);
    }
}
