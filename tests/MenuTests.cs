using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using M = GameConfig.Missions_ID;

/// <summary>
/// The jobs from the first scene to a game's start, through the host: splash, movie and menu, the
/// start menu's panels, the mission briefing, the options, how to play, about, the rating and
/// advertising popups, the free build's gates, and the first commit's harness scenes.
/// </summary>
public class MenuTests
{
	Host host;

	string Log { get { return Harness.Log.ToString(); } }

	bool Active(string name) { return host.Find(name) != null && host.Find(name).activeInHierarchy; }

	string Text(string name) { return host.Find(name).GetComponent<TextMesh>().text; }

	static int Pref(string key, int missing = -1) { return PlayerPrefs.GetInt(GameConfig.preAppName + key, missing); }

	// The menu as the program shows it after the movie; the start menu's first visit is counted.
	void Menu(Action before = null)
	{
		host = Harness.NewHost();
		if (before != null) before();
		host.Start("Scene_2_Menu");
		host.Wait(0.2f);
	}

	void Click(params string[] names)
	{
		foreach (string name in names) host.Execute("click " + name);
	}

	[Fact]
	public void SplashGoesThroughTheMovieToTheMenuWithTheStoredChoices()
	{
		host = Harness.NewHost();
		PlayerPrefs.SetInt(GameConfig.preAppName + "PopupDrover", 0);
		GameConfig.PlayerPreferences.PopupGodsCards = false;
		host.Start("CSplash");
		host.Wait(0.9f);
		Assert.Equal("CSplash", Application.loadedLevelName);
		host.Wait(0.3f);
		Assert.Equal("Scene_2_Menu", Application.loadedLevelName);
		Assert.Contains("scene: Scene_1_Movie", Log);
		// The stored choice, and the writers' defaults for what was never stored.
		Assert.False(GameConfig.PlayerPreferences.PopupDrover);
		Assert.True(GameConfig.PlayerPreferences.PopupGodsCards);
		Assert.True(GameConfig.PlayerPreferences.IsFirstRun);
		Assert.True(Active("PanelStartMenu"));
	}

	[Fact]
	public void EachStartMenuButtonOpensItsPanelAndBackReturns()
	{
		Menu();
		string[] buttons = { "ButtonCampaign", "ButtonSingleMission", "ButtonDuel", "ButtonMultiplayer", "ButtonHowToPlay", "ButtonOption", "ButtonAbout" };
		string[] panels = { "PanelCampaign", "PanelSingleMission", "PanelDuel", "PanelMultiplayer", "PanelHowToPlay", "PanelOption", "PanelAbout" };
		for (int i = 0; i < buttons.Length; i++)
		{
			Click(buttons[i]);
			// Multiplayer asks for a connection first (Internet.IsConnected), else a text popup.
			bool opens = buttons[i] != "ButtonMultiplayer" || Internet.IsConnected();
			Assert.True(opens == Active(panels[i]), buttons[i]);
			Assert.True(opens != Active("PanelStartMenu"), buttons[i]);
			Click(opens ? panels[i] + "/ButtonBack" : "PopUpText/ButtonOk");
			Assert.True(Active("PanelStartMenu"), buttons[i]);
			Assert.False(Active(panels[i]), buttons[i]);
		}
	}

