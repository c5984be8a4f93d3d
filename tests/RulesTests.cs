using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using ID = GameConfig.Card_ID;
using M = GameConfig.Missions_ID;
using Deck = GameConfig.CardsDeck_Type;

/// <summary>
/// The rules through GameAction and GameTools, in a single game that the controller has dealt
/// (seat 0 moving), with both players' values evened out. Changes are written as "Gold+3" for seat
/// 0 and "eGold-3" for the enemy; everything not named must stay as it was.
/// </summary>
public class RulesTests
{
	static readonly string[] Names = { "Amber", "Escort", "Meat", "Gold", "Runes", "MeatGen", "GoldGen", "RunesGen", "Field", "Play", "Free", "Discard" };

	GUIManager gui;
	PlayerObject P { get { return GameConfig.InGame.Players[0]; } }
	PlayerObject E { get { return GameConfig.InGame.Players[1]; } }

	void NewGame(M mission, int pField = 6, int eField = 6, string setup = "") {
		gui = Harness.Game(GameConfig.Game_Type.SINGLE, mission);
		Assert.Same(gui, GameAction.gui);
		GameConfig.InGame.CurrentPlayerIndex = 0;
		foreach (PlayerObject p in GameConfig.InGame.Players) {
			p.Amber = p.Caravan = p.Meat = p.Gold = p.Runes = 10;
			p.MeatGeneration = p.GoldGeneration = p.RunesGeneration = 2;
			p.QueueToRip.ValueZero();
		}
		P.FieldIndex = (uint)pField;
		E.FieldIndex = (uint)eField;
		foreach (Match m in Tokens(setup)) Set(Seat(m), Array.IndexOf(Names, m.Groups[2].Value), long.Parse(m.Groups[4].Value));
	}

	static IEnumerable<Match> Tokens(string s) {
		return s.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(t => Regex.Match(t, @"^(e?)([A-Za-z]+)([-+=])(\d+)$"));
	}

	PlayerObject Seat(Match m) { return m.Groups[1].Value == "e" ? E : P; }

	static long[] Values(PlayerObject p) {
		QueueToRip q = p.QueueToRip;
		return new long[] { p.Amber, p.Caravan, p.Meat, p.Gold, p.Runes, p.MeatGeneration, p.GoldGeneration, p.RunesGeneration, p.FieldIndex, q.iPlayCard, q.iPlayCardNoPay, q.iRemoveCard };
	}

	static void Set(PlayerObject p, int i, long v) {
		switch (i) {
			case 0: p.Amber = (uint)v; break;
			case 1: p.Caravan = (uint)v; break;
			case 3: p.Gold = (uint)v; break;
			case 4: p.Runes = (uint)v; break;
			case 7: p.RunesGeneration = (uint)v; break;
			default: throw new ArgumentException(Names[i]);
		}
	}

	static string Describe(long[] v) { return string.Join(" ", Names.Select((n, i) => n + "=" + v[i])); }

	// Runs the action and compares both seats with the values before it plus the changes.
	void Expect(string changes, Action action) {
		long[][] want = { Values(P), Values(E) };
		foreach (Match m in Tokens(changes)) {
			Assert.True(m.Success, changes);
			want[Seat(m) == P ? 0 : 1][Array.IndexOf(Names, m.Groups[2].Value)] += (m.Groups[3].Value == "-" ? -1 : 1) * long.Parse(m.Groups[4].Value);
		}
		action();
		Assert.Equal(Describe(want[0]), Describe(Values(P)));
		Assert.Equal("e " + Describe(want[1]), "e " + Describe(Values(E)));
	}

