using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ExitGames.Client.Photon;
using ExitGames.Client.Photon.LoadBalancing;
using UnityEngine;
using Xunit;

/// <summary>
/// The multiplayer jobs: one game instance (the host) against a second GamePhotonClient that the test
/// drives, through an in-process stand-in server on a free port.
/// </summary>
public class MultiplayerTests : IDisposable
{
	readonly LoadBalancingServer server = new LoadBalancingServer(0).Start();
	readonly Host host;
	GamePhotonClient other;
	readonly List<Hashtable> received = new List<Hashtable>();
	// The game takes the players' names from the room; other tests expect the start ones.
	readonly string[] names = { GameConfig.PlayerPreferences.playerName0, GameConfig.PlayerPreferences.playerName1 };
	readonly GameConfig.Game_Type type = GameConfig.InGame.GameTypeID;

	string Log { get { return Harness.Log.ToString(); } }

	GamePhotonClient Mine { get { return ((GamePhotonClientGUI)UnityEngine.Object.FindObjectOfType(typeof(GamePhotonClientGUI))).instanceGamePhotonClient; } }

	public MultiplayerTests()
	{
		Environment.SetEnvironmentVariable("PHOTON_SERVER", "127.0.0.1:" + server.Port);
		CustomTypes.Register();
		host = Harness.NewHost();
	}

	public void Dispose()
	{
		if (other != null) other.Disconnect();
		GamePhotonClientGUI gui = (GamePhotonClientGUI)UnityEngine.Object.FindObjectOfType(typeof(GamePhotonClientGUI));
		if (gui != null && gui.instanceGamePhotonClient != null) gui.instanceGamePhotonClient.Disconnect();
		server.Stop();
		Environment.SetEnvironmentVariable("PHOTON_SERVER", null);
		GameConfig.PlayerPreferences.playerName0 = names[0];
		GameConfig.PlayerPreferences.playerName1 = names[1];
		GameConfig.InGame.GameTypeID = type;
	}

	// Host frames and the other client's Service() until the condition holds.
	void Until(Func<bool> done, string what, int frames = 900)
	{
		for (int i = 0; i < frames && !done(); i++)
		{
			host.Frame();
			if (other != null) other.Service();
			Thread.Sleep(1);
		}
		Assert.True(done(), what);
	}

	void Run(float seconds) { int n = 0; Until(() => ++n > seconds / Host.FrameTime, "run"); }

	string Shown()
	{
		int mark = Log.Length;
		host.Show();
		return Log.Substring(mark);
	}

	void Click(params string[] names) { foreach (string n in names) host.Execute("click " + n); }

	bool Active(string name) { GameObject go = host.Find(name); return go != null && go.activeInHierarchy; }

	// The other player: connected and in the lobby; its event 52 payloads are kept.
	void Other()
	{
		other = new GamePhotonClient { UserName = "other" };
		other.OnEventData += e => { if (e.Code == GamePhotonClient.EventCodeCMD) received.Add((Hashtable)e[ParameterCode.CustomEventContent]); };
		other.ConnectToMaster("app", "1.0", "other");
		Until(() => other.State == ClientState.JoinedLobby, "other in lobby");
	}

	// The menu's multiplayer panel, connected and in the lobby.
	void Panel()
	{
		host.Start("Scene_2_Menu");
		host.Wait(0.2f);
		Click("ButtonMultiplayer");
		Until(() => Mine != null && Mine.State == ClientState.JoinedLobby, "host in lobby");
	}

	[Fact]
	public void PanelConnectsAndAPointerTurnsGreenWhileItsMissionHasAnOpenRoom()
	{
		Other();
		Panel();
		Assert.Contains("popup: PopUpText | Initialize connection...", Log);
		Until(() => !Active("PopUpText"), "popup closed in the lobby");
		ComponentMapPointer pointer = host.Find("PanelMultiplayer/Pointer1").GetComponent<ComponentMapPointer>();
		other.OpCreateRoom("0-abc", true, true, 2, null, null);
		Until(() => pointer.RoomName == "0-abc", "pointer 1 has the room");
		Assert.Contains("PanelMultiplayer/Pointer1 (green: 0-abc)", Shown());
		other.OpLeaveRoom();
		Until(() => pointer.RoomName == string.Empty, "the room is gone");
		Assert.DoesNotContain("(green", Shown());
	}

