using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ExitGames.Client.Photon.LoadBalancing;
using UnityEngine;
using Xunit;

/// <summary>
/// The library parts of src/ (dialog controls, timers, tweens, sprites, decks, helpers), each driven
/// the way the game drives it, on the engine stand-in.
/// </summary>
public class LibraryTests
{
	// Dialog controls: built as the host's scenes build them, clicked through the pointer and touches.

	[Theory]
	[InlineData(false, "down up click")]
	[InlineData(true, "")]
	public void DialogButtonClickRaisesDownUpAndClickUnlessDisabled(bool disabled, string expected)
	{
		Harness.NewHost();
		Child(null, "Main Camera", typeof(Camera));
		DialogButton button = Button("ButtonPlay", "Play");
		List<string> events = new List<string>();
		button.OnButtonDown += b => events.Add("down");
		button.OnButtonUp += b => events.Add("up");
		button.OnButtonClick += b => events.Add("click");
		Engine.PointAt(button.gameObject);
		Engine.Frame(0.02f);
		button.SetDisabled(disabled);
		Engine.SetMouseButton(true);
		Engine.Frame(0.02f);
		bool pressedLook = button.buttonDown.gameObject.activeSelf;
		Engine.SetMouseButton(false);
		Engine.Frame(0.02f);
		Assert.Equal(expected, string.Join(" ", events));
		Assert.Equal(!disabled, pressedLook);
		Assert.False(button.buttonDown.gameObject.activeSelf);
	}

	[Fact]
	public void DialogCheckboxTogglesOnATouchReleasedOverIt()
	{
		Harness.NewHost();
		Child(null, "Main Camera", typeof(Camera));
		GameObject go = Child(null, "CheckboxMusic", typeof(BoxCollider));
		GameObject off = Child(go, "checkbox_off", typeof(MeshRenderer));
		GameObject on = Child(go, "checkbox_on", typeof(MeshRenderer));
		Child(go, "Label", typeof(TextMesh));
		DialogCheckbox box = go.AddComponent<DialogCheckbox>();
		int raised = 0;
		box.OnCheckboxSelected += c => raised++;
		Engine.PointAt(go);
		Touch(TouchPhase.Began);
		Assert.False(box.checboxSelected);
		Touch(TouchPhase.Ended);
		Assert.True(box.checboxSelected && on.activeSelf && !off.activeSelf);
		Engine.PointAt(null);
		Touch(TouchPhase.Ended);
		Assert.True(box.checboxSelected);
		Assert.Equal(1, raised);
	}

	[Fact]
	public void DialogSliderReportsTheTouchedValueAndSetValuePlacesTheThumb()
	{
		Harness.NewHost();
		Camera camera = Child(null, "Main Camera", typeof(Camera)).GetComponent<Camera>();
		GameObject go = Child(null, "SliderVolume", typeof(BoxCollider));
		go.transform.position = new Vector3(1f, 0f, 0f);
		go.GetComponent<BoxCollider>().size = new Vector3(2f, 0.5f, 1f);
		DialogSlider slider = go.AddComponent<DialogSlider>();
		slider.sliderThumb = Child(go, "Thumb", typeof(MeshRenderer)).transform;
		List<float> values = new List<float>();
		slider.OnSliderChangeValue = (s, v) => values.Add(v);
		Engine.PointAt(go);
		Vector2 at = camera.WorldToScreenPoint(new Vector3(1.5f, 0f, 0f));
		Touch(TouchPhase.Moved, at);
		Assert.Equal(0.5f, slider.sliderThumb.localPosition.x, 3);
		Assert.Equal((0.5f * 1.03f + 1f) / 2f, values.Last(), 3);
		slider.SetValue(0.25f);
		Assert.Equal(-0.515f, slider.sliderThumb.localPosition.x, 3);
		Touch(TouchPhase.Ended, at);
		Assert.InRange(values.Last(), 0.23f, 0.27f);
	}

	// Behaviours that run on the clock.