	// On mc13 both pawns stand on Mountains (index 6), a kind no card asks about, and so do the
	// fields one back and two on; values 10, generations 2. Conditions that need another field or
	// value are in CardConditions.
	[Theory]
	[InlineData(ID.m01, "Meat+8 Field+1")] [InlineData(ID.m02, "Runes+6")] [InlineData(ID.m03, "eGold-3 eMeat-3")]
	[InlineData(ID.m04, "Gold+5 Runes+2")] [InlineData(ID.m05, "Gold+4 Play+1")] [InlineData(ID.m06, "eField-1")]
	[InlineData(ID.m07, "Amber-2 eAmber-2")] [InlineData(ID.m08, "Escort+1")] [InlineData(ID.m09, "eField-1")]
	[InlineData(ID.m10, "Gold+6")] [InlineData(ID.m11, "Amber+1")] [InlineData(ID.m12, "eEscort-1")]
	[InlineData(ID.m13, "eEscort-1")] [InlineData(ID.m14, "eEscort-2")] [InlineData(ID.m15, "RunesGen+1 Escort-2")]
	[InlineData(ID.m16, "eEscort-4")] [InlineData(ID.m17, "Amber+2 eAmber-2")] [InlineData(ID.m18, "MeatGen+1 Runes-3")]
	[InlineData(ID.m19, "eEscort-4 Play+1")] [InlineData(ID.m20, "eEscort-5")] [InlineData(ID.m21, "eAmber-5")]
	[InlineData(ID.m22, "Field+1 Escort+1")] [InlineData(ID.m23, "Escort-1 eEscort-7")] [InlineData(ID.m24, "Escort+3 Runes+3 Play+1")]
	[InlineData(ID.m25, "eEscort-3 eAmber-3")] [InlineData(ID.m26, "eEscort-3")] [InlineData(ID.m27, "eEscort-5 eField-1")]
	[InlineData(ID.m28, "eEscort-8 eGoldGen-1 eGold-5")] [InlineData(ID.m29, "eEscort-7 eAmber-5")] [InlineData(ID.m30, "eEscort-6")]
	[InlineData(ID.m31, "eEscort-10 eMeat-10 eField-2")] [InlineData(ID.m32, "MeatGen+1 eMeat-10 eField-3 Play+1")]
	[InlineData(ID.g01, "Meat+3")] [InlineData(ID.g02, "Gold+3")] [InlineData(ID.g03, "eGold-5")]
	[InlineData(ID.g04, "Meat+7 Escort-1 Play+1")] [InlineData(ID.g05, "Escort+1")] [InlineData(ID.g06, "eGold-1")]
	[InlineData(ID.g07, "Escort-1 eEscort-1 Play+1")] [InlineData(ID.g08, "Escort+2 eEscort-2")] [InlineData(ID.g09, "Field+1 Meat-3")]
	[InlineData(ID.g10, "Field+1 eGold+2")] [InlineData(ID.g11, "Escort+2 Meat+2")] [InlineData(ID.g12, "Escort+1 Runes+3 Meat+2")]
	[InlineData(ID.g13, "Escort+2")] [InlineData(ID.g14, "Amber+2")] [InlineData(ID.g15, "Field+1 Runes+4")]
	[InlineData(ID.g16, "Amber+1 Field+1")] [InlineData(ID.g17, "Field+2")] [InlineData(ID.g18, "eField-2")]
	[InlineData(ID.g19, "Amber+2 Escort+2")] [InlineData(ID.g20, "Escort+6")] [InlineData(ID.g21, "GoldGen+1")]
	[InlineData(ID.g22, "eAmber-3 eGold-3")] [InlineData(ID.g23, "Field+3 Meat-5")] [InlineData(ID.g24, "Amber+5 Gold+8 Runes+5 Escort-2")]
	[InlineData(ID.g25, "eMeatGen-1 eMeat-2")] [InlineData(ID.g26, "GoldGen+1")] [InlineData(ID.g27, "Field+2 Play+1")]
	[InlineData(ID.g28, "Field+2 Runes+9 eField-1")] [InlineData(ID.g29, "Escort+7 Field+2")] [InlineData(ID.g30, "Escort+9 Runes+5")]
	[InlineData(ID.g31, "Field+5 Runes-4 Meat-8 Escort-2 Amber-2")] [InlineData(ID.g32, "RunesGen+1 Amber+3")]
	[InlineData(ID.r01, "Runes+3 Play+1")] [InlineData(ID.r02, "Runes+1 Gold+1 Meat+1")] [InlineData(ID.r03, "Escort-1 Runes+8")]
	[InlineData(ID.r04, "Gold+2 eRunes-5")] [InlineData(ID.r05, "Meat+8")] [InlineData(ID.r06, "Field+1 Gold-4")]
	[InlineData(ID.r07, "Field-1 eField-1")] [InlineData(ID.r08, "eAmber-1 Play+1")] [InlineData(ID.r09, "Amber+1")]
	[InlineData(ID.r10, "Gold+7")] [InlineData(ID.r11, "Field+1")] [InlineData(ID.r12, "eEscort-2")]
	[InlineData(ID.r13, "Gold-3")] [InlineData(ID.r14, "")] [InlineData(ID.r15, "Meat-5 eField-1 Play+1")]
	[InlineData(ID.r16, "Gold+9")] [InlineData(ID.r17, "Field+2")] [InlineData(ID.r18, "eField-1")]
	[InlineData(ID.r19, "Amber+3")] [InlineData(ID.r20, "MeatGen+1 Amber-2")] [InlineData(ID.r21, "GoldGen+1")]
	[InlineData(ID.r22, "Field+2")] [InlineData(ID.r23, "RunesGen+1")] [InlineData(ID.r24, "eRunesGen-1")]
	[InlineData(ID.r25, "Field+3 Escort-2")] [InlineData(ID.r26, "eField-3")] [InlineData(ID.r27, "Amber+8 Gold+10")]
	[InlineData(ID.r28, "Field+3")] [InlineData(ID.r29, "Field+4")] [InlineData(ID.r30, "Field+3 eRunes-7")]
	[InlineData(ID.r31, "Amber+8 Gold+8 Meat+8")] [InlineData(ID.r32, "eAmber-5 eEscort-7")]
	[InlineData(ID.gm01, "eEscort-10 eAmber-10")] [InlineData(ID.gm02, "Runes-10 eEscort-10")] [InlineData(ID.gm03, "Free+2")]
	[InlineData(ID.gm04, "Runes+10 eRunes-10")] [InlineData(ID.gm05, "Escort-5 eEscort-5 Field-2 eField-2")] [InlineData(ID.gm06, "Field+4 eMeat-10")]
	[InlineData(ID.gm07, "Runes-10 Amber-5 Escort-1")] [InlineData(ID.gg01, "Play+3")] [InlineData(ID.gg02, "MeatGen+1 GoldGen+1")]
	[InlineData(ID.gg03, "Amber-9 eAmber-9")] [InlineData(ID.gg04, "Runes-10 Escort-10 eRunes-10 eEscort-10")] [InlineData(ID.gg06, "Gold-10 Meat-10 Field+5")]
	[InlineData(ID.gg07, "Amber-10 GoldGen-1")] [InlineData(ID.gr02, "Field+6")] [InlineData(ID.gr03, "Discard+3 Play+1")]
	[InlineData(ID.gr04, "Meat-1 MeatGen-1 eMeatGen-1")] [InlineData(ID.gr05, "Field+6 eField+2")] [InlineData(ID.gr06, "Runes-10")]
	[InlineData(ID.gr07, "Gold-10 Field+4")]
	public void CardChanges(ID card, string changes) {
		NewGame(M.mc13);
		Expect(changes, () => GameAction.TheCard(card, 0, true));
	}