	[Fact]
	public void CreatingARoomWaitsForAPlayerAndCancelLeavesIt()
	{
		Other();
		Panel();
		Click("PanelMultiplayer/Pointer1", "PopUpMap/ButtonPlay");
		Until(() => Active("PopUpWaitingForPlayer"), "waiting popup");
		string room = Mine.CurrentRoom.Name;
		Assert.StartsWith("0-", room);
		Until(() => other.RoomInfoList.ContainsKey(room), "the other sees the room");
		Assert.Equal(1, other.RoomInfoList[room].PlayerCount);
		Click("PopUpWaitingForPlayer/ButtonCancel");
		Until(() => !other.RoomInfoList.ContainsKey(room) && Mine.State == ClientState.JoinedLobby, "room left and gone from the other's list");
		Assert.False(Active("PopUpWaitingForPlayer"));
	}

	// The host creates mission 1's room from the map; the other player joins it and both start.
	void Game()
	{
		Other();
		Panel();
		Click("PanelMultiplayer/Pointer1", "PopUpMap/ButtonPlay");
		Until(() => Mine.State == ClientState.Joined, "host in its room");
		other.OpJoinRoom(Mine.CurrentRoom.Name);
		Until(() => received.Count > 0, "dealt");
	}

	void HostsTurn()
	{
		Until(() => GameConfig.InGame.CurrentPlayerIndex == 0 && GameConfig.InGame.Players[0].QueueToRip.iDrover == 1, "host's turn", 600);
	}

	// The host's turn: its move (the drover unless another is given) ends it, and the other
	// player begins its own, as its controller does on EndTurn.
	void HostMoves(Action move = null, int frames = 900)
	{
		HostsTurn();
		int ends = Count(SendingPhoton_Type.EndTurn);
		if (move != null) move();
		else Click("Player0/ButtonDrover", "PopUpDrover/ButtonPlay");
		Until(() => Count(SendingPhoton_Type.EndTurn) > ends, "host's EndTurn", frames);
		other.SendCMDBeginTurn(1);
		Until(() => GameConfig.InGame.CurrentPlayerIndex == 1, "other's turn");
	}

	// A card's button: the card is clicked until its buttons show (a second click on the card
	// selected last lowers it).
	Action Card(int slot, string button)
	{
		string card = "CardsDeck/" + slot, press = card + "/LayerButtons/" + button;
		return () =>
		{
			for (int i = 0; i < 2 && !Active(press); i++) Click(card);
			Click(press);
		};
	}

	int Count(SendingPhoton_Type type) { return received.Count(h => (SendingPhoton_Type)h[0] == type); }

	Hashtable Last(SendingPhoton_Type type) { return received.LastOrDefault(h => (SendingPhoton_Type)h[0] == type); }

	static int[] Ids(PlayerObject p) { return p.CardDeck.ListCards.Select(c => (int)c.id).ToArray(); }

	string GameOver()
	{
		Until(() => Active("PopUpGameOverMultiplayer"), "game over popup");
		return host.Find("PopUpGameOverMultiplayer/Label").GetComponent<TextMesh>().text;
	}