	[Fact]
	public void CountdownTimerCountsDownOnceASecondPausesAndResumes()
	{
		Harness.NewHost();
		CountdownTimer timer = new GameObject("CountdownTimer").AddComponent<CountdownTimer>();
		List<int> ticks = new List<int>();
		timer.OnCountdownTimerEvent += t => ticks.Add(t);
		timer.StartTimer(3);
		Run(2f);
		Assert.Equal(new[] { 3, 2, 1 }, ticks);
		timer.PauseTimer(true);
		Run(3f);
		Assert.Equal(3, ticks.Count);
		timer.PauseTimer(false);
		Run(6f);
		Assert.Equal(new[] { 3, 2, 1, 1, 0, -1, -2, -3 }, ticks);
	}

	[Fact]
	public void BaseGUIElementFadesInAndOutThenDeactivates()
	{
		Harness.NewHost();
		GameObject go = new GameObject("PopUpText");
		GameObject background = Child(go, "Background", typeof(MeshRenderer));
		BaseGUIElement element = go.AddComponent<BaseGUIElement>();
		Material material = background.renderer.material;
		element.Show();
		Run(0.25f);
		Assert.Equal(0.5f, material.color.a, 3);
		Run(0.25f);
		Assert.Equal(1f, material.color.a, 3);
		Assert.False(element.IsEventsDisabled());
		element.Hide();
		Assert.True(element.IsEventsDisabled());
		Run(0.25f);
		Assert.Equal(0.5f, material.color.a, 3);
		Assert.True(go.activeSelf);
		Run(0.25f);
		Assert.Equal(0f, material.color.a, 3);
		Assert.False(go.activeSelf || background.activeSelf);
	}

	[Theory]
	[InlineData(5, "+5")]
	[InlineData(-3, "-3")]
	public void ComponentAnimatedValuesFloatsTheSignedNumberThenRemovesIt(int value, string text)
	{
		Harness.NewHost();
		GameObject root = new GameObject("AnimatedValues");
		root.transform.position = new Vector3(0f, 0f, -1f);
		ComponentAnimatedValues animated = root.AddComponent<ComponentAnimatedValues>();
		animated.PrefabAnimatedValue = Engine.Prefab(Child(null, "AnimatedValue", typeof(TextMesh)));
		animated.SetValue(new Vector3(2f, 1f, 5f), value);
		GameObject shown = root.transform.GetChild(0).gameObject;
		Assert.Equal(text, shown.GetComponent<TextMesh>().text);
		Assert.Equal(value > 0 ? Color.white : Color.red, shown.renderer.material.color);
		Near(new Vector3(2f, 1f, -1f), shown.transform.position);
		Run(2.5f);
		Assert.True(shown == null);
		Assert.Equal(0, root.transform.childCount);
	}

	[Fact]
	public void BlinkObjectTogglesEveryHalfSecond()
	{
		Harness.NewHost();
		GameObject go = new GameObject("Blink");
		go.transform.position = new Vector3(1f, 2f, 3f);
		go.AddComponent<BlinkObject>();
		List<string> toggles = new List<string>();
		Vector3 last = go.transform.position;
		for (int frame = 1; frame <= 60; frame++)
		{
			Engine.Frame(0.03f);
			if (go.transform.position == last) continue;
			last = go.transform.position;
			toggles.Add(frame + ":" + last.z);
		}
		Assert.Equal(new[] { "17:-1000", "34:3", "51:-1000" }, toggles);
	}

	[Fact]
	public void SymbolMeshScatterPulsesTheScaleAndBack()
	{
		SymbolMesh symbol = Symbol();
		symbol.SetScatterAnim(1f);
		Run(0.5f);
		Assert.Equal(1.3f, symbol.transform.localScale.x, 3);
		Run(0.5f);
		Near(Vector3.one, symbol.transform.localScale);
	}

	[Fact]
	public void SymbolMeshHitFlashEndsOnGray()
	{
		SymbolMesh symbol = Symbol();
		symbol.SetHitAnim(1f);
		Run(1.25f);
		Assert.Equal(Color.gray, symbol.renderer.material.GetColor("_Emission"));
	}

	[Fact]
	public void SymbolMeshDimLastsUntilTheNextAnimation()
	{
		SymbolMesh symbol = Symbol();
		symbol.SetDim();
		Assert.Equal(new Color(0.5f, 0.5f, 0.5f, 0.6f), symbol.renderer.material.color);
		symbol.SetScatterAnim(1f);
		Assert.Equal(Color.white, symbol.renderer.material.color);
	}