	// m07: 1 Ruins (Tower), 2 Forest, 3 Swamp, 4 Monastery, 5-6 Mountains, 7 Hills, 8 Tumulus,
	// 9 Plain, 10 Bridge, 11 City, 12 Lake. m08: 3 Sacred Spot (Stones).
	[Theory]
	[InlineData(ID.m10, M.m07, 12, 5, "", "Gold+12")]
	[InlineData(ID.m11, M.m07, 7, 5, "", "Amber+2")]
	[InlineData(ID.m12, M.m07, 5, 12, "", "eEscort-1 eMeat-4")]
	[InlineData(ID.m13, M.m07, 5, 5, "eEscort=1", "eEscort-1 eAmber-3")]
	[InlineData(ID.m14, M.m07, 5, 3, "", "eEscort-5")]
	[InlineData(ID.m16, M.m07, 5, 5, "eEscort=1", "eEscort-1 eAmber-2")]
	[InlineData(ID.m20, M.m07, 5, 5, "eEscort=1", "eEscort-1 eMeat-5")]
	[InlineData(ID.m23, M.m07, 5, 5, "eEscort=1", "Escort-1 eEscort-1 eAmber-3")]
	[InlineData(ID.m25, M.m07, 5, 3, "", "eEscort-5 eAmber-3")]
	[InlineData(ID.m26, M.m07, 5, 3, "", "eEscort-3 eGold-5 eMeat-6 eRunes-4")]
	[InlineData(ID.m27, M.m07, 5, 2, "", "eEscort-10 eField-1")]
	[InlineData(ID.m30, M.m07, 5, 5, "eEscort=1", "eEscort-1 eAmber-6 eRunes-4")]
	[InlineData(ID.m32, M.m07, 5, 5, "Runes=4", "MeatGen+1 eMeat-10 eField-3 Runes+15 Play+1")]
	[InlineData(ID.g03, M.m07, 5, 1, "", "eGold-5 eEscort-1")]
	[InlineData(ID.g05, M.m07, 11, 5, "", "Escort+1 Runes+3")]
	[InlineData(ID.g06, M.m07, 5, 2, "", "eGold-5")]
	[InlineData(ID.g13, M.m07, 2, 5, "", "Escort+2 Meat+5")]
	[InlineData(ID.g26, M.m07, 7, 5, "", "GoldGen+1 Play+1")]
	[InlineData(ID.g30, M.m07, 11, 5, "", "Escort+14 Runes+5")]
	[InlineData(ID.r02, M.m07, 2, 5, "", "Runes+4 Gold+1 Meat+1")]
	[InlineData(ID.r10, M.m07, 1, 5, "", "Gold+11")]
	[InlineData(ID.r13, M.m07, 5, 5, "Amber=4", "Gold-3 Amber+5")]
	[InlineData(ID.r14, M.m07, 5, 5, "eRunes=11", "eRunes-11")]
	[InlineData(ID.r17, M.m07, 10, 5, "", "Field+2 Escort-2")]
	[InlineData(ID.r18, M.m07, 5, 11, "", "eField-1 eGold-4")]
	[InlineData(ID.r20, M.m07, 8, 5, "", "MeatGen+1 Amber-2 Gold+5")]
	[InlineData(ID.r22, M.m07, 5, 5, "", "Field+2 Amber+2")]
	[InlineData(ID.r23, M.m07, 2, 5, "", "RunesGen+1 Meat+10")]
	[InlineData(ID.r24, M.m07, 5, 4, "", "eRunesGen-1 eRunes-7")]
	[InlineData(ID.r26, M.m07, 5, 12, "", "eField-3 eMeat-3 eGold-2 eRunes-2")]
	[InlineData(ID.r28, M.m07, 5, 1, "", "Field+3 eRunes-10")]
	[InlineData(ID.r32, M.m07, 5, 7, "", "eAmber-5 eEscort-7 eField-3")]
	[InlineData(ID.gr05, M.m07, 5, 5, "eRunes=9", "Field+4")]
	[InlineData(ID.r16, M.m08, 3, 5, "", "Gold+9 Field+1")]
	[InlineData(ID.r31, M.m08, 3, 5, "", "Amber+8 Gold+8 Meat+8 Play+1")]
	[InlineData(ID.gg07, M.m08, 3, 5, "", "Amber-10 GoldGen-1 Field-2")]
	[InlineData(ID.gr06, M.m08, 3, 3, "", "Runes-10 Field-3 eField-3")]
	public void CardConditions(ID card, M mission, int pField, int eField, string setup, string changes) {
		NewGame(mission, pField, eField, setup);
		Expect(changes, () => GameAction.TheCard(card, 0, true));
	}