	[Fact]
	public void SecondPlayerStartsTheGameAndMovesShowOnTheOtherSide()
	{
		Game();
		Assert.Equal("Scene_3_Game", Application.loadedLevelName);
		Assert.True(GameConfig.InGame.IsMasterClient);
		Assert.Equal(0, GameConfig.InGame.MySeatNumber);
		Assert.Equal(new[] { 0, 1 }, GameConfig.InGame.Players.Select(p => p.IndexPlayer));
		Assert.Equal(SendingPhoton_Type.RematchStart, (SendingPhoton_Type)received[0][0]);
		Assert.Equal(Ids(GameConfig.InGame.Players[1]), Enumerable.Range(0, 6).Select(i => (int)other.GetCardsDeck(1)[i]));

		// The host's click and discard reach the other; one discard ends the turn.
		HostsTurn();
		Until(() => Count(SendingPhoton_Type.NextTurn) > 0, "the host's NextTurn reaches the other");
		Assert.Equal(0, (int)Last(SendingPhoton_Type.NextTurn)[1]);
		HostMoves(Card(0, "ButtonDiscard"));
		Assert.Equal(0, (int)Last(SendingPhoton_Type.ClickCardOfIndex)[2]);
		Hashtable discard = Last(SendingPhoton_Type.PlayedCard);
		Assert.Equal(new object[] { 0, true, 0 }, new[] { discard[1], discard[2], discard[3] });

		// The other's click, play, discard, god card and drover change the host's game.
		PlayerObject p1 = GameConfig.InGame.Players[1];
		other.SendCMDClickCardIndex(1, 4);
		Until(() => host.Find("CardsDeck/4").GetComponent<ComponentCard>().MouseOverState, "card 4 raised");
		other.SendCMDPlayingCard(1, false, 3, (int)GameConfig.Card_ID.m01, 0);
		Until(() => p1.FieldIndex == 1, "Klacz: caravan +1 field");
		Assert.Equal("m01", host.Find("CardPlayed/CardTexture").renderer.material.mainTexture.name);
		int discarded = Ids(p1)[4];
		other.SendCMDPlayingCard(1, true, 4, 0, 0);
		Until(() => Ids(p1)[4] != discarded, "slot 4 refilled");
		other.SendCMDPlayingGodCard(1, (int)GameConfig.Card_ID.gg02);
		Until(() => p1.MeatGeneration == 3 && p1.GoldGeneration == 3, "god card: generations +1");
		other.SendCMDPlayingDrover(1);
		Until(() => p1.FieldIndex == 2, "drover: +1 field");

		// The other's hand goes through the room; its EndTurn (after the moves have settled, as its
		// controller sends it) gives the host the next turn.
		Run(2f);
		Hashtable hand = new Hashtable();
		for (int i = 0; i < 6; i++) hand[i] = i + 1;
		int turns = Count(SendingPhoton_Type.NextTurn);
		other.SetCardsDeck(1, hand);
		other.SendCMDEndTurn(1);
		Until(() => Count(SendingPhoton_Type.NextTurn) > turns, "host's next turn");
		Assert.Equal(0, GameConfig.InGame.CurrentPlayerIndex);
		Assert.Equal(new[] { 1, 2, 3, 4, 5, 6 }, Ids(p1));

		// The host's drover and, next turn, a card played.
		HostMoves();
		Assert.Equal(0, (int)Last(SendingPhoton_Type.Drover)[1]);
		Assert.Equal(1u, GameConfig.InGame.Players[0].FieldIndex);
		other.SendCMDEndTurn(1);
		HostsTurn();
		int slot = Enumerable.Range(0, 6).First(i => !host.Find("CardsDeck/" + i).GetComponent<ComponentCard>().Locked);
		int card = Ids(GameConfig.InGame.Players[0])[slot];
		Card(slot, "ButtonPlay")();
		Until(() => (bool)Last(SendingPhoton_Type.PlayedCard)[2] == false, "host's card played");
		Hashtable played = Last(SendingPhoton_Type.PlayedCard);
		Assert.Equal(new object[] { 0, slot, card }, new[] { played[1], played[3], played[4] });
	}

