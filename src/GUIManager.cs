/*
 * Drives the in-game HUD for a two-seat match. Awake caches the card deck, gods-card deck,
 * played-card and popup components; Start wires button and deck events; the other methods read
 * shared state from GameConfig.InGame to set indicators, decks and what can be clicked.
 * StartInitialSettings seeds both seats from the mission's settings row. UpdateView refreshes the
 * screen for the seat to move: it shows that seat's controls per view type, then card locks,
 * drover availability and which face of the deck is shown. Button presses and deck picks open
 * popups, and popup results return through OnPopUpEvent to change scenes, preferences or close
 * popups.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

public class GUIManager : MonoBehaviour
{
	/// <summary>
	/// Shown while the interface is disabled and hidden while it is enabled, because
	/// SetInterfaceEnabled inverts its flag.
	/// </summary>
	public GameObject Background;
	public TextMesh LabelTimer;
	public DialogButton ButtonMenu;
	public DialogButton ButtonInfoLeft, ButtonInfoRight;

	public	ComponentFieldsMap			instanceComponentFieldsMap;
	/// <summary>
	/// Indexed by seat number through GetPlayer; the code uses entries 0 and 1.
	/// </summary>
	public	ComponentIndicator[]		instanceIndicator;
	private ComponentCardsDeck			instanceComponentCardsDeck;
	private ComponentGodsCardDeck		instanceComponentGodsCardDeck;
	private ComponentCardPlayed			instanceComponentCardPlayed;
	
	private ManagerPopUpInGame			instanceManagerPopUpInGame;
	
//-----------------------------------------------------------------------------------------------------------
	protected void Awake()
	{
		// Each reference is looked up once and returned by the Get methods, so Start and every
		// later call depend on Awake having run first.
		instanceComponentCardsDeck = (ComponentCardsDeck)FindObjectOfType(typeof(ComponentCardsDeck));
		instanceComponentGodsCardDeck = (ComponentGodsCardDeck)FindObjectOfType(typeof(ComponentGodsCardDeck));
		instanceManagerPopUpInGame = (ManagerPopUpInGame)FindObjectOfType(typeof(ManagerPopUpInGame));
		instanceComponentCardPlayed = (ComponentCardPlayed)FindObjectOfType(typeof(ComponentCardPlayed));
	}

	private void OnEnable()
	{
		print("ENABLED GUI MANAGER");

		// A missing key defaults to 1, so music is on at first launch; Convert.ToBoolean treats
		// any nonzero value as true.
		SoundManager.MusicActive = Convert.ToBoolean(PlayerPrefs.GetInt(GameConfig.preAppName+"Music", 1));
		
		// Both branches request the same track and differ only in the flag passed.
		if(SoundManager.MusicActive == true)
		{
			SoundManager.PlayMusicTrackOnEnabled(EMusicTrack.eTrackType.podklad_gra, true);
		}
		else
		{
			SoundManager.PlayMusicTrackOnEnabled(EMusicTrack.eTrackType.podklad_gra, false);
		}
	}

	private void Start ()
	{
		print("___GUIManager");

		// Both info buttons share one handler, and neither drover handler checks which seat's
		// button was pressed.
		ButtonMenu.OnButtonUp 		+= OnButtonMenu;
		ButtonInfoLeft.OnButtonUp 	+= OnButtonInfo;
		ButtonInfoRight.OnButtonUp 	+= OnButtonInfo;
		
		
		GetPlayer(0).ButtonDrover.OnButtonUp 		+= OnButtonNext;
		GetPlayer(1).ButtonDrover.OnButtonUp 		+= OnButtonNext;

		GetGodsCardDeck().OnCardsDeck		+= OnGodsCardsDeckEvents;
		GetPopUpManager().OnPopUpEvent		+= OnPopUpEvent;
		GetCardsDeck().OnCardsDeck			+= OnCardsDeckEvents;

	}
	
	public void StartInitialSettings()
	{
		// Setup starts with the interface disabled, which leaves Background visible until
		// SetInteraction enables it.
		SetInterfaceEnabled(false);
		print("___StartInitialSettings");
		
		SetTimer(0);
		
		SetMap(GameConfig.InGame.MissionID);

		// Nicks are set only when exactly two player entries exist.
		if(GameConfig.InGame.Players.Count == 2)
		{
			GetPlayer(0).SetNick(GameConfig.InGame.Players[0].PlayerName);
			GetPlayer(1).SetNick(GameConfig.InGame.Players[1].PlayerName);
		}

		GetPlayer(0).SetPawnPos(0);
		GetPlayer(1).SetPawnPos(0);

		// d holds eight values read in order: amber, caravan, three per-turn incomes (runes, gold,
		// meat), then three stocks. Amber and caravan pass the same value as both arguments; the
		// other six pass 0 as the third.
		uint[] d 	= GameConfig.InitialUserSettingsOfMission[GameConfig.InGame.MissionID];
		
		GetPlayer(0).SetValue(ComponentIndicator.Type.AMBER, 		(int)d[0], (int)d[0]);
		GetPlayer(0).SetValue(ComponentIndicator.Type.CARAVAN, 		(int)d[1], (int)d[1]);
		
		GetPlayer(0).SetValue(ComponentIndicator.Type.RUNES_TURN, 	(int)d[2], 0);
		GetPlayer(0).SetValue(ComponentIndicator.Type.GOLD_TURN, 	(int)d[3], 0);
		GetPlayer(0).SetValue(ComponentIndicator.Type.MEAT_TURN, 	(int)d[4], 0);
		
		GetPlayer(0).SetValue(ComponentIndicator.Type.RUNES, 		(int)d[5], 0);
		GetPlayer(0).SetValue(ComponentIndicator.Type.GOLD, 		(int)d[6], 0);
		GetPlayer(0).SetValue(ComponentIndicator.Type.MEAT, 		(int)d[7], 0);
		
		// Player 1 takes amber from its own PlayerObject rather than d[0]; every other value
		// matches player 0.
		GetPlayer(1).SetValue(ComponentIndicator.Type.AMBER, 		(int)GameConfig.InGame.Players[1].Amber, (int)GameConfig.InGame.Players[1].Amber);
		GetPlayer(1).SetValue(ComponentIndicator.Type.CARAVAN, 		(int)d[1], (int)d[1]);
		
		GetPlayer(1).SetValue(ComponentIndicator.Type.RUNES_TURN, 	(int)d[2], 0);
		GetPlayer(1).SetValue(ComponentIndicator.Type.GOLD_TURN, 	(int)d[3], 0);
		GetPlayer(1).SetValue(ComponentIndicator.Type.MEAT_TURN, 	(int)d[4], 0);
		
		GetPlayer(1).SetValue(ComponentIndicator.Type.RUNES, 		(int)d[5], 0);
		GetPlayer(1).SetValue(ComponentIndicator.Type.GOLD, 		(int)d[6], 0);
		GetPlayer(1).SetValue(ComponentIndicator.Type.MEAT, 		(int)d[7], 0);
	}

	public void UpdateView()
	{
		instanceManagerPopUpInGame.ClosePopUps();
		
		print("___GUIManager -> UpdateView: " + GameConfig.InGame.View + " CurrentPlayerIndex: " + GameConfig.InGame.CurrentPlayerIndex);
		
		int 	currentPlayerIndex 	= GameConfig.InGame.CurrentPlayerIndex;
		// With two seats the other index is 1 when the current one is 0, else 0. Example: current
		// 1 leaves next at 0.
		int 	nextPlayerIndex		= 0;
		
		if(currentPlayerIndex == nextPlayerIndex)
		{
			nextPlayerIndex = 1;
		}
		
		GetPlayer(currentPlayerIndex).SetEnabled(true);
		GetPlayer(currentPlayerIndex).SetDroverVisible(true);
		GetPlayer(nextPlayerIndex).SetEnabled(false);
		GetPlayer(nextPlayerIndex).SetDroverVisible(false);
		
		// Both seat markers are cleared so that only the view branches below set one.
		GetPlayer(0).SetMySeat(false);
		GetPlayer(1).SetMySeat(false);
		
		
		bool 	drover_enabled 	= false;

		// Against an AI or network opponent the drover shows only when the local seat is the one
		// to move, and the local seat is always marked.
		if((GameConfig.InGame.View == GameConfig.ViewType.PLAYER_AI) || (GameConfig.InGame.View == GameConfig.ViewType.PLAYER_NET))
		{
			drover_enabled 		= false;
			if(GameConfig.InGame.CurrentPlayerIndex == GameConfig.InGame.MySeatNumber)
			{
				drover_enabled 	= true;
			}

			GetPlayer(GameConfig.InGame.MySeatNumber).SetMySeat(true);
			GetPlayer(GameConfig.InGame.CurrentPlayerIndex).SetDroverVisible(drover_enabled);
		}

		// AI_AI and STOP hide both drovers and turn interaction off; PLAYER_PLAYER turns it on and
		// marks whoever is moving as the local seat.
		if(GameConfig.InGame.View == GameConfig.ViewType.AI_AI)
		{
			drover_enabled 		= false;
			
			GetPlayer(0).SetDroverVisible(false);
			GetPlayer(1).SetDroverVisible(false);
		}
		
		if(GameConfig.InGame.View == GameConfig.ViewType.PLAYER_PLAYER)
		{
			drover_enabled 		= true;
			GetPlayer(GameConfig.InGame.CurrentPlayerIndex).SetMySeat(true);
		}
		
		if(GameConfig.InGame.View == GameConfig.ViewType.STOP)
		{
			drover_enabled 		= false;
			
			GetPlayer(0).SetDroverVisible(false);
			GetPlayer(1).SetDroverVisible(false);
		}
		
		// Order matters: SetInteraction sets the drover and gods deck from one flag, then
		// UpdateAvailableCards and UpdateAvailableDrover overwrite both with their own rules.
		SetInteraction(drover_enabled);

		
		UpdateAvailableCards();
		UpdateAvailableDrover();
		UpdateViewCardDeck();
	}
	
	public void UpdateAvailableDrover()
	{
		// The drover is enabled only for a human with caravan at least 2 and amber at least 3. It
		// is then disabled on the mission's last field or when QueueToRip.iDrover is 0. Example:
		// caravan 2, amber 3, not on the last field, iDrover 1 gives enabled.
		PlayerObject player 	= GameConfig.InGame.Players[GameConfig.InGame.CurrentPlayerIndex];
		bool droverEnabled 		= false;
		if(player.PlayerType == PlayerObject.Type.HUMAN)
		{
			if((player.Caravan >= 2) && (player.Amber >= 3))
			{
				droverEnabled = true;
			}
		}
		
		// The last field is at index Count() - 1 of the mission's field list.
		if(player.FieldIndex == GameConfig.FieldsOfMission[GameConfig.InGame.MissionID].Count() - 1)
		{
			droverEnabled = false;
		}
		
		if(player.QueueToRip.iDrover == 0)
		{
			droverEnabled = false;
		}
		
		GetPlayer(GameConfig.InGame.CurrentPlayerIndex).SetDroverEnabled(droverEnabled);
	}

	public void SetInteraction(bool state)
	{
		// One flag gates the deck, gods cards, current drover, Background, and the menu and info
		// buttons.
		GetCardsDeck().Enabled 					= state;
		GetGodsCardDeck().SetEnabledAllCards(state);
		GetPlayer(GameConfig.InGame.CurrentPlayerIndex).SetDroverEnabled(state);

		SetInterfaceEnabled(state);

		
		ButtonMenu.SetDisabled(!state);
		
		ButtonInfoLeft.SetDisabled(!state);
		ButtonInfoRight.SetDisabled(!state);
	}

	private void UpdateAvailableCards()
	{
		// Slot i is locked when GameTools rejects the card at the same position in the player's
		// list.
		List<Card> listCardDeck = GameConfig.InGame.Players[GameConfig.InGame.CurrentPlayerIndex].CardDeck.ListCards;
		int i = 0;
		foreach(Card c in listCardDeck)
		{
			bool available = GameTools.GetCardsAvailable(c.id);
			
			GetCardsDeck().GetCardOfIndex(i).Locked 	= !available;
			
			i++;
		}

		PlayerObject player = GameConfig.InGame.Players[GameConfig.InGame.CurrentPlayerIndex];
		// A positive iPlayCardNoPay unlocks slots 0 through 5, overriding the availability checks
		// above.
		if(player.QueueToRip.iPlayCardNoPay > 0)
		{
			i = 0;
			for(; i <= 5; i++)
			{
				GetCardsDeck().GetCardOfIndex(i).Locked = false;
			}
		}

		// A free gods play enables every gods card. Otherwise all are disabled, and with
		// iPlayCardGods above 0 each of the three types is re-enabled only if GameTools reports it
		// available.
		if(player.QueueToRip.iPlayCardGodsNoPay > 0)
		{
			GetGodsCardDeck().SetEnabledAllCards(true);
		}
		else
		{
			GetGodsCardDeck().SetEnabledAllCards(false);
			
			if(player.QueueToRip.iPlayCardGods > 0)
			{
				GetGodsCardDeck().SetEnabledCardType(GameConfig.Units_Type.MEAT, 	GameTools.GetCardsGodsAvailable(GameConfig.CardsDeck_Type.GOD_MEAT));
				GetGodsCardDeck().SetEnabledCardType(GameConfig.Units_Type.GOLD, 	GameTools.GetCardsGodsAvailable(GameConfig.CardsDeck_Type.GOD_GOLD));
				GetGodsCardDeck().SetEnabledCardType(GameConfig.Units_Type.RUNES, 	GameTools.GetCardsGodsAvailable(GameConfig.CardsDeck_Type.GOD_RUNES));
			}	
		}
		
	}
	
	public void UpdateViewCardDeck()
	{
		// The real cards show on the local seat's turn in PLAYER_AI or PLAYER_NET, always in
		// PLAYER_PLAYER and AI_AI, and whenever EnemyCardsVisible is set. Otherwise the reversed
		// deck is shown.
		bool open_reveled = false;
		
		if((GameConfig.InGame.View == GameConfig.ViewType.PLAYER_AI) || (GameConfig.InGame.View == GameConfig.ViewType.PLAYER_NET))
		{
			open_reveled 		= false;
			if(GameConfig.InGame.CurrentPlayerIndex == GameConfig.InGame.MySeatNumber)
			{
				open_reveled 	= true;
			}
		}

		if((GameConfig.InGame.View == GameConfig.ViewType.PLAYER_PLAYER) || (GameConfig.InGame.View == GameConfig.ViewType.AI_AI))
		{
			open_reveled = true;
		}

		if(GameConfig.EnemyCardsVisible)
		{
			open_reveled = true;
		}
		
		if(open_reveled)
		{
			SetNewCardDeck(GameConfig.InGame.Players[GameConfig.InGame.CurrentPlayerIndex].CardDeck.ListCards);
		}
		else
		{
			SetNewCardDeck(CardsDeck.ListReversedCardsDeck);
		}
	}
	
	public ComponentIndicator GetPlayer(int index)
	{
		return instanceIndicator[index];
	}
	
	public ComponentCardsDeck GetCardsDeck()
	{
		return instanceComponentCardsDeck;
	}
	
	public ComponentGodsCardDeck GetGodsCardDeck()
	{
		return instanceComponentGodsCardDeck;
	}
	
	public ManagerPopUpInGame GetPopUpManager()
	{
		return instanceManagerPopUpInGame;
	}

	public void SetTimer(int val)
	{
		LabelTimer.text = val.ToString();
	}

	public void SetMap(GameConfig.Missions_ID m)
	{
		instanceComponentFieldsMap.SetMap(m);
	}
	
	public void SetInterfaceEnabled(bool val)
	{
		// Enabling the interface hides Background.
		Background.active 	= !val;
	}
	
	public ComponentCardPlayed GetCardPlayed()
	{
		return instanceComponentCardPlayed;
	}

	public void OnFieldEvents(ColliderEvents o, ColliderEvents.Events e)
	{

		// A press on a field collider finds ComponentField on the collider's parent and opens the
		// field popup for its ID. Any other event closes popups only when the open one is
		// PopUpFields.
		if(e == ColliderEvents.Events.MOUSE_DOWN)
		{	
			GameObject clicked = o.transform.parent.gameObject;

			if(clicked != null)
			{
				ComponentField c = clicked.GetComponent<ComponentField>();
				
				if(c != null)
				{	
					GetPopUpManager().GetPopUpFields.Show(c.ID);
				}
			}
		}
		else
		{
			if(instanceManagerPopUpInGame != null && instanceManagerPopUpInGame.CurrentBasePopUp != null && instanceManagerPopUpInGame.CurrentBasePopUp.GetType() == typeof(PopUpFields))
			{
				GetPopUpManager().ClosePopUps();
			}
		}
	}

	private void OnButtonNext(DialogButton button)
	{
		// The drover is disabled first; the preference then chooses between a confirming popup and
		// playing the drover at once.
		GetPlayer(GameConfig.InGame.CurrentPlayerIndex).SetDroverEnabled(false);

		if(GameConfig.PlayerPreferences.PopupDrover == true)
		{
			GetPopUpManager().GetPopUpDrover.Show();
		}
		else
		{
			GetPopUpManager().GetPopUpDrover.PlayDrover();
		}
	}
	
	private void OnButtonMenu(DialogButton sender)
	{
		print(8888);
		GetPopUpManager().GetPopUpMenu.Show();
	}
	
	private void OnButtonInfo(DialogButton sender)
	{
		// Other popups are closed so the map popup is the only one shown.
		instanceManagerPopUpInGame.ClosePopUps();
		instanceManagerPopUpInGame.GetPopUpMap.Show(GameConfig.InGame.GameTypeID, GameConfig.InGame.MissionID);
	}
	
	private void OnCardsDeckEvents(ComponentCardsDeck.EventType e, int index)
	{
	}
	
	private void OnGodsCardsDeckEvents(GameConfig.CardsDeck_Type t)
	{
		// A random card of the picked type is drawn before the queue is checked.
		Card        card  = GameTools.GetRandomCardsGodsOfType(t);

		QueueToRip  queue = GameConfig.InGame.Players[GameConfig.InGame.CurrentPlayerIndex].QueueToRip;

		// A free gods play runs at once, and the early return skips disabling the gods deck, so
		// further cards stay pickable.
		if(queue.iPlayCardGodsNoPay > 0)
		{
			GetPopUpManager().GetPopUpGodsCard.PlayGodCard(card.id);
			return;
		}

		if(GameConfig.PlayerPreferences.PopupGodsCards == true)
		{

			GetPopUpManager().GetPopUpGodsCard.Show(card.id);
		}
		else
		{
			GetPopUpManager().GetPopUpGodsCard.PlayGodCard(card.id);
		}
		
		// After a paid pick every gods card is disabled.
		GetGodsCardDeck().SetEnabledAllCards(false);
	}
	
	private void OnPopUpEvent(object obj)
	{
		// Each branch compares the exact runtime type, so a subclass of these popups matches none
		// of them.
		BasePopUp basePopUp = (BasePopUp)obj;
		
		print("ManagerPopUpTest -> " + basePopUp + " -> " + basePopUp.CurrentButton);
		
		if(basePopUp.GetType() == typeof(PopUpFirstRun))
		{
			PopUpFirstRun p = (PopUpFirstRun)obj;
			
			// The first-run flag is cleared in memory and in PlayerPrefs whichever button was
			// pressed.
			GameConfig.PlayerPreferences.IsFirstRun = false;
			
			PlayerPrefs.SetInt(GameConfig.preAppName + "IsFirstRun", 0);
			
			if(p.CurrentButton == p.ButtonCancel)
			{
				// Both buttons restore Time.timeScale to 1.
				Time.timeScale = 1;
				GameConfig.OpenSubMenu = GameConfig.SubMenu_Type.NONE;
				GetPopUpManager().ClosePopUps();
			}

			if(p.CurrentButton == p.ButtonPlay)
			{
				Time.timeScale = 1;
				GameConfig.OpenSubMenu = GameConfig.SubMenu_Type.HOW_TO_PLAY;
				Application.LoadLevel("Scene_2_Menu");
			}
		}

		if(basePopUp.GetType() == typeof(PopUpMenu))
		{
			PopUpMenu p = (PopUpMenu)obj;
			
			if(p.CurrentButton == p.ButtonCancel)
			{
				GetPopUpManager().ClosePopUps();
			}

			if(p.CurrentButton == p.ButtonExit)
			{
				print("game over");
				instanceManagerPopUpInGame.GetPopUpLoading.Show();
				// Seconds elapsed since the level started are recorded before the menu scene
				// loads.
				GoogleAnalyticsGameData.SetEventTimeData((int)Time.time-GameConfig.InGame.StartLevelTime);
				Application.LoadLevel("Scene_2_Menu");
			}

			// The music buttons only print here.
			if(p.CurrentButton == p.ButtonsMusic[0])
			{
				print("music on");
			}
			
			if(p.CurrentButton == p.ButtonsMusic[1])
			{
				print("music off");
			}			
		}
		
		if(basePopUp.GetType() == typeof(PopUpGameOver))
		{
			PopUpGameOver p = (PopUpGameOver)obj;
			
			if(p.CurrentButton == p.ButtonMenu)
			{
				Application.LoadLevel("Scene_2_Menu");
			}
		}
		
		if(basePopUp.GetType() == typeof(PopUpMap))
		{
			PopUpMap p = (PopUpMap)obj;
			
			if(p.CurrentButton == p.ButtonPlay)
			{
				GetPopUpManager().ClosePopUps();
			}
		}
		
		// The click sound plays for every popup event, including types that match no branch.
		SoundManager.Play(Sound.eSoundType.klik_button, false);
	}

	public void SetNewCardDeck(List<Card> lcd)
	{
		// The cards are reduced to their IDs, in order, for the deck component.
		List<GameConfig.Card_ID> list = new List<GameConfig.Card_ID>();
		foreach(Card c in lcd)
		{
			list.Add(c.id);
		}
		instanceComponentCardsDeck.SetCardsDeck(list);
	}
}