	[Theory]
	[InlineData(ID.m29, 6, 6, "eEscort=3 eAmber=2", "eEscort-3 eAmber-2")]
	[InlineData(ID.r29, 10, 6, "", "Field+2")]
	[InlineData(ID.g18, 6, 1, "", "eField-1")]
	public void LossesStopAtZeroAndMovesStayOnTheRoute(ID card, int pField, int eField, string setup, string changes) {
		NewGame(M.mc13, pField, eField, setup);
		Expect(changes, () => GameAction.TheCard(card, 0, true));
	}

	[Theory]
	[InlineData(ID.m16, false, "", "Meat-4 eEscort-4")]
	[InlineData(ID.m16, true, "", "eEscort-4")]
	[InlineData(ID.g18, false, "", "Gold-5 eField-2")]
	[InlineData(ID.gr02, false, "Runes=25", "Runes-20 Field+6")]
	public void PaysTheCostUnlessNoPay(ID card, bool noPay, string setup, string changes) {
		NewGame(M.mc13, 6, 6, setup);
		Expect(changes, () => GameAction.TheCard(card, 0, noPay));
	}

	[Theory]
	[InlineData(ID.gg05, Deck.NORMAL, "g20 g20", "Gold=30", "Gold-20 Escort+6")]
	[InlineData(ID.gr01, Deck.GOD_RUNES, "gr01 gr02", "Runes=30", "Runes-20 Escort+10 Field+6")]
	public void PullsACardAndPlaysItFree(ID card, Deck type, string deckCards, string setup, string changes) {
		NewGame(M.mc13, 6, 6, setup);
		CardsDeck deck = DeckOf(type);
		deck.ListCards = deckCards.Split(' ').Select(s => GameConfig.Cards[Enum.Parse<ID>(s)]).ToList();
		Expect(changes, () => GameAction.TheCard(card, 0, false));
		Assert.Single(deck.ListCards);
	}