	[Fact]
	public void GameEndsLostAndWonWithARematchBetweenAndTheMenuButtonExits()
	{
		Game();
		// The host's time runs out with only its drover left: the turn ends all the same.
		HostMoves(() =>
		{
			QueueToRip q = GameConfig.InGame.Players[0].QueueToRip;
			q.iPlayCard = q.iPlayCardGods = q.iRemoveCard = 0;
		}, 2400);
		// Lost: the other's god card Gromowładca, twice, takes the host's Escort, then its Amber.
		for (int i = 0; i < 2; i++) { other.SendCMDPlayingGodCard(1, (int)GameConfig.Card_ID.gm01); Run(2f); }
		Assert.Equal("Game Over! You lost!", GameOver());
		Assert.True(Active("PopUpGameOverMultiplayer/Icons1"));

		// The other offers a rematch; the host takes it and deals again.
		other.SendCMDRematchOffer(1);
		Until(() => GameOver() == "Opponent offers rematch!", "offer shown");
		int deals = Count(SendingPhoton_Type.RematchStart);
		Click("PopUpGameOverMultiplayer/ButtonRemach");
		Until(() => Count(SendingPhoton_Type.RematchStart) > deals, "rematch dealt");
		Assert.Equal(15u, GameConfig.InGame.Players[0].Amber);
		Until(() => !Active("PopUpGameOverMultiplayer"), "the first turn closes the popup", 300);

		// Won: the other's drovers spend all its Amber.
		HostMoves();
		for (int i = 0; i < 8 && !Active("PopUpGameOverMultiplayer"); i++) { other.SendCMDPlayingDrover(1); Run(2f); }
		Assert.Equal("Game Over! You won!", GameOver());
		Assert.True(Active("PopUpGameOverMultiplayer/Icons0"));
		GamePhotonClient mine = Mine;
		Click("PopUpGameOverMultiplayer/ButtonMenu");
		Until(() => Application.loadedLevelName == "Scene_2_Menu", "menu");
		Assert.Equal(ClientState.Disconnected, mine.State);
	}

	[Fact]
	public void OpponentLeavingEndsTheGameAndThePauseMenuExits()
	{
		Game();
		HostsTurn();
		other.OpLeaveRoom();
		Assert.Equal("Opponent disconnected!", GameOver());
		GamePhotonClient mine = Mine;
		Click("GUIManager/ButtonMenu", "PopUpMenu/ButtonExit");
		Until(() => Application.loadedLevelName == "Scene_2_Menu", "menu");
		Assert.Equal(ClientState.Disconnected, mine.State);
	}

	[Fact]
	public void DebugOverlayConnectsListsCreatesJoinsLeavesChatsAndDisconnects()
	{
		Other();
		Func<string, bool> drawn = item => Engine.GuiItems.Contains(item);
		host.Start("Scene_2_Menu");
		host.Wait(0.2f);
		// Before the panel connects by itself (0.5 s), the overlay's Connect does it.
		Click("ButtonMultiplayer");
		Assert.False(drawn("[button] Connect -> "));
		host.Execute("key H");
		Assert.True(drawn("[button] Connect -> "));
		// The label ends in a space that the host's command line can't carry (it trims each line).
		host.Execute("gui Connect ->");
		Assert.NotEqual(ClientState.Uninitialized, Mine.State);
		Until(() => drawn("[button] CreateR1"), "lobby");

		host.Execute("gui CreateR1");
		Until(() => drawn("[label] Room Screen. Players: 1") && other.RoomInfoList.Keys.Any(k => k.StartsWith("1-")), "room 1 created");
		host.Execute("gui Leave");
		Until(() => Mine.State == ClientState.JoinedLobby && !other.RoomInfoList.Keys.Any(k => k.StartsWith("1-")), "left room 1");

		other.OpCreateRoom("2-abc", true, true, 2, null, null);
		Until(() => drawn("[button] L:2 | P:1"), "lobby: the other's room");
		host.Execute("gui L:2 | P:1");
		Until(() => other.CurrentRoom.Players.Count == 2 && Application.loadedLevelName == "Scene_3_Game", "joined the other's room");
		host.Execute("type hello");
		host.Execute("key Return");
		Until(() => other.ChatLines.ToString().Contains("hello"), "chat line at the other");
		other.SendCMDMessage("hi there");
		Until(() => Engine.GuiItems.Any(g => g.StartsWith("[area]") && g.Contains("hi there")), "the other's line in the overlay");

		GamePhotonClient mine = Mine;
		host.Execute("gui < -Disconnect");
		Until(() => Application.loadedLevelName == "Scene_2_Menu", "menu");
		Assert.Equal(ClientState.Disconnected, mine.State);
	}
}
