/*
 * Runs a two-player card match: Start schedules InitNewGame, which builds four decks, deals six
 * cards each to a human (seat 0) and a computer (seat 1), subscribes to timer, hand and popup
 * events, and opens the first turn. A turn advances through delayed Invoke calls. A hand card is
 * animated, the hand component reports back, the slot is refilled from the normal deck, the card's
 * action is applied, and CheckWhatNext decides what follows. The current player's QueueToRip
 * counters are the shared state behind that decision: each play or discard lowers one, and when
 * all are zero OnEventStartNewTurn passes the turn. The win checks (finish field with mission
 * resources, or zero Amber) and the countdown timer can interrupt the chain; with no time left,
 * AutoplayQueueToRip spends the owed actions automatically. All match state is static in
 * GameConfig.InGame, so nearly every method indexes Players by CurrentPlayerIndex and needs it set
 * by a started turn.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GameControllerBase : MonoBehaviour {

	protected GUIManager instanceGUIManager;
	protected CountdownTimer instanceCountdownTimer;

	/// <summary>
	/// Awake runs before Start, so both references exist before the delayed InitNewGame;
	/// FindObjectOfType returns null when the scene has no such object, and every later use would
	/// then throw.
	/// </summary>
	protected void Awake () {
 		instanceGUIManager = (GUIManager)FindObjectOfType(typeof(GUIManager));
 		instanceCountdownTimer = (CountdownTimer)FindObjectOfType(typeof(CountdownTimer)); 
	}	

	void Start () { 	
		// Invoke counts scaled time, so InitNewGame runs about 0.1 s after this first frame and
		// not inside Start.
		Invoke("InitNewGame",0.1f); // INIT Delay !!
	}

	public void FirstRunCheck () {
		// The flag is cleared before the popup is shown, so a later call in the same session skips
		// it.
		if (GameConfig.PlayerPreferences.IsFirstRun){
			GameConfig.PlayerPreferences.IsFirstRun = false;
			instanceGUIManager.GetPopUpManager().GetPopUpFirstRun.Show();
			// With timeScale 0, every pending Invoke (such as the CheckWhatNext a computer turn
			// schedules) waits until something restores the time scale.
			Time.timeScale = 0; // 2022.02.18 wylaczanie czasu !!!
		}
	}

	public virtual void InitNewGame () {
		print("___InitNew-> GameControllerSingle");

		GameConfig.InGame.View = GameConfig.ViewType.PLAYER_AI;
		GameConfig.OpenSubMenu = GameConfig.SubMenu_Type.NONE;
		GameConfig.InGame.MySeatNumber = 0;
		// -1 means no seat has moved yet; OnEventStartNewTurn asks NextPlayer for the first seat,
		// and nothing may index Players by CurrentPlayerIndex before that.
		GameConfig.InGame.CurrentPlayerIndex = -1; // 2020.07.17
		GameConfig.InGame.NumberTurn = 0;
		GameConfig.InGame.CardDeckNormal = new CardsDeck(GameConfig.CardsDeck_Type.NORMAL);
		GameConfig.InGame.CardDeckGodRunes = new CardsDeck(GameConfig.CardsDeck_Type.GOD_RUNES);
		GameConfig.InGame.CardDeckGodMeat = new CardsDeck(GameConfig.CardsDeck_Type.GOD_MEAT);
		GameConfig.InGame.CardDeckGodGold = new CardsDeck(GameConfig.CardsDeck_Type.GOD_GOLD);
		
		// dodawanie graczy do listy
		PlayerObject player0 = new PlayerObject (GameConfig.PlayerPreferences.playerName0,PlayerObject.Type.HUMAN);
		PlayerObject player1 = new PlayerObject (GameConfig.PlayerPreferences.playerName1,PlayerObject.Type.COMPUTER);
		
		// Both players start from the same mission settings, so MissionID must already be a valid
		// key for InitialUserSettingsOfMission.
		player0.InitSettingsOfMission(GameConfig.InitialUserSettingsOfMission[GameConfig.InGame.MissionID]);
		player1.InitSettingsOfMission(GameConfig.InitialUserSettingsOfMission[GameConfig.InGame.MissionID]);

		// Six cards leave the normal deck per player, 12 in all; hand slots are therefore 0–5,
		// matching GetRandom(0,6) and the F1–F6 debug keys.
		player0.CardDeck.AddCardsOnList(GameConfig.InGame.CardDeckNormal.RemoveCardsOnList(6));
		player1.CardDeck.AddCardsOnList(GameConfig.InGame.CardDeckNormal.RemoveCardsOnList(6));

		// Seats are fixed by insertion order, human 0 and computer 1, and other methods read
		// Players[0] and Players[1] directly.
		GameConfig.InGame.Players.Clear ();
		GameConfig.InGame.Players.Add(player0);
		GameConfig.InGame.Players.Add(player1);

		player0.IndexPlayer = GameConfig.InGame.Players.IndexOf(player0);
		player1.IndexPlayer = GameConfig.InGame.Players.IndexOf(player1);

		// Counters start empty here; OnEventStartNewTurn fills the moving player's with
		// InitialSettings.
		player0.QueueToRip.ValueZero();
		player1.QueueToRip.ValueZero();

		// Falls back to difficulty 1 when no saved value exists under that key.
		GameConfig.PlayerPreferences.LevelOfDifficulty = PlayerPrefs.GetInt(GameConfig.preAppName+"LevelOfDifficulty",1);
		
		// GUIManager - ustawienie poczatkowe 
		GameAction.gui = instanceGUIManager;	
		instanceGUIManager.StartInitialSettings ();
		instanceGUIManager.SetInterfaceEnabled(true);

		// eventy -> delegaty - rejestracja
		instanceCountdownTimer.OnCountdownTimerEvent += OnEventChangeTimer;
		// Handlers are added with += and never removed, so a second InitNewGame in the same scene
		// would make each event run its handler twice.
		instanceGUIManager.GetCardsDeck().OnCardsDeck += HandleOnCardsDeck;
		instanceGUIManager.GetPopUpManager().OnPopUpEvent += HandleOnPopUpEvent;

		// 2022.02.17 obsluga button menu -> on button up !!!
		instanceGUIManager.ButtonMenu.OnButtonUp += HandleInstanceGUIManagerButtonMenuOnButtonUp;
		// wyznaczanie losowego nr gracza i rozpoczecie gry
		OnEventStartNewTurn ();

		// Runs after the first turn is scheduled, so a first-run popup freezes that turn's delayed
		// calls through timeScale 0.
		FirstRunCheck();
	}

	public void HandleInstanceGUIManagerButtonMenuOnButtonUp (DialogButton sender) {
		print("AAAAAAAAAAAAAAAAAAAAA!!!");
		OnButtonMenuPause(true);
	}

	private void OnButtonMenuPause(bool pause) {
		// In GAME_CENTER games the menu never pauses or resumes the timer.
		if (GameConfig.InGame.GameTypeID != GameConfig.Game_Type.GAME_CENTER){ // 2020.03.07
			print("PAAAAAAAAUUUSEE: "+ pause);
			instanceCountdownTimer.PauseTimer(pause);
		}
	}

	/// <summary>
	/// Popups are told apart by exact runtime type, so a subclass of a listed popup matches none of
	/// the branches.
	/// </summary>
	public virtual void HandleOnPopUpEvent(object obj) {
		BasePopUp popUp = (BasePopUp)obj;
		print( "___GameControllerSinglePlayer -> ManagerPopUpTest -> " + popUp + " -> " + popUp.CurrentButton );

		if (obj.GetType() == typeof(PopUpMenu)){
			PopUpMenu p = (PopUpMenu)obj;
			// Cancel on the menu only resumes the timer that the menu button or Escape paused.
			if (p.CurrentButton == p.ButtonCancel) {
				OnButtonMenuPause(false);
			}
		}
		if (obj.GetType() == typeof (PopUpDrover)){
			PopUpDrover p = (PopUpDrover)obj;
			if (p.CurrentButton == p.ButtonCancel) {
				instanceGUIManager.GetPopUpManager().ClosePopUps();
				instanceGUIManager.UpdateView();
			}
			if (p.CurrentButton == p.ButtonPlay) {
				instanceGUIManager.GetPopUpManager().ClosePopUps();
				// The popups close first and the drover runs 0.5 s later.
				Invoke ("OnEventDrover",0.5f); // 2022.02.24
			}		
		}
		if (obj.GetType() == typeof (PopUpGodsCard)){// Karty Bogow - play
			print ("___POPUP GODS CARDS");
			PopUpGodsCard p = (PopUpGodsCard)obj;
			if (p.CurrentButton == p.ButtonCancel) {
				instanceGUIManager.GetPopUpManager().ClosePopUps();
				instanceGUIManager.UpdateView();
			}
			if (p.CurrentButton == p.ButtonPlay) {
				instanceGUIManager.GetPopUpManager().ClosePopUps();
				// Data is unboxed as a card id; god cards played this way never pass through the
				// hand, so no slot is refilled.
				PlayingGodCard((GameConfig.Card_ID)p.Data);
			}
		}
		if (obj.GetType() == typeof (PopUpDuelChange)){
			PopUpDuelChange p = (PopUpDuelChange)obj;
			// Ok only closes the popup; turn order is left unchanged.
			if (p.CurrentButton == p.ButtonOk) {
				instanceGUIManager.GetPopUpManager().ClosePopUps();
				print ("PRZEKAZANIE KOLEJKI NASTEPNEMU GRACZOWI");
			}		
		}	
	}

	public virtual void PlayingGodCard(GameConfig.Card_ID cardId) {
		SoundManager.Play4(Sound.eSoundType.karta_bogow,false); // 2022.03.25 // zagranie karta bogow
		OnEventPlayCard(cardId); 
		// Input stays locked until CheckWhatNext reopens it through UpdateView for a human or a
		// new turn starts.
		instanceGUIManager.SetInteraction(false);
	}

	/// <summary>
	/// Two-stage flow: PlayedCard and RemovedCard start the animation of hand slot index; the
	/// Waiting events, raised later by the hand component, refill the slot and apply the card.
	/// </summary>
	public void HandleOnCardsDeck(ComponentCardsDeck.EventType e, int index) {
		print("EventType: "+e);
		if (e == ComponentCardsDeck.EventType.PlayedCard) {
			AnimCardOfIndex (index,false);
		}
		if (e == ComponentCardsDeck.EventType.RemovedCard){
			AnimCardOfIndex (index,true);
		}

		if (e == ComponentCardsDeck.EventType.WaitingForNewCardAfterPlayed) {
			OnEventPlayCardAfterAnim(index,false);
		}
		if (e == ComponentCardsDeck.EventType.WaitingForNewCardAfterRemove){
			OnEventPlayCardAfterAnim (index,true);
		}
	}

	public void AnimCardOfIndex (int index, bool removed = false) {
		SoundManager.Play (Sound.eSoundType.zagranie_karty,false); // 2022.03.25 
		// Locking input before the animation keeps a second card from being played while the first
		// is still moving.
		instanceGUIManager.SetInteraction(false);
		if (!removed) {
			instanceGUIManager.GetCardsDeck().AnimCardPlayed(index);
			print("CZY TUTAJ SIE ZAWIESZA ? 41");
		} else {
			instanceGUIManager.GetCardsDeck().AnimCardRemoved(index);
			print("CZY TUTAJ SIE ZAWIESZA ? 42");
		}
		print("CZY TUTAJ SIE ZAWIESZA ? 40");
	}	

	/// <summary>
	/// Draws a replacement for slot index, then plays the card that left the slot or, if it was
	/// discarded, only settles the counters.
	/// </summary>
	public virtual void OnEventPlayCardAfterAnim (int index,bool cardRemoved) {
		print ("OnEventPlayCard index-> "+index);
		print (" $$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$");
		print (" $$$$$$$$$$$$$$$$$$$$$$$$$$ Count = "+GameConfig.InGame.CardDeckNormal.ListCards.Count);
		print (" $$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$");
		// Example: with one card left the deck is rebuilt before drawing; with two or more it is
		// drawn from as it is.
		if (GameConfig.InGame.CardDeckNormal.ListCards.Count< 2){ // lotto !! 
			print (" $$$$$$$$$$$ LOTTO $$$$$$$$$$$$$");
			GameConfig.InGame.CardDeckNormal.InitNewDeck();
		}
		// Both hands are subtracted on every draw, not only after a rebuild. The played card is
		// still in its slot at this point, so it is excluded too.
		GameConfig.InGame.CardDeckNormal.RemoveCardsListOfCardsList(GameConfig.InGame.Players[0].CardDeck.ListCards);
		GameConfig.InGame.CardDeckNormal.RemoveCardsListOfCardsList(GameConfig.InGame.Players[1].CardDeck.ListCards);

		Card card = GameConfig.InGame.CardDeckNormal.RemoveCardsOnList(1)[0];
		print ("WYLOSUJ JEDNA KARTE Z TALII GLOWNEJ ----------------------");

		// The returned card is the one that occupied the slot; its id is what gets played or
		// counted as discarded.
		Card removedCard = GameConfig.InGame.Players[GameConfig.InGame.CurrentPlayerIndex].CardDeck.ReplaceCardWithIndex(index,card);

		instanceGUIManager.UpdateViewCardDeck(); // 06.25
		
		if (!cardRemoved) {
			OnEventPlayCard(removedCard.id);
		} else {
			// A discard runs no card action, only the counter update, before the next check.
			UpdateQueueToRip (removedCard.id,true);
			Invoke ("CheckWhatNext",1.0f); // delay !!
		}
	}

	/// <summary>
	/// Applies card id for the current player: drops it from the live deck holding it, updates the
	/// counters, runs the board action, marks it played and checks again after 1.5 s.
	/// </summary>
	public void OnEventPlayCard (GameConfig.Card_ID id) { // wykonaj akcje wg. id karty
		print ("WYKONAJ AKCJE PRZYPISANA DO KARTY: "+id);
		// Each deck is checked on its own, and RemoveCardsOfID takes every copy of the id.
		if (GameConfig.InGame.CardDeckNormal.IsCardID(id)){
			GameConfig.InGame.CardDeckNormal.RemoveCardsOfID(id);
		}

		if (GameConfig.InGame.CardDeckGodGold.IsCardID(id)){
			GameConfig.InGame.CardDeckGodGold.RemoveCardsOfID(id);
			// An emptied god deck is rebuilt at once; the normal deck is only rebuilt by the
			// refill in OnEventPlayCardAfterAnim.
			if (GameConfig.InGame.CardDeckGodGold.ListCards.Count == 0) {
				GameConfig.InGame.CardDeckGodGold.InitNewDeck();
			}
		}
		if (GameConfig.InGame.CardDeckGodMeat.IsCardID(id)){
			GameConfig.InGame.CardDeckGodMeat.RemoveCardsOfID(id);
			if (GameConfig.InGame.CardDeckGodMeat.ListCards.Count == 0) {
				GameConfig.InGame.CardDeckGodMeat.InitNewDeck();
			}
		}
		if (GameConfig.InGame.CardDeckGodRunes.IsCardID(id)){
			GameConfig.InGame.CardDeckGodRunes.RemoveCardsOfID(id);
			if (GameConfig.InGame.CardDeckGodRunes.ListCards.Count == 0) {
				GameConfig.InGame.CardDeckGodRunes.InitNewDeck();
			}
		}

		// QUEUE TO RIP - UPDATE
		PrintQueueToRip("<1> ["+id+"] ");
		// noPay is true only when a NoPay allowance was used.
		bool noPay = UpdateQueueToRip(id);
		print(" NOOOOOO PAAAYYY: "+noPay);
		PrintQueueToRip("<2> ["+id+"] ");

		// 2020.09.04
		// wykonanie akcji na planszy gry - zmiana stanu do wyswietlenia
		GameAction.TheCard(id,GameConfig.InGame.CurrentPlayerIndex,noPay); // Played Cards -> Gods -> NO PAY

		// zagranie dzwieku
		SoundManager.Play (Sound.eSoundType.ciekawy_dzwiek,false);
		instanceGUIManager.GetCardPlayed().SetCardPlayed(id,true);
		PrintQueueToRip("<3> ["+id+"] ");
		// sprawdzenie czy nastepnie czynnosci
		instanceCountdownTimer.PauseTimer(true); // zatrzymaj timer !!!
		// The timer paused just above stays paused through this delay; CheckWhatNext resumes it
		// only when actions are still owed and at least 1 s remains.
		Invoke ("CheckWhatNext",1.5f); // delay !!!
	}

	/// <summary>
	/// Lowers one counter of the current player for the card and reports whether a free allowance
	/// paid for it; a counter is only lowered when above zero, so none drops below zero.
	/// </summary>
	private bool UpdateQueueToRip(GameConfig.Card_ID id, bool removedCard = false)
	{
		bool noPay = false;
		QueueToRip queueToRip = GameConfig.InGame.Players[GameConfig.InGame.CurrentPlayerIndex].QueueToRip;
		// A state of exactly one drover, play, god play and discard is cleared first, so the card
		// then lowers nothing and the method returns false.
		if (queueToRip.iDrover == 1 && queueToRip.iPlayCard == 1 && queueToRip.iPlayCardGods == 1 && queueToRip.iRemoveCard == 1) {
			queueToRip.ValueZero ();
		}

		// A discard always returns false. With no discard owed it uses up a play allowance
		// instead, checked as paid play, free play, paid god, free god. Example: play 1, remove 0
		// leaves play 0.
		if (removedCard) {
			if (queueToRip.iRemoveCard == 0) {
				if (queueToRip.iPlayCard > 0) {
					queueToRip.iPlayCard --;
					return noPay;
				}
				if (queueToRip.iPlayCardNoPay > 0) {
					queueToRip.iPlayCardNoPay --;
					return noPay;
				}
				if (queueToRip.iPlayCardGods > 0) {
					queueToRip.iPlayCardGods --;
					return noPay;
				}
				if (queueToRip.iPlayCardGodsNoPay > 0) {
					queueToRip.iPlayCardGodsNoPay --;
					return noPay;
				}
			}
			if (queueToRip.iRemoveCard > 0) queueToRip.iRemoveCard --;
			return noPay;
		}

		// Free allowances are spent first. Example: gods 1 and godsNoPay 1: the first god card
		// lowers godsNoPay and returns true, the second lowers gods and returns false.
		if (GameConfig.Cards[id].IsGodCard) {
			if (queueToRip.iPlayCardGodsNoPay > 0) noPay = true; // 2022.02.22 naprawa!!!
			if (noPay) {
				if (queueToRip.iPlayCardGodsNoPay > 0) queueToRip.iPlayCardGodsNoPay --;
			} else {
				if (queueToRip.iPlayCardGods > 0) queueToRip.iPlayCardGods --;
			}
		} else {
			if (queueToRip.iPlayCardNoPay > 0) noPay = true; // 2022.02.22 - naprawa!!!
			if (noPay) {
				if (queueToRip.iPlayCardNoPay > 0) queueToRip.iPlayCardNoPay --;
			} else {
				if (queueToRip.iPlayCard > 0) queueToRip.iPlayCard --;
			}
		}
		return noPay;
	}

	public void UpdateActionInfo () {
		// Sends five counters to the current player's panel; the drover count is not shown.
		QueueToRip queueToRip = GameConfig.InGame.Players[GameConfig.InGame.CurrentPlayerIndex].QueueToRip;
		instanceGUIManager.GetPlayer(GameConfig.InGame.CurrentPlayerIndex).InfoAction.SetValues(
			queueToRip.iPlayCard,queueToRip.iPlayCardNoPay,
			queueToRip.iPlayCardGods,queueToRip.iPlayCardGodsNoPay,queueToRip.iRemoveCard
		);
	}

	/// <summary>
	/// Every delayed step returns here. A win or an Amber loss stops the chain with nothing
	/// scheduled, owed actions keep the turn going, and all-zero counters pass the turn.
	/// </summary>
	public virtual void CheckWhatNext () {
		// VICTORY CONDITION
		if (CheckVictoryCondition()) {
			return;
		}
		if (CheckAmberAmount()) {
			return; // 2022.01.31
		}
		print ("-> CO DALEJ ?");
		UpdateActionInfo();
		QueueToRip queueToRip = GameConfig.InGame.Players[GameConfig.InGame.CurrentPlayerIndex].QueueToRip;

		if (queueToRip.iDrover != 0 || queueToRip.iPlayCard != 0 || queueToRip.iPlayCardNoPay != 0 
		    || queueToRip.iPlayCardGods != 0 || queueToRip.iPlayCardGodsNoPay != 0 || 
		    queueToRip.iRemoveCard != 0) {
			print ("-> JEST CZASSSSSSSS : "+instanceCountdownTimer.CurrentTime);
			// With less than one second left, for example 0 after the turn time ran out, owed
			// actions are played automatically and the timer stays paused.
			if (instanceCountdownTimer.CurrentTime >= 1) {
				instanceCountdownTimer.PauseTimer(false);
				print ("-> JEST CZASSSSSSSS !!!!");
				if (GameConfig.InGame.Players[GameConfig.InGame.CurrentPlayerIndex].PlayerType == PlayerObject.Type.COMPUTER) {
					// For a human nothing is scheduled; the next step waits for a hand or popup
					// event.
					Invoke ("RunAI",4.0f);
					print ("-> KOMPUTER LOSUJE JEDENO Z DOSTEPNYCH ZAGRAN");
				} else {
					print ("-> AKTYWACJA INTERAKCJI"); // 2020.07.12
					instanceGUIManager.UpdateView();
				}
			} else {
				print("CZY TUTAJ SIE ZAWIESZA ?");
				Invoke ("AutoplayQueueToRipInvoke",2.0f);
			}
		}else {
			instanceGUIManager.SetInteraction(false);
			// Locking input before the 1 s delay stops the ending player from acting during the
			// handover.
			Invoke ("OnEventStartNewTurn",1.0f); // delay // 2022.02.26
		}	
	}

	/// <summary>
	/// Invoke can only call parameterless methods by name, so this wrapper reads the counters when
	/// the delay expires, not when it was scheduled.
	/// </summary>
	public virtual void AutoplayQueueToRipInvoke () {
		QueueToRip queueToRip = GameConfig.InGame.Players[GameConfig.InGame.CurrentPlayerIndex].QueueToRip;
		AutoplayQueueToRip(queueToRip);
	}

	/// <summary>
	/// Only one owed action is handled per call, in this order: free play, paid play, free god
	/// card, paid god card, discard; a drover left alone is dropped. The chain continues through
	/// the card events back into CheckWhatNext.
	/// </summary>
	public virtual void AutoplayQueueToRip(QueueToRip qtr) {
		print("CZY TUTAJ SIE ZAWIESZA ? 2");
		print("CZY TUTAJ SIE ZAWIESZA ? T "+instanceCountdownTimer.CurrentTime);
		// A free play still plays a random slot when no card is affordable; it is never turned
		// into a discard.
		if (qtr.iPlayCardNoPay> 0){ // 1) zagraj karte
			// 2022.01.31
			int cardIndex = GameTools.GetCardIndexForEnoughResources(false); // zwroci -1 jak nie ma kart
			if (cardIndex != -1){
				AnimCardOfIndex(cardIndex);
			} else {
				AnimCardOfIndex(GetRandom(0,6)); // 2022.02.18 dla ostatnich kart i braku potrzebych zasobow
			}
			print("CZY TUTAJ SIE ZAWIESZA ? 31");
			return;
		}

		if (qtr.iPlayCard > 0) { // 1) zagraj karte
			// 2022.01.31
			int cardIndex = GameTools.GetCardIndexForEnoughResources(true); // zwroci -1 jak nie ma kart
			if (cardIndex != -1) {
				AnimCardOfIndex(cardIndex);
			} else {
				// With no affordable card the random slot is discarded, and UpdateQueueToRip's
				// discard rule then uses up the paid-play allowance.
				AnimCardOfIndex(GetRandom(0,6),true); // 2022.02.18 dla ostatnich kart i braku potrzebych zasobow
				// jak nei ma zasobow to karta od razu wypada.
				// jak nie ma kart to karta od razu wypada
			}
			print("CZY TUTAJ SIE ZAWIESZA ? 32");
			return;
		}
		if (qtr.iPlayCardGodsNoPay > 0) { // 3) zagraj karte boga
			List<GameConfig.CardsDeck_Type> list = new List<GameConfig.CardsDeck_Type>() {
				GameConfig.CardsDeck_Type.GOD_MEAT,
				GameConfig.CardsDeck_Type.GOD_GOLD,
				GameConfig.CardsDeck_Type.GOD_RUNES // 2022.02.24
			};
			
			// The deck type is chosen at random from the three, and the card is taken from its
			// full card list.
			OnEventPlayCard(GetRandomCardOfType(list[GetRandom(0,list.Count)]));
			print("CZY TUTAJ SIE ZAWIESZA ? 33");
			return;
		}
		if (qtr.iPlayCardGods > 0) { // 3) zagraj karte boga // 2022.11.20 poprawka 
			// 1) sprawdzamy dostepnosc bogow.
			// 2022.02.24 dodanie nowego koloru Runes
			List<GameConfig.CardsDeck_Type> list = new List<GameConfig.CardsDeck_Type>() {
				GameConfig.CardsDeck_Type.GOD_MEAT,
				GameConfig.CardsDeck_Type.GOD_GOLD,
				GameConfig.CardsDeck_Type.GOD_RUNES		
			};
			GameConfig.CardsDeck_Type type = GameConfig.CardsDeck_Type.EMPTY;
			
			// The loop keeps the last available type in list order, so RUNES wins over GOLD, and
			// GOLD over MEAT; this branch does not choose at random.
			foreach (var cardsDeck_Type in list){
				if (GameTools.GetCardsGodsAvailable(cardsDeck_Type)){
					type = cardsDeck_Type;
				}
			}
			
			if (type != GameConfig.CardsDeck_Type.EMPTY) {
				OnEventPlayCard(GetRandomCardOfType(type));
			} else {
				// With no god deck available the allowance is dropped and the check runs again at
				// once, without a delay.
				if (qtr.iPlayCardGods > 0)qtr.iPlayCardGods--;
				CheckWhatNext();
			}
			print("CZY TUTAJ SIE ZAWIESZA ? 34");
			return;
		}
		if (qtr.iRemoveCard > 0) {
			print("// USUN LOSOWA KARTE");
			AnimCardOfIndex(GetRandom(0,6),true);
			print("CZY TUTAJ SIE ZAWIESZA ? 35");
			return;
		}
		if (qtr.iDrover > 0) {
			// Only the counter is cleared; OnEventDrover is not run.
			qtr.iDrover = 0;
			CheckWhatNext();
			return;
		}
		// Reached only when no counter is above zero; nothing further is scheduled from here.
		print("CZY TUTAJ SIE ZAWIESZA ? 30");
	}

	private void PrintQueueToRip (string txt = "") {
		QueueToRip queueToRip = GameConfig.InGame.Players[GameConfig.InGame.CurrentPlayerIndex].QueueToRip;
		// The counters are joined as text with no separator, e.g. drover 0, play 1, free 0, gods
		// 1, free gods 0, remove 0 prints 010100; counts of 10 or more run together.
		print ("___QueueToRip "+txt+"  "
			+queueToRip.iDrover+queueToRip.iPlayCard+queueToRip.iPlayCardNoPay
			+queueToRip.iPlayCardGods+queueToRip.iPlayCardGodsNoPay
			+queueToRip.iRemoveCard+" Turn: "+GameConfig.InGame.NumberTurn);
		print("___Prefs  LevelOfDifficulty:"+GameConfig.PlayerPreferences.LevelOfDifficulty
			+" PopupGodsCards:"+GameConfig.PlayerPreferences.PopupGodsCards
			+" PopupDrover:"+GameConfig.PlayerPreferences.PopupDrover
			+" RotateDevice:"+GameConfig.PlayerPreferences.RotateDevice
			+" aiIdiot:"+AIGameController.aiIdiot+" aiFraud:"+AIGameController.aiFraud);

	}

	public void AddGeneration () {
		// Acts on CurrentPlayerIndex, so it belongs after NextPlayer in OnEventStartNewTurn; each
		// indicator gets both the new stock and the per-turn rate.
		int seatNr = GameConfig.InGame.CurrentPlayerIndex;
		GameConfig.InGame.Players[seatNr].Gold += GameConfig.InGame.Players[seatNr].GoldGeneration;			
		GameConfig.InGame.Players[seatNr].Meat += GameConfig.InGame.Players[seatNr].MeatGeneration;			
		GameConfig.InGame.Players[seatNr].Runes += GameConfig.InGame.Players[seatNr].RunesGeneration;
		instanceGUIManager.GetPlayer(seatNr).SetValue(ComponentIndicator.Type.GOLD, (int)GameConfig.InGame.Players[seatNr].Gold,(int)GameConfig.InGame.Players[seatNr].GoldGeneration); // 2022.02.15
		instanceGUIManager.GetPlayer(seatNr).SetValue(ComponentIndicator.Type.MEAT, (int)GameConfig.InGame.Players[seatNr].Meat, (int)GameConfig.InGame.Players[seatNr].MeatGeneration); // 2022.02.15
		instanceGUIManager.GetPlayer(seatNr).SetValue(ComponentIndicator.Type.RUNES, (int)GameConfig.InGame.Players[seatNr].Runes, (int)GameConfig.InGame.Players[seatNr].RunesGeneration); // 2022.02.15
	}
	
	/// <summary>
	/// Order matters: seat chosen, counters initialised, income added, view refreshed, timer
	/// restarted, then a win check. The win check's result is not used here.
	/// </summary>
	public virtual void OnEventStartNewTurn () {
		// seatNr picks whose counters are initialised, while AddGeneration and the branch below
		// read CurrentPlayerIndex; both must name the same seat.
		int seatNr = GameConfig.InGame.NextPlayer();
		print("___OnEventStartNewTurn: "+seatNr +" Turn: "+GameConfig.InGame.NumberTurn); // 2022.02.15

		// queue to rip - zerowanie i dodanie podstawowych wartosci
		GameConfig.InGame.Players[seatNr].QueueToRip.InitialSettings();
		// dodanie zasobów geneartors
		AddGeneration();
		// update view
		instanceGUIManager.UpdateView ();
		// start timera
		instanceCountdownTimer.StartTimer(GameConfig.TimeOfTurn);
		// check - victory condition // 2020.09.14
		CheckVictoryCondition();

		// 2022.02.25...
		if (GameConfig.InGame.Players[GameConfig.InGame.CurrentPlayerIndex].PlayerType == PlayerObject.Type.COMPUTER) {
			// 2022.02.15 - jak pokonputer to zaczyna grac od razu
			Invoke ("CheckWhatNext",1.0f); // delay // 2022.02.26
		} else {
			// A human turn only refreshes the panel and waits for input; a computer turn enters
			// the CheckWhatNext loop after 1 s.
			UpdateActionInfo();
		}
	}

	public void OnEventChangeTimer (int t) {
		// Timer codes: non-negative values are seconds to display, 0 also locks input, -2 ends the
		// turn, and other negatives are ignored.
		if (t >= 0) instanceGUIManager.SetTimer (t);
		if (t == 0){
			instanceGUIManager.SetInteraction(false);
		}
		if (t == -2) {
			OnEndTimeOfTurn ();
		}
	}

	public virtual void OnEndTimeOfTurn () {
		// zachowanie co ma zrobic gra gdy skonczy czas
		print ("->> OnEndTimeOfTurn");

		instanceGUIManager.SetInteraction(false);

		// Ends the turn by way of CheckWhatNext: owed actions are then autoplayed if time is under
		// one second, or the next turn starts.
		CheckWhatNext();
	}

	public virtual void OnEventDrover(){
		// Zeroing before the move forfeits any plays and discards still owed once the drover is
		// used.
		GameConfig.InGame.Players[GameConfig.InGame.CurrentPlayerIndex].QueueToRip.ValueZero();

		GameAction.TheFieldNext (instanceGUIManager);

		CheckWhatNext();
	}
	
	/// <summary>
	/// Only the current player is tested, and only on the mission's last field. The vc order is
	/// runes, meat, gold, amber, caravan, each a minimum. Example: vc {5,3,0,1,0} with 6 runes, 3
	/// meat, 0 gold, 2 amber and 0 caravan wins.
	/// </summary>
	public virtual bool CheckVictoryCondition () {
		// czy ktos wygral 
		bool isWinner = false;
		PlayerObject currentPlayer = GameConfig.InGame.Players[GameConfig.InGame.CurrentPlayerIndex];
		if (currentPlayer.FieldIndex == GameConfig.FieldsOfMission[GameConfig.InGame.MissionID].Count()-1) {
			// czy spelnia warunki zwyciestwa
			int[] vc = GameConfig.MissionVictoryCondition[GameConfig.InGame.MissionID];

			if(vc[0] <= currentPlayer.Runes && 
				vc[1] <= currentPlayer.Meat &&
				vc[2] <= currentPlayer.Gold &&
				vc[3] <= currentPlayer.Amber &&
				vc[4] <= currentPlayer.Caravan
				){
				isWinner = true;
			}
		}
		if (isWinner) {
			instanceCountdownTimer.PauseTimer(true);
			bool showButton = false; 

			// The win popup needs a campaign game or seat 0, and the current player must not be
			// the computer; otherwise the loss popup is shown.
			if (GameConfig.InGame.GameTypeID == GameConfig.Game_Type.CAMPAIGN) { showButton = true; }
			if (GameConfig.InGame.CurrentPlayerIndex == 0) { showButton = true; }

				if (showButton && GameConfig.InGame.Players[GameConfig.InGame.CurrentPlayerIndex].PlayerType != PlayerObject.Type.COMPUTER) {
				instanceGUIManager.GetPopUpManager().GetPopUpGameOver.Show(true, "Congratulations, "+GameConfig.InGame.Players[GameConfig.InGame.CurrentPlayerIndex].PlayerName
					+" \n reached the finish.");
			} else {
				instanceGUIManager.GetPopUpManager().GetPopUpGameOver.Show(false, "You lost, "+GameConfig.InGame.Players[GameConfig.InGame.CurrentPlayerIndex].PlayerName
					+" \n reached the finish.");
			}
			// In duels a win message is shown after whichever popup came first.
			if (GameConfig.InGame.GameTypeID == GameConfig.Game_Type.DUEL) {
					instanceGUIManager.GetPopUpManager().GetPopUpGameOver.Show(true, "Congratulations, "+GameConfig.InGame.Players[GameConfig.InGame.CurrentPlayerIndex].PlayerName
						+" \n reached the finish.");
			}

			// 2022.10.09
			// KOD ODPOWIEDZIALNY ZA ZAPIS KOLEJNEJ MISJI GDY WYGRYWA 1 CZLOWIEK - CAMPAIGN
			if (isWinner && currentPlayer.PlayerType == PlayerObject.Type.HUMAN && GameConfig.InGame.GameTypeID == GameConfig.Game_Type.CAMPAIGN) {
				// The hook is empty here, so saving mission progress happens only in a subclass
				// that overrides it.
				SaveThisAvailableMission(); // 2022.10.09
			}
		}
		return isWinner;
	}

	/// <summary>
	/// Both players are checked whatever the turn, and only an Amber of exactly 0 counts. Seat 0 at
	/// zero is a loss and seat 1 at zero a win, except that duels word it by the current seat; if
	/// both are zero, both popups are shown, seat 1's last.
	/// </summary>
	public virtual bool CheckAmberAmount () {
		PlayerObject p1 = GameConfig.InGame.Players[0];
		PlayerObject p2 = GameConfig.InGame.Players[1];
		bool isEmpty = false;
		bool p1e = false;
		bool p2e = false;
		if (p1.Amber == 0) {
			p1e = true;
		}
		if (p2.Amber == 0) {
			p2e = true;
		}

		if (p1e) {
			instanceCountdownTimer.PauseTimer(true); // dodane 2022.02.23
			if (GameConfig.InGame.GameTypeID == GameConfig.Game_Type.DUEL) {
				if (GameConfig.InGame.CurrentPlayerIndex == 0) {
					instanceGUIManager.GetPopUpManager().GetPopUpGameOver.Show(false, "You lost all your Amber, \n"+p2.PlayerName+" Won!");
				} else {
					instanceGUIManager.GetPopUpManager().GetPopUpGameOver.Show(true, "Congratulations, "+p1.PlayerName+" \n has no more Amber!");
				}
			} else {
				instanceGUIManager.GetPopUpManager().GetPopUpGameOver.Show(false, "You lost all your Amber, \n"+p2.PlayerName+" Won!");
			}
			isEmpty = true;
		}

		if (p2e) {
			instanceCountdownTimer.PauseTimer(true); // dodane 2022.02.23
			if (GameConfig.InGame.GameTypeID == GameConfig.Game_Type.DUEL) {
				if (GameConfig.InGame.CurrentPlayerIndex == 1) {
					instanceGUIManager.GetPopUpManager().GetPopUpGameOver.Show(false, "You lost all your Amber, \n"+p1.PlayerName+" Won!");
				} else {
					instanceGUIManager.GetPopUpManager().GetPopUpGameOver.Show(true, "Congratulations, "+p2.PlayerName+" \n has no more Amber!");
				}
			} else {
				instanceGUIManager.GetPopUpManager().GetPopUpGameOver.Show(true, "Congratulations, \n"+p2.PlayerName+" has no more Amber!");
			}
			isEmpty = true;
		}
		if (GameConfig.InGame.GameTypeID == GameConfig.Game_Type.CAMPAIGN) {
			// In a campaign, seat 1 reaching zero triggers the save even when seat 0 is also at
			// zero.
			if (p2e) {
				// KOD ODPOWIEDZIALNY ZA ZAPIS KOLEJNEJ MISJI GDY WYGRYWA CZLOWIEK // 2022.10.09
				SaveThisAvailableMission();			
			}
		}
		return isEmpty;
	}

	public virtual void SaveThisAvailableMission () {
	}

	protected void RunAI () {
		// Called by name from Invoke("RunAI") and the R debug key; the AI gets this controller to
		// act through.
		AIGameController.RunAI(this);
	}

	/// <summary>
	/// A new System.Random is made for every call; maxValue is exclusive, so GetRandom(0,6) yields
	/// 0–5, one of the six hand slots.
	/// </summary>
	public int GetRandom(int minValue = 0, int maxValue = 6) { // max exclude (edited 2022.10.09)
		System.Random rnd = new System.Random();
		return rnd.Next(minValue,maxValue);
 	}

	public GameConfig.Card_ID GetRandomCardOfType(GameConfig.CardsDeck_Type type) {
		// The pick comes from AllCardsDeck's full list for the type, not the live deck, so a card
		// already removed from play can still be chosen.
		int randomID = GetRandom(0,GameConfig.AllCardsDeck[type].Count);
		GameConfig.Card_ID cardId = GameConfig.AllCardsDeck[type][randomID].id;
		return cardId;
	}

	void Update () {
		// Debug keys are read first, then Escape, every frame.
		ReadKey();
		ReadKeyEscapeToMenu();
	}

	//escape to menu
	private void ReadKeyEscapeToMenu () {
		// GetKey is true on each frame the key is held, so the menu Show and the timer pause
		// repeat until release, unlike the GetKeyUp debug keys.
		if(Input.GetKey(KeyCode.Escape)) {
			if (GameConfig.InGame.GameTypeID != GameConfig.Game_Type.GAME_CENTER) {
				if (GameConfig.InGame.Players[GameConfig.InGame.CurrentPlayerIndex].PlayerType == PlayerObject.Type.HUMAN) {
					instanceGUIManager.GetPopUpManager().GetPopUpMenu.Show();
					instanceCountdownTimer.PauseTimer(true); // 2022.02.17
				}
			}
		}
	}

	public virtual void ReadKey () {
		// All shortcuts below work only in debug builds and bypass the counter and timer checks.
		if (!GameConfig.PlayerPreferences.IsDebugVersion) return;
		
		if(Input.GetKeyUp(KeyCode.N)) {
			// Forces a turn change whatever counters remain.
			OnEventStartNewTurn();
		}

		if(Input.GetKeyUp(KeyCode.T)) {
			instanceCountdownTimer.StartTimer(3);
			print("t");
		}
		
		if(Input.GetKeyUp(KeyCode.I)) {
			PrintQueueToRip("<INFO>");
		}
		
		if(Input.GetKeyUp(KeyCode.R)) {
			RunAI();
		}
		
		if(Input.GetKeyUp(KeyCode.K)) {
			bool isWinner = CheckVictoryCondition();
			print(isWinner);
		}
		if(Input.GetKeyUp(KeyCode.S)) {
			instanceGUIManager.SetNewCardDeck(CardsDeck.ListReversedCardsDeck);
		}

		if(Input.GetKeyUp(KeyCode.A)) {
			instanceGUIManager.SetInteraction(false);
		}
		if(Input.GetKeyUp(KeyCode.B)) {
			instanceGUIManager.SetInteraction(true);
		}
		if(Input.GetKeyUp(KeyCode.U)) {
			instanceGUIManager.UpdateView();
		}
		if(Input.GetKeyUp(KeyCode.F1)) {
			// F1–F6 play hand slots 0–5 through the normal animation path.
			AnimCardOfIndex(0,false);
		}
		if(Input.GetKeyUp(KeyCode.F2)) {
			AnimCardOfIndex(1,false);
		}
		if(Input.GetKeyUp(KeyCode.F3)) {
			AnimCardOfIndex(2,false);
		}
		if(Input.GetKeyUp(KeyCode.F4)) {
			AnimCardOfIndex(3,false);
		}
		if(Input.GetKeyUp(KeyCode.F5)) {
			AnimCardOfIndex(4,false);
		}
		if(Input.GetKeyUp(KeyCode.F6)) {
			AnimCardOfIndex(5,false);
		}

		// rem row
		if(Input.GetKeyUp(KeyCode.Alpha1)) {
			// Keys 1–6 discard slots 0–5 the same way.
			AnimCardOfIndex(0,true);
		}
		if(Input.GetKeyUp(KeyCode.Alpha2)) {
			AnimCardOfIndex(1,true);
		}
		if(Input.GetKeyUp(KeyCode.Alpha3)) {
			AnimCardOfIndex(2,true);
		}
		if(Input.GetKeyUp(KeyCode.Alpha4)) {
			AnimCardOfIndex(3,true);
		}
		if(Input.GetKeyUp(KeyCode.Alpha5)) {
			AnimCardOfIndex(4,true);
		}
		if(Input.GetKeyUp(KeyCode.Alpha6)) {
			AnimCardOfIndex(5,true);
		}

		if(Input.GetKeyUp(KeyCode.Keypad1)) {
			// Keypad 1–6 skip the animation and refill and play the slot directly.
			OnEventPlayCardAfterAnim(0,false);
		}
		if(Input.GetKeyUp(KeyCode.Keypad2)) {
			OnEventPlayCardAfterAnim(1,false);
		}
		if(Input.GetKeyUp(KeyCode.Keypad3)) {
			OnEventPlayCardAfterAnim(2,false);
		}
		if(Input.GetKeyUp(KeyCode.Keypad4)) {
			OnEventPlayCardAfterAnim(3,false);
		}
		if(Input.GetKeyUp(KeyCode.Keypad5)) {
			OnEventPlayCardAfterAnim(4,false);
		}
		if(Input.GetKeyUp(KeyCode.Keypad6)) {
			OnEventPlayCardAfterAnim(5,false);
		}

		// test card gods
		if(Input.GetKeyUp(KeyCode.F10)) {
			// F10–F12 apply fixed card ids directly, without taking them from a hand.
			OnEventPlayCard(GameConfig.Card_ID.gr03);
		}
		if(Input.GetKeyUp(KeyCode.F11)) {
			OnEventPlayCard(GameConfig.Card_ID.g27);
		}
		if(Input.GetKeyUp(KeyCode.F12)) {
			OnEventPlayCard(GameConfig.Card_ID.m21);
		}
		if(Input.GetKeyUp(KeyCode.F9)) {
			// Zero Amber ends the game at the next CheckWhatNext through CheckAmberAmount.
			GameConfig.InGame.Players[GameConfig.InGame.CurrentPlayerIndex].Amber = 0;
		}

		if(Input.GetKeyUp(KeyCode.O)) { // trace
			TraceAllCardsDeck();
		}

		if(Input.GetKeyUp(KeyCode.Delete)){
			// A 5 s turn at 25× speed; TimeOfTurn takes effect at the next StartTimer.
			GameConfig.TimeOfTurn = 5;
			Time.timeScale = 25.0f;
		}

		if(Input.GetKeyUp(KeyCode.End)){
			GameConfig.TimeOfTurn = 60;
			Time.timeScale = 1.0f; // x jak zwykle
		}
		
		if(Input.GetKeyUp(KeyCode.PageDown)){
			GameConfig.TimeOfTurn = 60;
			Time.timeScale = 0.5f; // x slowmo
		}
		
	}

	public void TraceAllCardsDeck() {
		// Prints the card ids of the normal deck and both hands.
		print ("lcn: "+CardsDeck.DebugTraceAllCardsDeckID(GameConfig.InGame.CardDeckNormal.ListCards));
		print ("lc0: "+CardsDeck.DebugTraceAllCardsDeckID(GameConfig.InGame.Players[0].CardDeck.ListCards));
		print ("lc1: "+CardsDeck.DebugTraceAllCardsDeckID(GameConfig.InGame.Players[1].CardDeck.ListCards));
	}
}