	[Theory]
	[InlineData(84)]
	[InlineData(3)]
	public void EnemyHandIsExchangedWithTheNormalDeck(int deckCount) {
		NewGame(M.mc13);
		CardsDeck deck = GameConfig.InGame.CardDeckNormal;
		deck.ListCards.RemoveRange(deckCount, deck.ListCards.Count - deckCount);
		List<Card> oldHand = new List<Card>(E.CardDeck.ListCards);
		GameAction.TheCard(ID.r30, 0, true);
		Assert.Equal(6, E.CardDeck.ListCards.Count);
		Assert.Empty(E.CardDeck.ListCards.Intersect(oldHand));
		Assert.Equal(6, deck.ListCards.Intersect(oldHand).Count());
		// Every card of the game once: in the deck or in one of the hands.
		List<ID> all = deck.ListCards.Concat(P.CardDeck.ListCards).Concat(E.CardDeck.ListCards).Select(c => c.id).ToList();
		Assert.Equal(96, all.Count);
		Assert.Equal(96, all.Distinct().Count());
	}

	// The drover from the field before each kind; m08: 0 f01, 1 City, 2 Forest, 3 Sacred Spot,
	// 7 Hills, 8 Village. m07 as in CardConditions, 13 the named end.
	[Theory]
	[InlineData(M.m08, 0, "", "Amber-3 Field+1")]
	[InlineData(M.m08, 1, "", "Escort-2 Amber-3 Field+1 Meat+8 Runes+4")]
	[InlineData(M.m08, 2, "", "Escort-2 Amber-3 Field+1 MeatGen-1 GoldGen-1 RunesGen-1 eMeatGen-1 eGoldGen-1 eRunesGen-1")]
	[InlineData(M.m07, 0, "", "Escort-2 Amber-3 Field+1 Discard+2")]
	[InlineData(M.m07, 11, "Gold=11", "Escort-4 Amber-3 Field+1")]
	[InlineData(M.m07, 11, "eGold=11", "Escort-2 Amber-3 Field+1 eEscort-2")]
	[InlineData(M.m07, 11, "", "Escort-2 Amber-3 Field+1")]
	[InlineData(M.m07, 2, "", "Escort-3 Amber-3 Field+1")]
	[InlineData(M.m08, 7, "", "Escort-2 Amber-3 Field+1 eField+1")]
	[InlineData(M.m07, 4, "", "Escort-4 Amber-5 Field+1")]
	[InlineData(M.m07, 3, "RunesGen=1", "Escort-2 Amber-3 Field+1 Runes+5")]
	[InlineData(M.m07, 3, "eRunesGen=1", "Escort-2 Amber-3 Field+1 eRunes+5")]
	[InlineData(M.m07, 9, "", "Escort-2 Amber-3 Field+1 Gold+10")]
	[InlineData(M.m07, 6, "Amber=9", "Escort-2 Field+1")]
	[InlineData(M.m07, 6, "", "Escort-2 Amber-3 Field+1")]
	[InlineData(M.m07, 7, "", "Escort-2 Amber-3 Field+1 eDiscard+3")]
	[InlineData(M.m07, 8, "", "Escort-2 Amber-3 Field+1 eGoldGen+1")]
	[InlineData(M.m07, 12, "", "Escort-2 Amber-3 Field+1")]
	public void DroverPaysMovesAndTheFieldActs(M mission, int pField, string setup, string changes) {
		NewGame(mission, pField, 5, setup);
		Expect(changes, () => GameAction.TheFieldNext(gui));
	}

