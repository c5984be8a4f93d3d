using System;
using System.Linq;
using UnityEngine;
using Xunit;
using ID = GameConfig.Card_ID;
using M = GameConfig.Missions_ID;
using T = GameConfig.Game_Type;

/// <summary>
/// Scene_3_Game started the program's way (Harness.Game) and driven through the host's commands:
/// single missions against the computer, the campaign and the duel. A state is set up directly
/// only to reach a situation quickly; the action itself goes through the host.
/// </summary>
public class GameTests : IDisposable
{
	// The level, the computer's moods and the names are static: back to their values before.
	readonly string[] names = { GameConfig.PlayerPreferences.playerName0, GameConfig.PlayerPreferences.playerName1 };
	public void Dispose() {
		GameConfig.PlayerPreferences.LevelOfDifficulty = 1;
		AIGameController.aiIdiot = AIGameController.aiFraud = 1;
		GameConfig.PlayerPreferences.playerName0 = names[0];
		GameConfig.PlayerPreferences.playerName1 = names[1];
	}

	Host host;
	GUIManager gui;

	static PlayerObject P(int seat) { return GameConfig.InGame.Players[seat]; }
	static int Seat { get { return GameConfig.InGame.CurrentPlayerIndex; } }
	static string Key(string name) { return GameConfig.preAppName + name; }
	static string Log { get { return Harness.Log.ToString(); } }
	static CountdownTimer Timer { get { return (CountdownTimer)UnityEngine.Object.FindObjectOfType(typeof(CountdownTimer)); } }
	static T2 Popup<T2>() where T2 : BasePopUp { return (T2)UnityEngine.Object.FindObjectOfType(typeof(T2)); }
	static bool Open<T2>() where T2 : BasePopUp { T2 p = Popup<T2>(); return p != null && p.gameObject.activeInHierarchy; }

	Host NewHost() { return host = Harness.NewHost(); }

	void Start(T type = T.SINGLE, M mission = M.m01) {
		gui = Harness.Game(type, mission, host ?? NewHost());
		Assert.NotNull(gui);
	}

	// Runs frames until the condition holds (checked before each frame) or the game time is up.
	// A computer's turn can last a whole turn's time when its cards give it more plays.
	bool Until(Func<bool> condition, float seconds = 90f) {
		for (float t = 0f; t < seconds; t += Host.FrameTime) {
			if (condition()) return true;
			host.Frame();
		}
		return condition();
	}

	// The start of a human turn on seat 0 (the computer may have moved first), cards live.
	void HumanTurn() {
		Assert.True(Until(() => Seat == 0 && P(0).QueueToRip.iPlayCard == 1 && gui.GetCardsDeck().Enabled), "no human turn");
	}

	string Face(int slot) { return gui.GetCardsDeck().GetCardOfIndex(slot).CardTexture.renderer.material.mainTexture.name; }
	static string Hand(int seat) { return string.Join(" ", P(seat).CardDeck.ListCards.Select(c => c.id)); }
	string Text(string path) { return host.Find(path).GetComponent<TextMesh>().text; }

	void Discard() {
		host.Execute("click CardsDeck/0");
		host.Execute("click CardsDeck/0/LayerButtons/ButtonDiscard");
	}

	// ---- A single mission against the computer ----

	[Fact]
	public void TheDealGivesSixCardsEachAndShowsTheHumansHand() {
		Start();
		Assert.Equal(6, P(0).CardDeck.ListCards.Count);
		Assert.Equal(6, P(1).CardDeck.ListCards.Count);
		Assert.Empty(P(0).CardDeck.ListCards.Select(c => c.id).Intersect(P(1).CardDeck.ListCards.Select(c => c.id)));
		Assert.Equal(GameConfig.AllCardsDeck[GameConfig.CardsDeck_Type.NORMAL].Count - 12, GameConfig.InGame.CardDeckNormal.ListCards.Count);
		HumanTurn();
		Assert.Equal(Hand(0), string.Join(" ", Enumerable.Range(0, 6).Select(Face)));
	}