	[Fact]
	public void FullScreenButtonTogglesAndEscapeQuits()
	{
		Menu();
		bool before = Screen.fullScreen;
		Click("ButtonFullScreen");
		Assert.Equal(!before, Screen.fullScreen);
		Click("ButtonFullScreen");
		Assert.Equal(before, Screen.fullScreen);
		Assert.False(host.Execute("key Escape"));
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void MapPointerOpensTheBriefingWhichCancelsOrPlays()
	{
		Menu();
		Click("ButtonSingleMission", "PanelSingleMission/Pointer3");
		Assert.Contains("popup: PopUpMap", Log);
		Assert.Equal("Mission 3. Swamp Monster", Text("PopUpMap/LabelMapName"));
		Assert.Equal(new[] { "14", "5", "5/+2", "15/+1", "5/+3", "Runes: 10  " },
			new[] { "Amber", "Guardian", "Runes", "Gold", "Meat", "MapVictoryCondition" }.Select(l => Text("PopUpMap/Label" + l)));
		List<bool> dots = Enumerable.Range(0, 15).Select(i => Active("DotsContainer/" + i + "/on")).ToList();
		Assert.Equal(Enumerable.Range(0, 15).Select(i => i < 11), dots);
		Click("PopUpMap/ButtonCancel");
		Assert.False(Active("PopUpMap"));
		Assert.Equal("Scene_2_Menu", Application.loadedLevelName);

		Click("PanelSingleMission/Pointer3", "PopUpMap/ButtonPlay");
		host.Wait(0.5f);
		Assert.Equal("Scene_3_Game", Application.loadedLevelName);
		Assert.Equal(GameConfig.Game_Type.SINGLE, GameConfig.InGame.GameTypeID);
		Assert.Equal(M.m03, GameConfig.InGame.MissionID);
		Assert.Equal(GameConfig.FieldsOfMission[M.m03].Length, host.Find("GUIManager/FieldsMap").transform.childCount);
	}

	// Hard, music off, both popups off; then a single game from the menu.
	[Fact]
	public void OptionsAreStoredAndTakeEffectInTheNextGame()
	{
		Menu();
		Click("ButtonOption");
		Click("PanelOption/ButtonLevelHardOff", "PanelOption/ButtonMusicOn", "PanelOption/ButtonPopupGodCardsOn", "PanelOption/ButtonPopupDroverOn");
		Assert.Equal(new[] { 2, 0, 0, 0 }, new[] { "LevelOfDifficulty", "Music", "PopupGodsCards", "PopupDrover" }.Select(k => Pref(k)));
		Assert.True(Active("PanelOption/ButtonLevelHardOn") && Active("PanelOption/ButtonMusicOff") && !Active("PanelOption/ButtonMusicOn"));
		Assert.False(GameConfig.PlayerPreferences.PopupGodsCards);
		Assert.False(GameConfig.PlayerPreferences.PopupDrover);
		try
		{
			Click("PanelOption/ButtonBack", "ButtonSingleMission", "PanelSingleMission/Pointer1", "PopUpMap/ButtonPlay");
			host.Wait(0.5f);
			// Fresh prefs: the first game asks the first-run question.
			Click("PopUpFirstRun/ButtonCancel");
			uint computerAmber = GameConfig.InGame.Players[1].Amber;
			Assert.False(SoundManager.MusicActive);
			Assert.Equal(2, GameConfig.PlayerPreferences.LevelOfDifficulty);

			for (int i = 0; i < 900 && GameConfig.InGame.CurrentPlayerIndex != 0; i++) host.Frame();
			Assert.Equal(0, GameConfig.InGame.CurrentPlayerIndex);
			uint field = GameConfig.InGame.Players[0].FieldIndex;
			int mark = Log.Length;
			Click("Player0/ButtonDrover");
			host.Wait(1f);
			Assert.DoesNotContain("popup: PopUpDrover", Log.Substring(mark));
			Assert.Equal(field + 1, GameConfig.InGame.Players[0].FieldIndex);

			// Hard gives the computer +6 Amber at the start.
			Assert.Equal(GameConfig.InitialUserSettingsOfMission[M.m01][0] + 6, computerAmber);
		}
		finally
		{
			GameConfig.PlayerPreferences.LevelOfDifficulty = 1;
		}
	}

	[Fact]
	public void RotationOffKeepsTheDuelScreenStill()
	{
		Menu();
		Click("ButtonOption", "PanelOption/ButtonRotateDeviceOn");
		Assert.Equal(0, Pref("RotateDevice"));
		Assert.False(GameConfig.PlayerPreferences.RotateDevice);
		Click("PanelOption/ButtonBack");
		// The first seat is drawn at random: start duels until seat 1 opens one (on, it turns the
		// screen to LandscapeRight).
		for (int i = 0; i < 30 && GameConfig.InGame.CurrentPlayerIndex != 1; i++)
		{
			if (i > 0) host.Start("Scene_2_Menu");
			Click("ButtonDuel", "PanelDuel/Pointer1", "PopUpMap/ButtonPlay");
			host.Wait(0.5f);
		}
		Assert.Equal(1, GameConfig.InGame.CurrentPlayerIndex);
		Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
	}

	[Fact]
	public void HowToPlayPagesForwardAndBackAndWraps()
	{
		Menu();
		Click("ButtonHowToPlay");
		host.Frame();
		Func<string> page = () => host.Find("PanelHowToPlay/Screen").renderer.material.mainTexture.name;
		Assert.Equal("Screens0", page());
		List<string> seen = new List<string>();
		for (int i = 0; i < 4; i++) { Click("PanelHowToPlay/ButtonNext"); seen.Add(page()); }
		Assert.Equal(new[] { "Screens1", "Screens2", "Screens3", "Screens0" }, seen);
		Click("PanelHowToPlay/ButtonPrev");
		Assert.Equal("Screens3", page());
		Click("PanelHowToPlay/ButtonPrev");
		Assert.Equal("Screens2", page());
	}

	[Fact]
	public void AboutShowsTheVersionLine()
	{
		Menu();
		Click("ButtonAbout");
		host.Frame();
		Assert.Equal("Amber Route: Full version" + GameConfig.NumberVersion, Text("PanelAbout/LabelVersion"));
	}

	// Visits 2 to 10 through About and back; the tenth brings the rating popup (no advertising in
	// the paid build). Maybe closes and leaves it unrated; No and Yes each store IsRated.
	[Fact]
	public void RatingPopupComesOnTheTenthVisit()
	{
		Menu();
		for (int visit = 2; visit <= 10; visit++)
		{
			Assert.False(Active("PopUpGameRating"), "visit " + visit);
			Click("ButtonAbout", "PanelAbout/ButtonBack");
			host.Wait(0.2f);
		}
		Assert.True(Active("PopUpGameRating"));
		Assert.DoesNotContain("PopUpGameAdvertising", Log);
		Click("PopUpGameRating/ButtonMaybe");
		Assert.False(Active("PopUpGameRating"));
		Assert.Equal(-1, Pref("IsRated"));
		Assert.False(GameConfig.PlayerPreferences.IsRated);

		foreach (string answer in new[] { "ButtonNo", "ButtonYes" })
		{
			Menu(() => GameConfig.iGPOP = 9);
			Assert.True(Active("PopUpGameRating"), answer);
			Click("PopUpGameRating/" + answer);
			Assert.False(Active("PopUpGameRating"), answer);
			Assert.Equal(1, Pref("IsRated"));
			Assert.True(GameConfig.PlayerPreferences.IsRated);
		}
		// Rated: the next tenth visit brings nothing.
		GameConfig.iGPOP = 9;
		Click("ButtonAbout", "PanelAbout/ButtonBack");
		host.Wait(0.2f);
		Assert.False(Active("PopUpGameRating"));
	}

	[Fact]
	public void FreeBuildGatesAnswerWithTheBuyingPopup()
	{
		Menu(() =>
		{
			GameConfig.PlayerPreferences.IsPaidVersion = false;
			PlayerPrefs.SetInt(GameConfig.preAppName + "EnabeldCampaignMission", 3);
		});
		try
		{
			Click("ButtonMultiplayer");
			Assert.True(Active("PopUpGameBuying"));
			Assert.False(Active("PanelMultiplayer"));
			Click("PopUpGameBuying/ButtonCancel");
			Assert.False(Active("PopUpGameBuying"));

			// mc02, m02 open their briefing; mc03 and m03 (and the duel's m03) want buying.
			foreach (string panel in new[] { "PanelCampaign", "PanelSingleMission", "PanelDuel" })
			{
				Click("Button" + (panel == "PanelCampaign" ? "Campaign" : panel == "PanelDuel" ? "Duel" : "SingleMission"));
				host.Wait(0.2f);
				Click(panel + "/Pointer2");
				Assert.True(Active("PopUpMap") && !Active("PopUpGameBuying"), panel);
				Click("PopUpMap/ButtonCancel", panel + "/Pointer3");
				Assert.True(Active("PopUpGameBuying") && !Active("PopUpMap"), panel);
				Click("PopUpGameBuying/ButtonCancel", panel + "/ButtonBack");
			}
			// Visits 2 to 4 were the backs above; the fifth, after About, brings the advertising.
			Assert.DoesNotContain("PopUpGameAdvertising", Log);
			Click("ButtonAbout");
			host.Frame();
			Assert.Equal("Amber Route: Free version" + GameConfig.NumberVersion, Text("PanelAbout/LabelVersion"));
			Click("PanelAbout/ButtonBack");
			host.Wait(0.2f);
			Assert.True(Active("PopUpGameAdvertising"));
			Click("PopUpGameAdvertising/ButtonCancel");
			Assert.False(Active("PopUpGameAdvertising"));
		}
		finally
		{
			GameConfig.PlayerPreferences.IsPaidVersion = true;
		}
	}

	// Each harness scene started by name, as "--scene NAME" does, and the one thing it does.
	[Theory]
	[InlineData("GUIManagerTest")]
	[InlineData("ManagerPopUpTest")]
	[InlineData("TestCardsDeck")]
	[InlineData("TestCardsDeck2")]
	[InlineData("TestChatWindow")]
	[InlineData("NewBehaviourScript")]
	[InlineData("SerializeHelper")]
	[InlineData("ComponentAnimatedValuesTest")]
	public void HarnessScene(string scene)
	{
		host = Harness.NewHost();
		GameConfig.InGame.Players.Clear();
		host.Start(scene);
		host.Frame();
		string[] lines = Log.Split('\n').Select(l => l.Trim()).ToArray();
		switch (scene)
		{
			case "GUIManagerTest": // sample values on the game's layout
				Assert.Equal(new[] { "48", "name0", "name1", "121", "32" },
					new[] { "GUIManager/LabelTimer", "Player0/NickLabel", "Player1/NickLabel", "Player0/PawnLabelAmber", "Player0/PawnLabelCaravan" }.Select(Text));
				Assert.Equal(GameConfig.FieldsOfMission[M.m02].Length, host.Find("FieldsMap").transform.childCount);
				break;
			case "ManagerPopUpTest": // the field popup for f01 on start
				Assert.True(Active("PopUpFields"));
				Assert.Contains("popup: PopUpFields | Coast", lines);
				break;
			case "TestCardsDeck": // N swaps player 0's first card for one from the deck
				int left = GameConfig.InGame.CardDeckNormal.ListCards.Count;
				Card first = GameConfig.InGame.Players[0].CardDeck.ListCards[0];
				host.Execute("key N");
				Assert.Equal(left - 1, GameConfig.InGame.CardDeckNormal.ListCards.Count);
				Assert.NotSame(first, GameConfig.InGame.Players[0].CardDeck.ListCards[0]);
				Assert.DoesNotContain("############", Log);
				break;
			case "TestCardsDeck2": // player 0's hand through a Hashtable and back
				string before = lines.Single(l => l.StartsWith("1 -> ")), after = lines.Single(l => l.StartsWith("2 -> "));
				Assert.Equal(6, before.Count(c => c == '_'));
				Assert.Equal(before.Substring(5), after.Substring(5));
				break;
			case "TestChatWindow": // typed line + Return goes to the history
				host.Execute("type hello");
				host.Execute("key Return");
				Assert.Contains("[area] hello\n", Engine.GuiItems);
				Assert.Contains("[field] ", Engine.GuiItems);
				break;
			case "NewBehaviourScript": // an editable text field
				host.Execute("type !");
				Assert.Contains("[field] Hello World!", Engine.GuiItems);
				break;
			case "SerializeHelper": // a deck through a Hashtable: its third card, 2
				Assert.Contains("2", lines);
				break;
			case "ComponentAnimatedValuesTest": // finds the scene's ComponentAnimatedValues
				Assert.NotNull(host.Find(scene).GetComponent<ComponentAnimatedValuesTest>().instanceComponentAnimatedValues);
				break;
		}
		// GUIManagerTest ends with UpdateView, which needs a dealt game.
		if (scene != "GUIManagerTest") Assert.DoesNotContain("Error:", Log);
	}
}