	[Fact]
	public void TumulusLeavesTheEnemysNextTurnToThreeDiscards() {
		NewGame(M.m07, 7, 5);
		GameAction.TheFieldNext(gui);
		QueueToRip q = E.QueueToRip;
		q.InitialSettings();
		Assert.Equal(new[] { 0, 0, 0, 0, 0, 3 }, new[] { q.iDrover, q.iPlayCard, q.iPlayCardNoPay, q.iPlayCardGods, q.iPlayCardGodsNoPay, q.iRemoveCard });
	}

	[Fact]
	public void IndicatorsShowTheValuesTheirChangesAndThePawns() {
		NewGame(M.mc13);
		Transform floating = ((ComponentAnimatedValues)UnityEngine.Object.FindObjectOfType(typeof(ComponentAnimatedValues))).transform;
		int shownBefore = floating.childCount;
		GameAction.TheCard(ID.g28, 0, false);
		GameAction.TheCard(ID.m28, 0, true);
		for (int seat = 0; seat < 2; seat++) {
			PlayerObject p = GameConfig.InGame.Players[seat];
			ComponentIndicator c = gui.GetPlayer(seat);
			Assert.Equal(new[] { p.Amber, p.Caravan, p.Meat, p.Gold, p.Runes }.Select(v => v.ToString()),
				new[] { c.PawnLabelAmber, c.PawnLabelCaravan, c.LabelUnitsMeat, c.LabelUnitsGold, c.LabelUnitsRunes }.Select(t => t.text));
			Assert.Equal(c.FieldsMap.PosField[(int)p.FieldIndex].x - 0.1f, c.Pawn.transform.position.x, 3);
		}
		Assert.Equal("+1", gui.GetPlayer(1).LabelUnitsGoldTurn.text);
		IEnumerable<string> shown = Enumerable.Range(shownBefore, floating.childCount - shownBefore).Select(i => floating.GetChild(i).GetComponent<TextMesh>().text).ToList();
		// g28: Gold -10 paid, Runes +9; m28: enemy Escort -8, Gold -5, Gold generation -1.
		Assert.Equal(new[] { "+9", "-1", "-10", "-5", "-8" }, shown.OrderBy(s => s, StringComparer.Ordinal));
	}

	[Theory]
	[InlineData(ID.m11, 3u, 0u, 0u, true)]
	[InlineData(ID.m11, 2u, 9u, 9u, false)]
	[InlineData(ID.g11, 9u, 2u, 9u, false)]
	[InlineData(ID.r11, 9u, 9u, 2u, false)]
	public void CardIsAvailableWhenResourcesCoverItsCost(ID card, uint meat, uint gold, uint runes, bool available) {
		NewGame(M.mc13);
		P.Meat = meat; P.Gold = gold; P.Runes = runes;
		Assert.Equal(available, GameTools.GetCardsAvailable(card));
	}