	[Fact]
	public void EachTurnStartsWithTheIncomeOfItsSeat() {
		Start();
		HumanTurn();
		P(0).MeatGeneration = 3; P(0).GoldGeneration = 4; P(0).RunesGeneration = 5;
		Discard();
		foreach (int seat in new[] { 1, 0 }) {
			uint meat = 0, gold = 0, runes = 0;
			Assert.True(Until(() => { if (Seat == seat) return true; meat = P(seat).Meat; gold = P(seat).Gold; runes = P(seat).Runes; return false; }));
			Assert.Equal(new[] { meat + P(seat).MeatGeneration, gold + P(seat).GoldGeneration, runes + P(seat).RunesGeneration }, new[] { P(seat).Meat, P(seat).Gold, P(seat).Runes });
			Assert.Equal(P(seat).Gold.ToString(), Text("Player" + seat + "/LabelUnitsGold"));
		}
	}

	[Fact]
	public void TheTurnTimerCountsDownOnTheLabel() {
		Start();
		HumanTurn();
		int start = Timer.CurrentTime;
		Assert.InRange(start, 59, 60);
		host.Execute("wait 5");
		Assert.InRange(Timer.CurrentTime, start - 6, start - 4);
		Assert.Equal(Timer.CurrentTime.ToString(), gui.LabelTimer.text);
	}

	[Theory]
	[InlineData("click CardsDeck/0|click CardsDeck/0/LayerButtons/ButtonPlay", true)]
	[InlineData("click CardsDeck/0|click CardsDeck/0/LayerButtons/ButtonDiscard", false)]
	[InlineData("drag CardsDeck/0 250", true)]
	[InlineData("drag CardsDeck/0 -200", false)]
	public void ACardPlayedTakesEffectADiscardedOneDoesNotAndANewCardFillsTheSlot(string commands, bool played) {
		Start();
		HumanTurn();
		P(0).Meat = P(0).Gold = P(0).Runes = 10;
		P(0).CardDeck.ListCards[0] = GameConfig.Cards[ID.m04]; // costs 1 Meat: Gold +5, Runes +2
		gui.UpdateView();
		foreach (string c in commands.Split('|')) host.Execute(c);
		host.Execute("wait 1.5");
		Assert.NotEqual(ID.m04, P(0).CardDeck.ListCards[0].id);
		Assert.Equal(P(0).CardDeck.ListCards[0].id.ToString(), Face(0));
		Assert.Equal(played ? new uint[] { 9, 15, 12 } : new uint[] { 10, 10, 10 }, new[] { P(0).Meat, P(0).Gold, P(0).Runes });
		if (played) Assert.Equal("m04", gui.GetCardPlayed().CardTexture.renderer.material.mainTexture.name);
		Assert.True(Until(() => Seat == 1, 3f), "the turn did not pass");
	}

	[Fact]
	public void ASlotUsedInAnEarlierTurnShowsItsButtonsOnTheFirstClick() {
		Start();
		HumanTurn();
		Discard();
		Assert.True(Until(() => Seat == 1));
		HumanTurn();
		host.Execute("click CardsDeck/0");
		Assert.True(gui.GetCardsDeck().GetCardOfIndex(0).LayerButtons.activeInHierarchy);
	}

