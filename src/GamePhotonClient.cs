using UnityEngine;
using System;
using System.Collections;
using System.Text;
using ExitGames.Client.Photon;
using ExitGames.Client.Photon.LoadBalancing;

/// <summary>
/// The game's Photon client. It hands every event it receives to OnEventData, keeps the chat lines
/// the overlay shows, sends the game's commands to the other player as event 52 and keeps both
/// hands in the room's custom properties. When the second player has joined, both clients load the
/// game scene.
/// </summary>
public class GamePhotonClient : LoadBalancingClient
{
	/// <summary>A chat line: key 0 the sender's seat, key 1 the text.</summary>
	public const byte EventCodeChat = 51;
	/// <summary>A game command: key 0 the SendingPhoton_Type, key 1 the sender's seat, then its values.</summary>
	public const byte EventCodeCMD = 52;
	private const string KeyCardsDeck = "CardsDeck";

	public delegate void EventDataHandler(EventData photonEvent);
	public event EventDataHandler OnEventData;

	public StringBuilder ChatLines = new StringBuilder();

	public override void OnEvent(EventData photonEvent)
	{
		base.OnEvent(photonEvent);

		if (photonEvent.Code == EventCodeChat)
		{
			Hashtable line = (Hashtable)photonEvent[ParameterCode.CustomEventContent];
			PrintOnChat((string)line[0], (string)line[1]);
		}

		if (OnEventData != null)
			OnEventData(photonEvent);

		// the second player has joined: both sides start the game
		if (photonEvent.Code == EventCode.Join && CurrentRoom != null && CurrentRoom.Players.Count == 2)
			Application.LoadLevel(GamePhotonClientGUI.levelNames[1]);
	}

	public void PrintOnChat(string seat, string text)
	{
		ChatLines.AppendLine(seat + ": " + text);
	}

	/// <summary>The line goes into this chat and the other player's.</summary>
	public void SendCMDMessage(string text)
	{
		string seat = GameConfig.InGame.MySeatNumber.ToString();
		PrintOnChat(seat, text);
		Hashtable line = new Hashtable();
		line[0] = seat;
		line[1] = text;
		OpRaiseEvent(EventCodeChat, line);
	}

	public void SendCMDBeginTurn(int seat)
	{
		SendCMD(SendingPhoton_Type.NextTurn, seat);
	}

	public void SendCMDEndTurn(int seat)
	{
		SendCMD(SendingPhoton_Type.EndTurn, seat);
	}

	public void SendCMDPlayingDrover(int seat)
	{
		SendCMD(SendingPhoton_Type.Drover, seat);
	}

	public void SendCMDClickCardIndex(int seat, int index)
	{
		SendCMD(SendingPhoton_Type.ClickCardOfIndex, seat, index);
	}

	public void SendCMDPlayingCard(int seat, bool removed, int index, int cardId, int newCard)
	{
		SendCMD(SendingPhoton_Type.PlayedCard, seat, removed, index, cardId, newCard);
	}

	public void SendCMDPlayingGodCard(int seat, int cardId)
	{
		SendCMD(SendingPhoton_Type.PlayedCardGOD, seat, cardId);
	}

	public void SendCMDRematchOffer(int seat)
	{
		SendCMD(SendingPhoton_Type.RematchOffer, seat);
	}

	public void SendCMDRematchStart(int seat)
	{
		SendCMD(SendingPhoton_Type.RematchStart, seat);
	}

	/// <summary>
	/// Keys are ints from 0: the type (sent as the enum, which CustomTypes carries), the seat, then
	/// the values in order, as GameControllerMultiplayer.OnPhotonClientEventData reads them.
	/// </summary>
	private void SendCMD(SendingPhoton_Type type, int seat, params object[] values)
	{
		Hashtable ht = new Hashtable();
		ht[0] = type;
		ht[1] = seat;
		for (int i = 0; i < values.Length; i++)
			ht[i + 2] = values[i];
		OpRaiseEvent(EventCodeCMD, ht);
	}

	/// <summary>Stores the hand (hand slot -> card id) in the room's custom properties, here and on the other side.</summary>
	public void SetCardsDeck(int seat, Hashtable cards)
	{
		Hashtable props = new Hashtable();
		props[KeyCardsDeck + seat] = cards;
		OpSetCustomPropertiesOfRoom(props);
	}

	/// <summary>The hand from the room's custom properties, or null.</summary>
	public Hashtable GetCardsDeck(int seat)
	{
		if (CurrentRoom == null)
			return null;
		return CurrentRoom.CustomProperties[KeyCardsDeck + seat] as Hashtable;
	}
}