	// Hand g32, g01, r32, g02, r31, r01: with 10 of each, the slots 1, 3 and 5 are affordable.
	void DealHand() {
		P.CardDeck.ListCards = new[] { ID.g32, ID.g01, ID.r32, ID.g02, ID.r31, ID.r01 }.Select(id => GameConfig.Cards[id]).ToList();
	}

	static int[] Picks(Func<int> pick) { return Enumerable.Range(0, 300).Select(i => pick()).Distinct().OrderBy(i => i).ToArray(); }

	[Fact]
	public void ListsAndPaidPickHoldTheAffordableHandCards() {
		NewGame(M.mc13);
		DealHand();
		Assert.Equal(new[] { 1, 3, 5 }, GameTools.GetListCardIndexesForEnoughResources());
		Assert.Equal(new[] { ID.g01, ID.g02, ID.r01 }, GameTools.GetListCardForEnoughResources().Select(c => c.id));
		Assert.Equal(new[] { 1, 3, 5 }, Picks(() => GameTools.GetCardIndexForEnoughResources(true)));
		Assert.Equal(new[] { 1, 3, 5 }, Picks(() => GameTools.GetCardIndexForEnoughResources(false)));
		Assert.Equal(new[] { 1, 3, 5 }, Picks(() => GameTools.GetCardIndexForEnoughResources()));
		P.CardDeck.ListCards = P.CardDeck.ListCards.Where((c, i) => i % 2 == 0).ToList();
		Assert.Equal(-1, GameTools.GetCardIndexForEnoughResources(true));
		Assert.Equal(-1, GameTools.GetCardIndexForEnoughResources(false));
	}

	[Theory]
	[InlineData(Deck.GOD_MEAT, 20u, 19u, 19u, true)]
	[InlineData(Deck.GOD_MEAT, 19u, 20u, 20u, false)]
	[InlineData(Deck.GOD_GOLD, 19u, 20u, 19u, true)]
	[InlineData(Deck.GOD_RUNES, 20u, 20u, 19u, false)]
	public void GodDeckIsAvailableForItsKindsCost(Deck type, uint meat, uint gold, uint runes, bool available) {
		NewGame(M.mc13);
		P.Meat = meat; P.Gold = gold; P.Runes = runes;
		Assert.Equal(available, GameTools.GetCardsGodsAvailable(type));
	}

	[Fact]
	public void RandomGodCardComesFromItsDeckAndStaysThere() {
		NewGame(M.mc13);
		CardsDeck deck = GameConfig.InGame.CardDeckGodGold;
		deck.ListCards = new List<Card> { GameConfig.Cards[ID.gg03], GameConfig.Cards[ID.gg05] };
		IEnumerable<ID> drawn = Enumerable.Range(0, 100).Select(i => GameTools.GetRandomCardsGodsOfType(Deck.GOD_GOLD).id);
		Assert.Equal(new[] { ID.gg03, ID.gg05 }, drawn.Distinct().OrderBy(id => id));
		Assert.Equal(2, deck.ListCards.Count);
	}

	[Theory]
	[InlineData(Deck.GOD_MEAT, "gm07 gm05 gm02 gm04", ID.gm04)]
	[InlineData(Deck.GOD_GOLD, "gg07 gg03 gg02 gg01", ID.gg01)]
	[InlineData(Deck.GOD_RUNES, "gr06 gr04 gr07 gr03", ID.gr07)]
	public void HardComputerTakesTheBestGodCardLeft(Deck type, string deckCards, ID best) {
		NewGame(M.mc13);
		DeckOf(type).ListCards = deckCards.Split(' ').Select(s => GameConfig.Cards[Enum.Parse<ID>(s)]).ToList();
		Assert.Equal(best, GameTools.GetRandomTheBestCardGodsIDOfType(type));
	}

	static CardsDeck DeckOf(Deck type) {
		switch (type) {
			case Deck.NORMAL: return GameConfig.InGame.CardDeckNormal;
			case Deck.GOD_MEAT: return GameConfig.InGame.CardDeckGodMeat;
			case Deck.GOD_GOLD: return GameConfig.InGame.CardDeckGodGold;
			default: return GameConfig.InGame.CardDeckGodRunes;
		}
	}
}