	// GOTools.

	[Fact]
	public void GOToolsSetActiveStateReachesEveryDescendant()
	{
		GameObject[] tree = Tree();
		tree[2].SetActive(false);
		GOTools.SetActiveState(tree[0], true);
		Assert.All(tree, go => Assert.True(go.activeSelf));
		GOTools.SetActiveState(tree[0], false);
		Assert.All(tree, go => Assert.False(go.activeSelf));
	}

	[Fact]
	public void GOToolsSetScaleGivesEveryDescendantTheScale()
	{
		GameObject[] tree = Tree();
		GOTools.SetScale(tree[0], 0.5f);
		Assert.All(tree, go => Near(new Vector3(0.5f, 0.5f, 0.5f), go.transform.localScale));
	}

	[Fact]
	public void GOToolsTweenDelayRunCallsBackOnceAfterTheDelay()
	{
		Harness.NewHost();
		Probe probe = new GameObject("Target").AddComponent<Probe>();
		GOTools.TweenDelayRun(0.5f, "Ping", probe.gameObject, "turn");
		Run(0.375f);
		Assert.Empty(probe.Got);
		Run(0.125f);
		Assert.Equal(new object[] { "turn" }, probe.Got);
		Run(1f);
		Assert.Single(probe.Got);
	}

	// Sprites and texture coordinates.

	[Fact]
	public void CSpriteManagerLoadsAnAtlasAndItsSpritesApplyToObjects()
	{
		Harness.NewHost();
		CSpriteManager sprites = new GameObject("CSpriteManager").AddComponent<CSpriteManager>();
		sprites.LoadSprites("library_atlas");
		CSprite coin = sprites.GetSprite("library_atlas", "coin");
		Near(new Vector2(0f, 0.75f), coin.uvFrom);
		Near(new Vector2(0.25f, 1f), coin.uvTo);
		GameObject quad = Child(null, "Coin", typeof(MeshRenderer));
		coin.ApplyToGameObject(quad, 0);
		Near(new Vector2(0.25f, 0.25f), quad.renderer.material.mainTextureScale);
		Near(new Vector2(0f, 0.75f), quad.renderer.material.mainTextureOffset);
		Near(new Vector3(0.64f, 0.64f, 1f), quad.transform.localScale);
		CSprite gem = sprites.GetSprite("library_atlas", "gem");
		Assert.True(gem.IsTrimmed && !coin.IsTrimmed);
		Near(new Vector3(-0.9f, -0.45f, 0f), gem.meshOffset);
	}

	[Fact]
	public void UVCutterTurnsGridCellsIntoTilingAndOffset()
	{
		Texture2D sheet = new Texture2D(256, 512);
		Vector2 tiling = Vector2.zero, offset = Vector2.zero;
		UVCutter.GetUVFromID(sheet, 1, 0, 64f, 128f, ref tiling, ref offset);
		Near(new Vector2(0.25f, 0.25f), tiling);
		Near(new Vector2(0.25f, 0.75f), offset);
		UVCutter.GetUVFrom(sheet, 32, 0, 2, 1, 64f, 128f, ref tiling, ref offset);
		Near(new Vector2(0.625f, 0.5f), offset);
	}

	// Helpers with no engine behind them.

	[Fact]
	public void SerializeHelperTablesReadBackWhatWasWritten()
	{
		SerializeHelper helper = new SerializeHelper();
		int player = 0;
		int[] cards = new int[0];
		helper.DeserializeNewCardDeck(helper.SerializeNewCardDeck(22, new[] { 46, 34, 2, 113, 55, 59 }), ref player, ref cards);
		Assert.Equal(22, player);
		Assert.Equal(new[] { 46, 34, 2, 113, 55, 59 }, cards);
		Hashtable move = SerializeHelper.SerializeCMDPlayingCard(1, true, 3, 46, 55);
		Assert.Equal(new object[] { 1, true, 3, 46, 55 }, Enum.GetValues(typeof(CodeCMD)).Cast<CodeCMD>().Select(k => move[(byte)k]));
	}