	[Fact]
	public void ALockedCardCannotBePlayedByDraggingUp() {
		Start();
		HumanTurn();
		P(0).Meat = 14;
		P(0).CardDeck.ListCards[0] = GameConfig.Cards[ID.m32]; // costs 15 Meat
		gui.UpdateView();
		ComponentCard card = gui.GetCardsDeck().GetCardOfIndex(0);
		Assert.True(card.Locked);
		Assert.True(card.LayerLocked.activeSelf);
		host.Execute("drag CardsDeck/0 250");
		host.Execute("wait 3");
		Assert.Equal(ID.m32, P(0).CardDeck.ListCards[0].id);
		Assert.Equal(14u, P(0).Meat);
		Assert.Equal(0, Seat);
		Assert.Equal(1, P(0).QueueToRip.iPlayCard);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void AGodDeckNeedsTwentyAndPlaysThroughItsPopupOrStraight(bool popup) {
		NewHost();
		GameConfig.PlayerPreferences.PopupGodsCards = popup;
		Start();
		HumanTurn();
		P(0).Meat = 19;
		gui.UpdateView();
		host.Execute("click GodsCards/GodsCardRed");
		Assert.False(Open<PopUpGodsCard>());
		Assert.Equal(19u, P(0).Meat);
		P(0).Meat = 20;
		gui.UpdateView();
		host.Execute("click GodsCards/GodsCardRed");
		Assert.Equal(popup, Open<PopUpGodsCard>());
		if (popup) {
			Assert.Equal(20u, P(0).Meat);
			Assert.Contains("popup: PopUpGodsCard", Log);
			host.Execute("click PopUpGodsCard/ButtonPlay");
		}
		host.Execute("wait 0.5");
		Assert.Equal(0u, P(0).Meat); // paid 20; no meat god card gives its player Meat
		Assert.StartsWith("gm", gui.GetCardPlayed().CardTexture.renderer.material.mainTexture.name);
		Assert.Equal(6, GameConfig.InGame.CardDeckGodMeat.ListCards.Count);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void TheDroverPaysTwoEscortAndThreeAmberAndMovesOneField(bool popup) {
		NewHost();
		GameConfig.PlayerPreferences.PopupDrover = popup;
		Start();
		HumanTurn();
		P(0).FieldIndex = 2; // the next field of m01 is a Bridge: Gold +10
		P(0).Amber = 15; P(0).Caravan = 7; P(0).Gold = 10;
		gui.UpdateView();
		host.Execute("click Player0/ButtonDrover");
		Assert.Equal(popup, Open<PopUpDrover>());
		if (popup) {
			Assert.Contains("popup: PopUpDrover", Log);
			Assert.Equal(2u, P(0).FieldIndex);
			host.Execute("click PopUpDrover/ButtonPlay");
		}
		host.Execute("wait 1");
		Assert.Equal(new uint[] { 3, 5, 12, 20 }, new[] { P(0).FieldIndex, P(0).Caravan, P(0).Amber, P(0).Gold });
		Assert.Equal("12", Text("Player0/PawnLabelAmber"));
		Assert.True(Until(() => Seat == 1, 3f), "the turn did not pass");
	}

	[Fact]
	public void AFieldShowsItsTooltipOnMouseDown() {
		Start();
		host.Execute("click Field(Clone)/Collider#3");
		string text = GameConfig.FieldDescription[GameConfig.FieldsOfMission[M.m01][3]].ToString().Replace("\n", " ");
		Assert.Contains("popup: PopUpFields | " + text, Log);
		host.Execute("click Field(Clone)/Collider#" + GameConfig.FieldsOfMission[M.m01].Length);
		Assert.Contains("no object Field(Clone)/Collider#", Log);
		Assert.DoesNotContain("Exception", Log);
	}

	[Fact]
	public void TheMapInfoButtonShowsTheMission() {
		Start();
		HumanTurn();
		host.Execute("click ButtonInfoLeft");
		Assert.True(Open<PopUpMap>());
		Assert.Equal(GameConfig.MissionName[M.m01], Popup<PopUpMap>().LabelMapName.text);
		Assert.Contains("| " + GameConfig.MissionName[M.m01] + " | Amber: 3 ", Log.Split('\n').Single(l => l.StartsWith("popup: PopUpMap")));
		host.Execute("click PopUpMap/ButtonPlay");
		Assert.False(Open<PopUpMap>());
	}

	[Fact]
	public void ThePauseMenuStopsTheTimerSwitchesMusicContinuesAndExits() {
		// The program starts with music off, in the menu, before any track has played.
		NewHost();
		PlayerPrefs.SetInt(Key("Music"), 0);
		SoundManager.LastMusicTrack = default;
		host.Start("Scene_2_Menu");
		host.Wait(0.2f);
		Start();
		HumanTurn();
		host.Execute("click GUIManager/ButtonMenu");
		Assert.True(Open<PopUpMenu>());
		int paused = Timer.CurrentTime;
		host.Execute("wait 3");
		Assert.Equal(paused, Timer.CurrentTime);
		host.Execute("click ButtonsMusic0");
		Assert.True(SoundManager.MusicActive);
		Assert.Equal(1, PlayerPrefs.GetInt(Key("Music"), 0));
		SoundManager sound = SoundManager.Instance();
		Assert.Same(sound.tracks[(int)EMusicTrack.eTrackType.podklad_gra], sound.sourceMusic.clip);
		host.Execute("click ButtonsMusic1");
		Assert.False(SoundManager.MusicActive);
		Assert.Equal(0, PlayerPrefs.GetInt(Key("Music"), 1));
		host.Execute("click PopUpMenu/ButtonCancel");
		Assert.False(Open<PopUpMenu>());
		host.Execute("wait 3");
		Assert.InRange(Timer.CurrentTime, paused - 4, paused - 2);
		host.Execute("click GUIManager/ButtonMenu");
		host.Execute("click PopUpMenu/ButtonExit");
		Assert.Equal("Scene_2_Menu", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(0)]
	[InlineData(1)]
	[InlineData(2)]
	public void TheComputerPlaysItsTurnAtEachLevel(int level) {
		NewHost();
		PlayerPrefs.SetInt(Key("LevelOfDifficulty"), level);
		GameConfig.PlayerPreferences.LevelOfDifficulty = level; // as CMovie reads it at start-up
		AIGameController.aiIdiot = AIGameController.aiFraud = 1;
		Start();
		uint[] amber = { P(0).Amber, P(1).Amber };
		if (Seat == 0) {
			HumanTurn();
			Discard();
		}
		Assert.True(Until(() => Seat == 1));
		P(1).Meat = 20;
		string hand = Hand(1);
		uint field = P(1).FieldIndex;
		Assert.True(Until(() => Seat == 0), "the turn did not come back");
		int changed = hand.Split(' ').Zip(Hand(1).Split(' '), (a, b) => a != b).Count(x => x);
		Assert.True(changed > 0 || P(1).FieldIndex != field || P(1).Meat < 20, "the computer did nothing");
		if (level == 0) Assert.Equal((1, 20u), (changed, P(1).Meat)); // the easy computer throws its first card away
		if (level == 2) Assert.Equal(0u, P(1).Meat); // the hard one buys a god card when it can
		uint start = GameConfig.InitialUserSettingsOfMission[M.m01][0];
		Assert.Equal(new[] { start, start + 3u * (uint)level }, amber); // the computer's Amber bonus
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)] // only the drover is left: it is dropped
	public void WhenTheTimeRunsOutTheOwedActionIsPlayedAndTheTurnPasses(bool droverOnly) {
		Start();
		HumanTurn();
		if (droverOnly) P(0).QueueToRip.iPlayCard = P(0).QueueToRip.iPlayCardGods = P(0).QueueToRip.iRemoveCard = 0;
		string hand = Hand(0);
		Assert.True(Until(() => Timer.CurrentTime <= 0, 62f));
		Assert.Equal("0", gui.LabelTimer.text);
		Assert.False(gui.GetCardsDeck().Enabled);
		Assert.True(Until(() => Seat == 1), "the turn did not pass");
		Assert.Equal(droverOnly, hand == Hand(0));
		Assert.Equal(0, P(0).QueueToRip.iPlayCard + P(0).QueueToRip.iRemoveCard + P(0).QueueToRip.iDrover + P(0).QueueToRip.iPlayCardGods);
	}

	[Theory]
	[InlineData(7u, 15u, true)] // m01 ends on field 8 and asks for 3 Amber
	[InlineData(2u, 3u, false)] // the drover's 3 Amber are the last
	public void ReachingTheGoalWinsAndRunningOutOfAmberLoses(uint field, uint amber, bool win) {
		NewHost();
		GameConfig.PlayerPreferences.PopupDrover = false;
		Start();
		HumanTurn();
		P(0).FieldIndex = field;
		P(0).Amber = amber;
		P(0).Caravan = 7;
		gui.UpdateView();
		host.Execute("click Player0/ButtonDrover");
		host.Execute("wait 1");
		PopUpGameOver over = Popup<PopUpGameOver>();
		Assert.True(Open<PopUpGameOver>());
		Assert.Equal(win, over.Icons[0].activeSelf);
		Assert.Equal(!win, over.Icons[1].activeSelf);
		Assert.StartsWith(win ? "Congratulations" : "You lost all your Amber", over.Label.text);
		host.Execute("wait 3");
		Assert.Equal(0, Seat);
		host.Execute("click PopUpGameOver/ButtonMenu");
		Assert.Equal("Scene_2_Menu", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void TheFirstRunPopupFreezesTheGameUntilCancelOrHowToPlay(bool play) {
		NewHost();
		GameConfig.PlayerPreferences.IsFirstRun = true;
		Start();
		Assert.True(Open<PopUpFirstRun>());
		float time = Time.time;
		int timer = Timer.CurrentTime;
		host.Execute("wait 2");
		Assert.Equal((time, timer), (Time.time, Timer.CurrentTime));
		if (!play) {
			host.Execute("click PopUpFirstRun/ButtonCancel");
			Assert.False(Open<PopUpFirstRun>());
			host.Execute("wait 3");
			Assert.InRange(Timer.CurrentTime, timer - 4, timer - 2);
		} else {
			host.Execute("click PopUpFirstRun/ButtonPlay");
			Assert.Equal("Scene_2_Menu", Application.loadedLevelName);
			Assert.True(host.Find("PanelHowToPlay").activeInHierarchy);
		}
		Assert.Equal(0, PlayerPrefs.GetInt(Key("IsFirstRun"), 1));
	}

	// ---- The campaign ----

	[Fact]
	public void OnlyUnlockedCampaignMissionsOpen() {
		NewHost();
		PlayerPrefs.SetInt(Key("EnabeldCampaignMission"), 2);
		host.Start("Scene_2_Menu");
		host.Execute("click ButtonCampaign");
		host.Execute("wait 0.3");
		host.Execute("click PanelCampaign/Pointer3");
		Assert.False(Open<PopUpMap>());
		host.Execute("click PanelCampaign/Pointer2");
		Assert.True(Open<PopUpMap>());
		Assert.Equal(GameConfig.MissionName[M.mc02], Popup<PopUpMap>().LabelMapName.text);
	}

	// Drives the human to the last field of the mission with the drover (no popup): a win.
	void WinCampaign(M mission) {
		GameConfig.PlayerPreferences.PopupDrover = false;
		Start(T.CAMPAIGN, mission);
		HumanTurn();
		P(0).FieldIndex = (uint)GameConfig.FieldsOfMission[mission].Length - 2;
		P(0).Amber = 3u + (uint)GameConfig.MissionVictoryCondition[mission][3];
		P(0).Caravan = 2u + (uint)GameConfig.MissionVictoryCondition[mission][4];
		gui.UpdateView();
		host.Execute("click Player0/ButtonDrover");
		host.Execute("wait 1");
	}

	[Fact]
	public void AWonMissionUnlocksTheNextOneInThePrefs() {
		NewHost();
		WinCampaign(M.mc01);
		Assert.True(Open<PopUpGameOver>());
		Assert.Equal(2, PlayerPrefs.GetInt(Key("EnabeldCampaignMission"), 1));
		host.Execute("click PopUpGameOver/ButtonMenu");
		host.Execute("wait 0.3");
		Assert.True(host.Find("PanelCampaign").activeInHierarchy);
		host.Execute("click PanelCampaign/Pointer2");
		Assert.True(Open<PopUpMap>());
	}

	[Fact]
	public void WinningTheLastMissionShowsTheCampaignEndWhoseButtonGoesToTheMenu() {
		NewHost();
		PlayerPrefs.SetInt(Key("EnabeldCampaignMission"), 20);
		WinCampaign(M.mc20);
		Assert.Equal("Scene_4_CampaignEnd", Application.loadedLevelName);
		Assert.Equal(21, PlayerPrefs.GetInt(Key("EnabeldCampaignMission"), 1));
		host.Execute("click PanelCampaignEnd/button");
		Assert.Equal("Scene_2_Menu", Application.loadedLevelName);
	}

	// ---- The duel ----

	// Ends the current seat's turn with a discard and runs until the other seat's turn begins.
	void PassDuelTurn() {
		int seat = Seat;
		host.Execute("drag CardsDeck/0 -200");
		Assert.True(Until(() => Seat != seat, 5f), "the turn did not pass");
	}

	[Fact]
	public void TheDuelHandsOverToTheOtherHumanEachTurn() {
		Start(T.DUEL);
		Assert.All(GameConfig.InGame.Players, p => Assert.Equal(PlayerObject.Type.HUMAN, p.PlayerType));
		for (int turn = 1; turn <= 2; turn++) {
			Assert.True(Open<PopUpDuelChange>());
			Assert.StartsWith(P(Seat).PlayerName + ", your turn", Popup<PopUpDuelChange>().Label.text);
			int time = Timer.CurrentTime;
			host.Execute("wait 2");
			Assert.Equal(time, Timer.CurrentTime);
			host.Execute("click PopUpDuelChange/ButtonOk");
			Assert.False(Open<PopUpDuelChange>());
			host.Execute("wait 2");
			Assert.True(Timer.CurrentTime < time);
			Assert.Equal(Hand(Seat), string.Join(" ", Enumerable.Range(0, 6).Select(Face)));
			PassDuelTurn();
		}
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void TheDuelTurnsTheScreenToTheSeatWhenRotationIsOn(bool rotate) {
		NewHost();
		GameConfig.PlayerPreferences.RotateDevice = rotate;
		Screen.orientation = ScreenOrientation.LandscapeRight;
		Start(T.DUEL);
		for (int turn = 1; turn <= 2; turn++) {
			Assert.Equal(!rotate ? ScreenOrientation.LandscapeRight : Seat == 0 ? ScreenOrientation.LandscapeLeft : ScreenOrientation.LandscapeRight, Screen.orientation);
			host.Execute("click PopUpDuelChange/ButtonOk");
			PassDuelTurn();
		}
	}

	[Fact]
	public void TheDuelNamesComeFromTheNameFields() {
		NewHost();
		host.Start("Scene_2_Menu");
		host.Execute("click ButtonDuel");
		host.Execute("click GUIManagerInMenuScene/PanelDuel/TextInputPlayer1");
		host.Execute("type Bob");
		string name = PlayerPrefs.GetString(Key("playerName1"), "");
		Assert.EndsWith("Bob", name);
		host.Execute("click PanelDuel/Pointer1");
		host.Execute("click PopUpMap/ButtonPlay");
		host.Execute("wait 0.3");
		Assert.Equal("Scene_3_Game", Application.loadedLevelName);
		Assert.Equal(name, P(1).PlayerName);
		Assert.Equal(name, Text("Player1/NickLabel"));
		Assert.Equal("Bob", name); // the field held "name" before
	}
}