	[Fact]
	public void RoomHelperNamesRoomsAfterTheLevelAndFindsOnesWithASeatFree()
	{
		string name = RoomHelper.GetNewNameRoomOfLevel("3");
		Assert.Matches("^3-[0-9a-z]{20}$", name);
		Assert.Equal("3", RoomHelper.GetAvaibleRoom(Room(name, 1, 2)));
		Assert.Null(RoomHelper.GetAvaibleRoom(Room(name, 2, 2)));
	}

	[Fact]
	public void CardsDeckDealsShuffledHandsWithoutRepeats()
	{
		CardsDeck deck = new CardsDeck(GameConfig.CardsDeck_Type.NORMAL);
		Assert.NotEqual(GameConfig.AllCardsDeck[GameConfig.CardsDeck_Type.NORMAL], deck.ListCards);
		CardsDeck hand = new CardsDeck(GameConfig.CardsDeck_Type.EMPTY);
		hand.AddCardsOnList(deck.RemoveCardsOnList(6));
		Assert.Equal(6, hand.ListCards.Count);
		Assert.Equal(90, deck.ListCards.Count);
		Assert.Equal(96, hand.ListCards.Concat(deck.ListCards).Select(c => c.id).Distinct().Count());
		Assert.Equal(96, GameConfig.AllCardsDeck[GameConfig.CardsDeck_Type.NORMAL].Count);
	}

	[Fact]
	public void CardsDeckHandSurvivesItsHashtable()
	{
		CardsDeck deck = new CardsDeck(GameConfig.CardsDeck_Type.NORMAL);
		CardsDeck mine = new CardsDeck(GameConfig.CardsDeck_Type.EMPTY), theirs = new CardsDeck(GameConfig.CardsDeck_Type.EMPTY);
		mine.AddCardsOnList(deck.RemoveCardsOnList(6));
		theirs.AddCardsOnList(deck.RemoveCardsOnList(6));
		mine.ListCards[5] = mine.ListCards[0]; // the same shared card in two slots
		theirs.SetCardsDeckFromHashtable(mine.GetCardsDeckAsHashtable());
		Assert.Equal(mine.ListCards.Select(c => c.id), theirs.ListCards.Select(c => c.id));
	}

	[Fact]
	public void CardsDeckExchangeGivesOtherCardsForTheHand()
	{
		CardsDeck deck = new CardsDeck(GameConfig.CardsDeck_Type.NORMAL);
		List<Card> hand = deck.RemoveCardsOnList(6);
		List<Card> drawn = deck.ExchangeCardsOnList(hand);
		Assert.Equal(6, drawn.Count);
		Assert.Equal(90, deck.ListCards.Count);
		Assert.Empty(drawn.Intersect(hand).Concat(drawn.Intersect(deck.ListCards)));
		Assert.All(hand, c => Assert.Contains(c, deck.ListCards));
	}

	[Fact]
	public void CardsDeckRemovesTheCardsOfTheGivenIds()
	{
		CardsDeck deck = new CardsDeck(GameConfig.CardsDeck_Type.NORMAL);
		GameConfig.Card_ID[] ids = { GameConfig.Card_ID.m05, GameConfig.Card_ID.r01, GameConfig.Card_ID.g32 };
		deck.RemoveCardsListOfCardsList(ids.Select(id => GameConfig.Cards[id]).ToList());
		Assert.Equal(93, deck.ListCards.Count);
		Assert.DoesNotContain(ids, id => deck.IsCardID(id));
	}

	[Fact]
	public void QueueToRipInitialSettingsGrantsATurnOnlyWhenEverythingIsSpent()
	{
		QueueToRip spent = new QueueToRip(), left = new QueueToRip();
		spent.ValueZero();
		spent.InitialSettings();
		Assert.Equal("1 1 1 1", Allowances(spent));
		left.ValueZero();
		left.iDrover = left.iRemoveCard = 1;
		left.InitialSettings();
		Assert.Equal("0 0 0 1", Allowances(left));
	}

	[Fact]
	public void NextPlayerStartsOnARandomSeatThenAlternates()
	{
		int current = GameConfig.InGame.CurrentPlayerIndex, inactive = GameConfig.InGame.InactivePlayerIndex;
		uint turn = GameConfig.InGame.NumberTurn;
		try
		{
			HashSet<int> starts = new HashSet<int>();
			for (int i = 0; i < 40; i++)
			{
				GameConfig.InGame.CurrentPlayerIndex = -1;
				starts.Add(GameConfig.InGame.NextPlayer());
			}
			Assert.Equal(new[] { 0, 1 }, starts.OrderBy(s => s));
			GameConfig.InGame.CurrentPlayerIndex = -1;
			GameConfig.InGame.NumberTurn = 0;
			int first = GameConfig.InGame.NextPlayer();
			Assert.Equal(1 - first, GameConfig.InGame.InactivePlayerIndex);
			Assert.Equal(1 - first, GameConfig.InGame.NextPlayer());
			Assert.Equal(first, GameConfig.InGame.InactivePlayerIndex);
			Assert.Equal(first, GameConfig.InGame.NextPlayer());
			Assert.Equal(3u, GameConfig.InGame.NumberTurn);
		}
		finally
		{
			GameConfig.InGame.CurrentPlayerIndex = current;
			GameConfig.InGame.InactivePlayerIndex = inactive;
			GameConfig.InGame.NumberTurn = turn;
		}
	}

	// Building blocks.

	class Probe : MonoBehaviour
	{
		public readonly List<object> Got = new List<object>();

		void Ping(object value)
		{
			Got.Add(value);
		}
	}

	static GameObject Child(GameObject parent, string name, params Type[] types)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		foreach (Type t in types) go.AddComponent(t);
		return go;
	}

	// The host's button: its collider, then the children it finds by name.
	static DialogButton Button(string name, string caption)
	{
		GameObject go = Child(null, name, typeof(BoxCollider));
		Child(go, "button_normal", typeof(MeshRenderer));
		Child(go, "button_down", typeof(MeshRenderer));
		Child(go, "TextButton", typeof(TextMesh)).GetComponent<TextMesh>().text = caption;
		return go.AddComponent<DialogButton>();
	}

	// A started symbol (its Start stops all animations, so animations begin after it).
	static SymbolMesh Symbol()
	{
		Harness.NewHost();
		GameObject go = Child(null, "Symbol", typeof(MeshRenderer), typeof(MeshFilter));
		go.transform.position = new Vector3(1f, 1f, 0f);
		SymbolMesh symbol = go.AddComponent<SymbolMesh>();
		Engine.Frame(0.125f);
		return symbol;
	}

	static GameObject[] Tree()
	{
		Harness.NewHost();
		GameObject root = new GameObject("LayerButtons");
		GameObject button = Child(root, "ButtonPlay");
		return new[] { root, button, Child(button, "button_normal", typeof(MeshRenderer)) };
	}

	// A lobby entry as the client's lobby list makes it; its setters belong to the client.
	static RoomInfo Room(string name, int players, byte max)
	{
		RoomInfo room = new RoomInfo();
		typeof(RoomInfo).GetProperty("Name").SetValue(room, name);
		typeof(RoomInfo).GetProperty("PlayerCount").SetValue(room, players);
		typeof(RoomInfo).GetProperty("MaxPlayers").SetValue(room, max);
		return room;
	}

	static string Allowances(QueueToRip q)
	{
		return q.iDrover + " " + q.iPlayCard + " " + q.iPlayCardGods + " " + q.iRemoveCard;
	}

	static void Touch(TouchPhase phase, Vector2? position = null)
	{
		Engine.SetTouches(new Touch { position = position ?? (Vector2)Input.mousePosition, phase = phase });
		Engine.Frame(0.02f);
		Engine.SetTouches();
	}

	static void Run(float seconds)
	{
		for (int i = (int)Math.Round(seconds / 0.125f); i > 0; i--) Engine.Frame(0.125f);
	}

	static void Near(Vector3 expected, Vector3 actual)
	{
		Vector3 d = expected - actual;
		Assert.True(Math.Abs(d.x) + Math.Abs(d.y) + Math.Abs(d.z) < 1e-4f, "expected " + expected + ", got " + actual);
	}
}
