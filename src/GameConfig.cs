/*
 * Holds the game's shared configuration and match state as static members: link and network
 * settings, player preferences, pop-up texts, the turn state of the match in progress, and lookup
 * tables keyed by enums for missions, board fields and cards. Because everything is static, every
 * part of the program reads and writes the same values without passing them around. Static field
 * initializers run in textual order, so Cards is filled before AllCardsDeck reads from it, and
 * InGame.LastGodsCard reaches into Cards on first use of InGame. During a match, InGame.NextPlayer
 * moves the turn by swapping CurrentPlayerIndex and InactivePlayerIndex between 0 and 1 and
 * counting turns.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// An ordinary class, but every member is static or a nested type, so its values exist once per
/// running app and are never tied to an instance; creating a GameConfig object would give access to
/// nothing extra.
/// </summary>
public class GameConfig {
    /// <summary>
    /// Writable static defaults: any code can overwrite them at runtime, and readers always see the
    /// last value assigned, not necessarily the one written here.
    /// </summary>
    public static string remote_config_photon_masterserveraddress = "app.exitgamescloud.com:5055";
    public static string remote_config_photon_appid = "YOUR_PHOTON_APP_ID";
	/// <summary>
	/// Starts as an empty string while the link fields around it start filled, so code reading it
	/// has to allow for the empty case until something assigns a value.
	/// </summary>
	public static string remote_config_adv_url_thumbnail = string.Empty;
	/// <summary>
	/// Links come in pairs split by the android and ios suffixes; this class only stores both and
	/// never chooses between them.
	/// </summary>
	public static string remote_config_adv_url_android = "https://play.google.com/store/apps/details?id=pl.bellevel.kingpin";
	public static string remote_config_adv_url_ios = "https://itunes.apple.com/us/app/the-kingpin/id598993700?ls=1&mt=8";
	/// <summary>
	/// The plain rating pair and the _free rating pair below are independent fields, so updating
	/// one pair leaves the other unchanged.
	/// </summary>
	public static string remote_config_rating_url_android = "https://play.google.com/store/apps/details?id=pl.bellevel.amberroute";
	public static string remote_config_rating_url_ios = "https://itunes.apple.com/us/app/amber-route/id605751988?ls=1&mt=8";
	public static string remote_config_rating_url_android_free = "https://play.google.com/store/apps/details?id=pl.bellevel.amberroutefree";
	public static string remote_config_rating_url_ios_free = "https://itunes.apple.com/us/app/amber-route-free/id609037995?l=pl&ls=1&mt=8";
	/// <summary>
	/// Starts with exactly the same strings as the plain rating pair above, but as separate fields;
	/// assigning a new rating link does not change these, and the other way round.
	/// </summary>
	public static string remote_config_buying_url_android = "https://play.google.com/store/apps/details?id=pl.bellevel.amberroute";
	public static string remote_config_buying_url_ios = "https://itunes.apple.com/us/app/amber-route/id605751988?ls=1&mt=8";
	/**Global point of play*/
	public static int iGPOP = 0;

	/// <summary>
	/// NONE is declared last, so its underlying value is 6 and default(SubMenu_Type) is SINGLE, not
	/// NONE. OpenSubMenu is therefore set to NONE explicitly; any other field of this type left
	/// uninitialized would mean SINGLE.
	/// </summary>
	public enum SubMenu_Type {SINGLE,CAMPAIGN,DUEL,GAME_CENTER,HOW_TO_PLAY, OPTION,NONE};

    /**Playes preferences, changable by user*/
    public struct PlayerPreferences
    {
        /// <summary>
        /// The struct holds only static fields, so it acts as a grouping name: an instance of
        /// PlayerPreferences would carry no data, and all readers share these values directly
        /// through the type.
        /// </summary>
        public static bool IsRated = false;
        /// <summary>
        /// Both flags start false, so until something assigns them the game counts as not rated and
        /// not a debug build.
        /// </summary>
        public static bool IsDebugVersion = false;
        public static string WEBPlayerName = string.Empty;
        public static string WEBPlayerGAData = "_";
        /// <summary>
        /// Two separate name slots with default text; nothing here checks them for empty or
        /// duplicate values, so both players may end up with the same name.
        /// </summary>
        public static string playerName0 = "PlayerName000";
        public static string playerName1 = "PlayerName001";
        /// <summary>
        /// Holds a readable placeholder phrase rather than an empty string, so code testing for "no
        /// email" must compare against this exact text.
        /// </summary>
        public static string email = "no email";
        /// <summary>
        /// A plain int with no range check here; any value, including negative ones, can be stored
        /// and must be handled by whoever reads it.
        /// </summary>
        public static int LevelOfDifficulty = 1;
        /// <summary>
        /// These preference flags default to true, so on a fresh start the behaviour they stand for
        /// begins switched on until the user or stored settings change them.
        /// </summary>
        public static bool PopupGodsCards = true;
        public static bool PopupDrover = true;
        public static bool RotateDevice = true;
        /// <summary>
        /// Starts true; nothing in this class sets it to false, so it stays true until other code
        /// assigns it.
        /// </summary>
        public static bool IsFirstRun = true;
        public static bool ShowMovie = true;
        /// <summary>
        /// Defaults to true, so without any assignment the game treats itself as the paid variant.
        /// </summary>
        public static bool IsPaidVersion = true;
    }

    /// <summary>
    /// Begins with a space, so appending it straight after other text keeps a gap, e.g. "X" +
    /// NumberVersion gives "X v1.0".
    /// </summary>
    public static string NumberVersion = " v1.0";
    /// <summary>
    /// Set to NONE explicitly because NONE is not the enum's zero value; see SubMenu_Type.
    /// </summary>
    public static SubMenu_Type OpenSubMenu = SubMenu_Type.NONE;
    /// <summary>
    /// The number carries no unit in this class; code using it decides whether it counts seconds or
    /// something else.
    /// </summary>
    public static int TimeOfTurn = 30;
    public static string preAppName = "AmberRoute";
    /// <summary>
    /// Both flags default to false; they are plain writable statics, so a change made during one
    /// match stays in effect for the next unless reset.
    /// </summary>
    public static bool EnemyCardsVisible = false;
    public static bool StateOnlyRemovedCard = false;
    /// <summary>
    /// Pop-up texts; some contain "\n" to force a second line in the dialog, so editing them should
    /// keep those breaks where the layout expects two lines.
    /// </summary>
    public static string TextPopUpCardsGodsUp = "To buy the Deity's Card pay:";
    /// <summary>
    /// Holds the same text as TextPopUpDroverDown, but as a separate field, so changing one
    /// confirmation text leaves the other as it was.
    /// </summary>
    public static string TextPopUpCardsGodsDown = "Are You sure you want \n to do this?";
    public static string TextPopUpDroverUp = "To move the Escort +1 \n you have to pay cost:";
    public static string TextPopUpDroverDown = "Are You sure you want \n to do this?";
    /// <summary>
    /// Win, lose and pause texts are fixed English strings, while mission and card descriptions in
    /// the tables below mix in Polish text.
    /// </summary>
    public static string TextPopUpGameOverWin = "Congratulations, you won!";
    public static string TextPopUpGameOverLose = "You lose.";
    public static string TextPopUpPauseInGame = "PAUSED";

    /// <summary>
    /// STOP is declared last (value 4), so default(ViewType) is AI_AI; InGame.View is set to STOP
    /// explicitly so that an untouched match state does not read as an AI-versus-AI game.
    /// </summary>
    public enum ViewType
    {
        AI_AI,//All players are controlled by AI
        PLAYER_AI,//The first player is controlled by local player, the second by AI
        PLAYER_PLAYER,//All players are controlled by local players(we have to slide mobile between each turn)
        PLAYER_NET, //We have to connect two players via network
        STOP //The brak beetween turns
    }

    /// <summary>
    /// Match state kept in static fields, so it outlives a single match: values stay as they were
    /// until something assigns them. NextPlayer relies on CurrentPlayerIndex being -1 at the start
    /// of a match to choose a random first player, so starting a new match without resetting it
    /// continues the old alternation.
    /// </summary>
    public struct InGame
    {
        /// <summary>
        /// Starts at STOP, the value for the pause between turns, rather than at the enum default
        /// AI_AI.
        /// </summary>
        public static ViewType View = ViewType.STOP;
        /// <summary>
        /// -1 marks a seat that has not been assigned yet; valid seats, like the player indices
        /// below, are expected to be 0 or 1.
        /// </summary>
        public static int MySeatNumber = -1;
        /// <summary>
        /// -1 means no turn has been handed out yet; NextPlayer treats exactly this value as the
        /// signal to pick the first player at random.
        /// </summary>
        public static int CurrentPlayerIndex = -1;

        /// <summary>
        /// Always the opposite of CurrentPlayerIndex once NextPlayer has run (0 when current is 1,
        /// 1 otherwise); it stays -1 only before the first call.
        /// </summary>
        public static int InactivePlayerIndex = -1;
        /// <summary>
        /// Counts NextPlayer calls, so after the first call it is 1. Being uint in C#'s default
        /// unchecked context, it would wrap from 4294967295 back to 0 rather than throw.
        /// </summary>
        public static uint NumberTurn = 0;

        /// <summary>
        /// Starts false and is a plain static, so a value set after one match carries into the next
        /// unless reset.
        /// </summary>
        public static bool MyRemachState = false;

        /// <summary>
        /// Starts at 0 with no unit fixed here; code that records the start of a level overwrites
        /// it.
        /// </summary>
        public static int StartLevelTime = 0;
        /// <summary>
        /// One List instance shared by every reader; clearing or filling it in place keeps every
        /// holder of the reference in step, while assigning a new list leaves old references
        /// pointing at the previous one.
        /// </summary>
        public static List<PlayerObject> Players = new List<PlayerObject>();
        /// <summary>
        /// The initializer looks up gg01 in GameConfig.Cards, which forces GameConfig's static
        /// tables to be built before InGame's fields. The lookup succeeds because gg01 has an
        /// entry; using a Card_ID without one, such as rev, would throw inside InGame's type
        /// initializer and make every later access to InGame fail with TypeInitializationException.
        /// </summary>
        public static Card LastGodsCard = GameConfig.Cards[Card_ID.gg01];

        /**Game mode*/
        public static Game_Type GameTypeID;

        /**Mission ID if game type is Campaign or Single*/
        public static Missions_ID MissionID;

        /**If I [Single Pasyer] am masterclient*/
        public static bool IsMasterClient;

        /**CardDeck number one*/
        public static CardsDeck CardDeckNormal;

        /**CardDeck number two.*/
        public static CardsDeck CardDeckGodRunes;

        /**CardDeck number two.*/
        public static CardsDeck CardDeckGodMeat;

        /**CardDeck number two.*/
        public static CardsDeck CardDeckGodGold;

        /// <summary>
        /// Advances the turn and returns the index of the player who moves now, always 0 or 1. The
        /// first call after CurrentPlayerIndex is -1 picks a random starter; later calls alternate.
        /// Trace: -1 becomes 0 or 1 at random; with 0 the next call gives 1 and InactivePlayerIndex
        /// 0, then 0 and 1. NumberTurn rises by one on every call, the first included.
        /// </summary>
        public static int NextPlayer() {
            // -1 is the only value that triggers the random pick; MySeatNumber and other fields
            // play no part in choosing the first player.
            if (CurrentPlayerIndex == -1)
            {
                // The int overload of UnityEngine.Random.Range excludes its upper bound, so
                // Range(0, 2) yields only 0 or 1.
                CurrentPlayerIndex = UnityEngine.Random.Range(0, 2);
            }
            else if (CurrentPlayerIndex == 0)
            {
                // Only an exact 0 maps to 1; every other value, including out-of-range ones such
                // as 5 or -2, falls to the else branch and becomes 0.
                CurrentPlayerIndex = 1;
            }
            else
            {
                CurrentPlayerIndex = 0;
            }

            // Derived after CurrentPlayerIndex is settled, so both indices always end up as the
            // pair 0/1 or 1/0 whichever branch ran above.
            if (CurrentPlayerIndex == 0)
            {
                InactivePlayerIndex = 1;
            }
            else
            {
                InactivePlayerIndex = 0;
            }

            // Incremented after the indices change, so the returned turn and the new count belong
            // together: the first call leaves NumberTurn at 1.
            NumberTurn++;

            // Returns the same value now stored in CurrentPlayerIndex, so callers can use either
            // the result or the field.
            return CurrentPlayerIndex;
        }
    }
///////////////////////////////////////////Global Config Dictionaries/////////////////////////////////
#region Dictionaries definition
    public enum Missions_ID
    {
        /// <summary>
        /// Declared in order, so m01 has value 0 and mc01 value 8. InGame.MissionID has no
        /// initializer and therefore starts as m01 until assigned. Missions_ID is the key of
        /// MissionVictoryCondition, FieldsOfMission, InitialUserSettingsOfMission, MissionName and
        /// MissionDescription; each lists all 28 missions, so a mission added here without entries
        /// would make indexer lookups throw KeyNotFoundException.
        /// </summary>
        m01,
        m02,
        m03,
        m04,
        m05,
        m06,
        m07,
        m08,
        /// <summary>
        /// The mc missions form a chain in FieldsOfMission: mcN starts on field fN and ends on
        /// f(N+1), so the finish of one is the start of the next. Chapter texts in
        /// MissionCampaignChapterDescription are keyed by int 1 to 4, not by Missions_ID, and no
        /// table in this class maps missions to chapters.
        /// </summary>
        mc01,
        mc02,
        mc03,
        mc04,
        mc05,
        mc06,
        mc07,
        mc08,
        mc09,
        mc10,
        mc11,
        mc12,
        mc13,
        mc14,
        mc15,
        mc16,
        mc17,
        mc18,
        mc19,
        mc20
    };

    /// <summary>
    /// Each mission maps to five ints in the order given by the comment inside the table. Most
    /// missions set one slot and leave the rest 0; m08, mc05, mc09, mc12 and mc14 set two, e.g. m08
    /// {12, 0, 10, 0, 0} sets the first and third. The arrays are created per entry but are
    /// writable, so changing an element alters that mission's goal for the rest of the run.
    /// </summary>
    public static Dictionary<Missions_ID, int[]> MissionVictoryCondition = new Dictionary<Missions_ID, int[]>() 
    {
//Gold, Runes, Meat or single Campaign
        {Missions_ID.m01, new int[] {0, 0, 0, 3, 0}},
        {Missions_ID.m02, new int[] {0, 0, 0, 6, 0}},
        {Missions_ID.m03, new int[] {10, 0, 0, 0, 0}},
        {Missions_ID.m04, new int[] {0, 0, 13, 0, 0}},
        {Missions_ID.m05, new int[] {0, 18, 0, 0, 0}},
        {Missions_ID.m06, new int[] {0, 0, 0, 0, 6}},
        {Missions_ID.m07, new int[] {0, 0, 0, 0, 8}},
        {Missions_ID.m08, new int[] {12, 0, 10, 0, 0}},
        {Missions_ID.mc01, new int[] {0, 0, 0, 5, 0}},
        {Missions_ID.mc02, new int[] {0, 0, 0, 0, 3}},
        { Missions_ID.mc03, new int[] { 0, 0, 10, 0, 0 } },
        { Missions_ID.mc04, new int[] { 0, 0, 0, 0, 5 } },
        { Missions_ID.mc05, new int[] { 12, 0, 0, 0, 1 } },
        { Missions_ID.mc06, new int[] { 0, 0, 0, 6, 0 } },
        { Missions_ID.mc07, new int[] { 0, 15, 0, 0, 0 } },
        { Missions_ID.mc08, new int[] { 0, 0, 0, 10, 0 } },
        { Missions_ID.mc09, new int[] { 15, 0, 0, 0, 5 } },
        { Missions_ID.mc10, new int[] { 0, 0, 0, 0, 6 } },
        { Missions_ID.mc11, new int[] { 0, 20, 0, 0, 0 } },
        { Missions_ID.mc12, new int[] { 10, 0, 0, 0, 4 } },
        { Missions_ID.mc13, new int[] { 0, 0, 0, 10, 0 } },
        { Missions_ID.mc14, new int[] { 0, 6, 0, 0, 1 } },
        { Missions_ID.mc15, new int[] { 0, 0, 0, 15, 0 } },
        { Missions_ID.mc16, new int[] { 0, 0, 13, 0, 0 } },
        { Missions_ID.mc17, new int[] { 0, 15, 0, 0, 0 } },
        { Missions_ID.mc18, new int[] { 0, 0, 0, 10, 0 } },
        { Missions_ID.mc19, new int[] { 0, 0, 0, 0, 8 } },
        { Missions_ID.mc20, new int[] { 0, 0, 0, 20, 0 } },
    };

    /// <summary>
    /// fa01 to fa13 take values 0 to 12 and f01 to f21 take 13 to 33. FieldDescription gives every
    /// fa value an effect text and every f value a place name, with f21 marked as the finish.
    /// </summary>
    public enum Fields_ID
    {
        /// <summary>
        /// The fa fields are the repeatable tiles placed between the start and end of a route;
        /// their rules text lives in FieldDescription, not in code here.
        /// </summary>
        fa01,
        fa02,
        fa03,
        fa04,
        fa05,
        fa06,
        fa07,
        fa08,
        fa09,
        fa10,
        fa11,
        fa12,
        fa13,
        /// <summary>
        /// f01 opens every m mission route and mc01's route, so it serves as the common starting
        /// point in FieldsOfMission.
        /// </summary>
        f01,
        f02,
        f03,
        f04,
        f05,
        f06,
        f07,
        f08,
        f09,
        f10,
        f11,
        f12,
        f13,
        f14,
        f15,
        f16,
        f17,
        f18,
        f19,
        f20,
        /// <summary>
        /// f21 closes every m mission route and mc20's route; its description in FieldDescription
        /// marks it as the finish.
        /// </summary>
        f21
    };

    /// <summary>
    /// Each mission maps to its ordered board route: the first and last entries are f fields, every
    /// entry between them is an fa tile, and tiles may repeat (mc01 uses fa02 three times). Routes
    /// grow with the mc number, from 10 entries for mc01 to 15 for mc16, while m routes run from
    /// f01 to f21 with 9 to 15 entries.
    /// </summary>
    public static Dictionary<Missions_ID, Fields_ID[]> FieldsOfMission = new Dictionary<Missions_ID, Fields_ID[]> 
    {
        {Missions_ID.mc01, new Fields_ID[] {Fields_ID.f01, Fields_ID.fa01, Fields_ID.fa10, Fields_ID.fa02, Fields_ID.fa03, Fields_ID.fa02, Fields_ID.fa06, Fields_ID.fa02, Fields_ID.fa05, Fields_ID.f02}},
        {Missions_ID.mc02, new Fields_ID[] {Fields_ID.f02, Fields_ID.fa02, Fields_ID.fa02, Fields_ID.fa06, Fields_ID.fa04, Fields_ID.fa01, Fields_ID.fa13, Fields_ID.fa02, Fields_ID.fa07, Fields_ID.f03}},
        {Missions_ID.mc03, new Fields_ID[] {Fields_ID.f03, Fields_ID.fa05, Fields_ID.fa02, Fields_ID.fa05, Fields_ID.fa01, Fields_ID.fa02, Fields_ID.fa11, Fields_ID.fa11, Fields_ID.fa10, Fields_ID.f04}},
        {Missions_ID.mc04, new Fields_ID[] {Fields_ID.f04, Fields_ID.fa11, Fields_ID.fa01, Fields_ID.fa02, Fields_ID.fa06, Fields_ID.fa05, Fields_ID.fa06, Fields_ID.fa09, Fields_ID.fa08, Fields_ID.f05}},
        {Missions_ID.mc05, new Fields_ID[] {Fields_ID.f05, Fields_ID.fa08, Fields_ID.fa04, Fields_ID.fa08, Fields_ID.fa07, Fields_ID.fa10, Fields_ID.fa12, Fields_ID.fa08, Fields_ID.fa11, Fields_ID.f06}},
        {Missions_ID.mc06, new Fields_ID[] {Fields_ID.f06, Fields_ID.fa11, Fields_ID.fa05, Fields_ID.fa02, Fields_ID.fa03, Fields_ID.fa13, Fields_ID.fa05, Fields_ID.fa06, Fields_ID.fa05, Fields_ID.fa05, Fields_ID.f07}},
        {Missions_ID.mc07, new Fields_ID[] {Fields_ID.f07, Fields_ID.fa05, Fields_ID.fa02, Fields_ID.fa02, Fields_ID.fa01, Fields_ID.fa13, Fields_ID.fa05, Fields_ID.fa10, Fields_ID.fa13, Fields_ID.fa12, Fields_ID.f08}},
        {Missions_ID.mc08, new Fields_ID[] {Fields_ID.f08, Fields_ID.fa02, Fields_ID.fa01, Fields_ID.fa07, Fields_ID.fa04, Fields_ID.fa03, Fields_ID.fa02, Fields_ID.fa08, Fields_ID.fa06, Fields_ID.fa06, Fields_ID.f09}},
        {Missions_ID.mc09, new Fields_ID[] {Fields_ID.f09, Fields_ID.fa06, Fields_ID.fa01, Fields_ID.fa12, Fields_ID.fa02, Fields_ID.fa05, Fields_ID.fa10, Fields_ID.fa05, Fields_ID.fa11, Fields_ID.fa08, Fields_ID.f10}},
        {Missions_ID.mc10, new Fields_ID[] {Fields_ID.f10, Fields_ID.fa08, Fields_ID.fa02, Fields_ID.fa10, Fields_ID.fa07, Fields_ID.fa06, Fields_ID.fa13, Fields_ID.fa09, Fields_ID.fa13, Fields_ID.fa10, Fields_ID.f11}},
        {Missions_ID.mc11, new Fields_ID[] {Fields_ID.f11, Fields_ID.fa10, Fields_ID.fa01, Fields_ID.fa06, Fields_ID.fa06, Fields_ID.fa04, Fields_ID.fa06, Fields_ID.fa03, Fields_ID.fa06, Fields_ID.fa05, Fields_ID.fa06, Fields_ID.fa02, Fields_ID.f12}},
        {Missions_ID.mc12, new Fields_ID[] {Fields_ID.f12, Fields_ID.fa02, Fields_ID.fa02, Fields_ID.fa06, Fields_ID.fa07, Fields_ID.fa04, Fields_ID.fa11, Fields_ID.fa09, Fields_ID.fa10, Fields_ID.fa12, Fields_ID.fa13, Fields_ID.fa12, Fields_ID.f13}},
        {Missions_ID.mc13, new Fields_ID[] {Fields_ID.f13, Fields_ID.fa12, Fields_ID.fa02, Fields_ID.fa11, Fields_ID.fa11, Fields_ID.fa08, Fields_ID.fa08, Fields_ID.fa10, Fields_ID.fa08, Fields_ID.fa08, Fields_ID.fa11, Fields_ID.fa13, Fields_ID.f14}},
        {Missions_ID.mc14, new Fields_ID[] {Fields_ID.f14, Fields_ID.fa13, Fields_ID.fa01, Fields_ID.fa02, Fields_ID.fa09, Fields_ID.fa06, Fields_ID.fa07, Fields_ID.fa11, Fields_ID.fa08, Fields_ID.fa06, Fields_ID.fa05, Fields_ID.fa10, Fields_ID.f15}},
        {Missions_ID.mc15, new Fields_ID[] {Fields_ID.f15, Fields_ID.fa01, Fields_ID.fa02, Fields_ID.fa04, Fields_ID.fa10, Fields_ID.fa02, Fields_ID.fa02, Fields_ID.fa06, Fields_ID.fa03, Fields_ID.fa12, Fields_ID.fa13, Fields_ID.fa11, Fields_ID.f16}},
        {Missions_ID.mc16, new Fields_ID[] {Fields_ID.f16, Fields_ID.fa13, Fields_ID.fa10, Fields_ID.fa05, Fields_ID.fa04, Fields_ID.fa06, Fields_ID.fa06, Fields_ID.fa13, Fields_ID.fa07, Fields_ID.fa10, Fields_ID.fa02, Fields_ID.fa03, Fields_ID.fa02, Fields_ID.fa02, Fields_ID.f17}},
        {Missions_ID.mc17, new Fields_ID[] {Fields_ID.f17, Fields_ID.fa07, Fields_ID.fa06, Fields_ID.fa03, Fields_ID.fa02, Fields_ID.fa04, Fields_ID.fa02, Fields_ID.fa11, Fields_ID.fa06, Fields_ID.fa11, Fields_ID.fa11, Fields_ID.fa02, Fields_ID.fa09, Fields_ID.fa08, Fields_ID.f18}},
        {Missions_ID.mc18, new Fields_ID[] {Fields_ID.f18, Fields_ID.fa08, Fields_ID.fa11, Fields_ID.fa06, Fields_ID.fa04, Fields_ID.fa06, Fields_ID.fa05, Fields_ID.fa03, Fields_ID.fa06, Fields_ID.fa06, Fields_ID.fa07, Fields_ID.fa05, Fields_ID.fa06, Fields_ID.fa02, Fields_ID.f19}},
        {Missions_ID.mc19, new Fields_ID[] {Fields_ID.f19, Fields_ID.fa02, Fields_ID.fa06, Fields_ID.fa01, Fields_ID.fa02, Fields_ID.fa12, Fields_ID.fa05, Fields_ID.fa09, Fields_ID.fa02, Fields_ID.fa11, Fields_ID.fa13, Fields_ID.fa10, Fields_ID.fa11, Fields_ID.fa02, Fields_ID.f20}},
        {Missions_ID.mc20, new Fields_ID[] {Fields_ID.f20, Fields_ID.fa02, Fields_ID.fa07, Fields_ID.fa03, Fields_ID.fa11, Fields_ID.fa13, Fields_ID.fa08, Fields_ID.fa08, Fields_ID.fa12, Fields_ID.fa04, Fields_ID.fa01, Fields_ID.fa05, Fields_ID.fa09, Fields_ID.fa08, Fields_ID.f21}},
        {Missions_ID.m01, new Fields_ID[] {Fields_ID.f01, Fields_ID.fa06, Fields_ID.fa02, Fields_ID.fa10, Fields_ID.fa01, Fields_ID.fa11, Fields_ID.fa05, Fields_ID.fa03, Fields_ID.f21}},
        {Missions_ID.m02, new Fields_ID[] {Fields_ID.f01, Fields_ID.fa09, Fields_ID.fa12, Fields_ID.fa07, Fields_ID.fa06, Fields_ID.fa06, Fields_ID.fa04, Fields_ID.fa13, Fields_ID.fa08, Fields_ID.fa10, Fields_ID.fa08, Fields_ID.f21}},
        {Missions_ID.m03, new Fields_ID[] {Fields_ID.f01, Fields_ID.fa13, Fields_ID.fa02, Fields_ID.fa03, Fields_ID.fa02, Fields_ID.fa07, Fields_ID.fa10, Fields_ID.fa06, Fields_ID.fa12, Fields_ID.fa06, Fields_ID.f21}},
        {Missions_ID.m04, new Fields_ID[] {Fields_ID.f01, Fields_ID.fa05, Fields_ID.fa06, Fields_ID.fa05, Fields_ID.fa02, Fields_ID.fa01, Fields_ID.fa11, Fields_ID.fa08, Fields_ID.fa13, Fields_ID.fa04, Fields_ID.fa05, Fields_ID.f21}},
        {Missions_ID.m05, new Fields_ID[] {Fields_ID.f01, Fields_ID.fa13, Fields_ID.fa10, Fields_ID.fa13, Fields_ID.fa02, Fields_ID.fa13, Fields_ID.fa03, Fields_ID.fa09, Fields_ID.fa02, Fields_ID.fa06, Fields_ID.fa12, Fields_ID.fa05, Fields_ID.f21}},
        {Missions_ID.m06, new Fields_ID[] {Fields_ID.f01, Fields_ID.fa02, Fields_ID.fa02, Fields_ID.fa04, Fields_ID.fa02, Fields_ID.fa13, Fields_ID.fa13, Fields_ID.fa01, Fields_ID.fa11, Fields_ID.fa12, Fields_ID.fa02, Fields_ID.fa10, Fields_ID.f21}},
        {Missions_ID.m07, new Fields_ID[] {Fields_ID.f01, Fields_ID.fa04, Fields_ID.fa02, Fields_ID.fa06, Fields_ID.fa09, Fields_ID.fa08, Fields_ID.fa08, Fields_ID.fa11, Fields_ID.fa12, Fields_ID.fa13, Fields_ID.fa10, Fields_ID.fa01, Fields_ID.fa05, Fields_ID.f21}},
        {Missions_ID.m08, new Fields_ID[] {Fields_ID.f01, Fields_ID.fa01, Fields_ID.fa02, Fields_ID.fa03, Fields_ID.fa10, Fields_ID.fa12, Fields_ID.fa04, Fields_ID.fa11, Fields_ID.fa07, Fields_ID.fa13, Fields_ID.fa02, Fields_ID.fa08, Fields_ID.fa05, Fields_ID.fa08, Fields_ID.f21}}
    };


    /// <summary>
    /// The declared order MEAT, GOLD, RUNES matches the order of the three int slots passed to each
    /// Card in Cards: meat cards fill the first slot, gold the second, runes the third.
    /// </summary>
    public enum Units_Type
    {
        MEAT,
        GOLD,
        RUNES,
        /// <summary>
        /// No card in Cards is created with NONE, so it only serves where no resource type applies.
        /// </summary>
        NONE
    };

    /// <summary>
    /// 118 values: rev plus 32 each of m, g and r cards and 7 each of gm, gg and gr. Cards and
    /// CardDescription hold the other 117 but not rev, so looking rev up through their indexers
    /// throws KeyNotFoundException.
    /// </summary>
    public enum Card_ID
    {
        /// <summary>
        /// rev is the zero value, so default(Card_ID) and any uninitialized Card_ID field equal
        /// rev, the one id with no entry in Cards.
        /// </summary>
        rev,
        /// <summary>
        /// In Cards, m01 to m32 are MEAT cards whose first int slot rises with the number: 0 for
        /// m01 to m03, 1 for m04 to m07, then up to 15 for m32, with the other two slots 0 and the
        /// flag false.
        /// </summary>
        m01,
        m02,
        m03,
        m04,
        m05,
        m06,
        m07,
        m08,
        m09,
        m10,
        m11,
        m12,
        m13,
        m14,
        m15,
        m16,
        m17,
        m18,
        m19,
        m20,
        m21,
        m22,
        m23,
        m24,
        m25,
        m26,
        m27,
        m28,
        m29,
        m30,
        m31,
        m32,
        /// <summary>
        /// g01 to g32 repeat the meat pattern in the second slot as GOLD cards: 0 for g01 to g03,
        /// rising to 15 for g32.
        /// </summary>
        g01,
        g02,
        g03,
        g04,
        g05,
        g06,
        g07,
        g08,
        g09,
        g10,
        g11,
        g12,
        g13,
        g14,
        g15,
        g16,
        g17,
        g18,
        g19,
        g20,
        g21,
        g22,
        g23,
        g24,
        g25,
        g26,
        g27,
        g28,
        g29,
        g30,
        g31,
        g32,
        /// <summary>
        /// r01 to r32 repeat the same pattern in the third slot as RUNES cards. AllCardsDeck's
        /// NORMAL list holds all 96 m, g and r cards, ordered runes first, then meat, then gold.
        /// </summary>
        r01,
        r02,
        r03,
        r04,
        r05,
        r06,
        r07,
        r08,
        r09,
        r10,
        r11,
        r12,
        r13,
        r14,
        r15,
        r16,
        r17,
        r18,
        r19,
        r20,
        r21,
        r22,
        r23,
        r24,
        r25,
        r26,
        r27,
        r28,
        r29,
        r30,
        r31,
        r32,
        /// <summary>
        /// gm01 to gm07 are MEAT cards with 20 in the meat slot and the flag true; the flag is true
        /// only for the gm, gg and gr cards. They form the GOD_MEAT list in AllCardsDeck and are
        /// not in the NORMAL list.
        /// </summary>
        gm01,
        gm02,
        gm03,
        gm04,
        gm05,
        gm06,
        gm07,
        /// <summary>
        /// gg01 to gg07 are GOLD cards with 20 in the gold slot and the flag true, and form the
        /// GOD_GOLD list; gg01 is also the starting value of InGame.LastGodsCard.
        /// </summary>
        gg01,
        gg02,
        gg03,
        gg04,
        gg05,
        gg06,
        gg07,
        /// <summary>
        /// gr01 to gr07 are RUNES cards with 20 in the runes slot and the flag true, and form the
        /// GOD_RUNES list in AllCardsDeck.
        /// </summary>
        gr01,
        gr02,
        gr03,
        gr04,
        gr05,
        gr06,
        /// <summary>
        /// The trailing comma after the last member is allowed by C# and changes no values.
        /// </summary>
        gr07,
    };
    /// <summary>
    /// Each mission maps to eight uint values; writing the size as new uint[8] makes the compiler
    /// reject an entry with more or fewer than eight initializers. uint keeps the values from being
    /// negative, and subtracting past zero would wrap in an unchecked context.
    /// </summary>
    public static Dictionary<Missions_ID, uint[]> InitialUserSettingsOfMission = new Dictionary<Missions_ID, uint[]>()
    {
        {Missions_ID.mc01, new uint[8] {15, 5, 2, 2, 2, 10, 10, 10}},
        {Missions_ID.mc02, new uint[8] {15, 7, 2, 2, 2, 10, 10, 5}},
        {Missions_ID.mc03, new uint[8] {14, 5, 2, 2, 2, 8, 15, 8}},
        {Missions_ID.mc04, new uint[8] {14, 8, 2, 2, 1, 7, 9, 12}},
        {Missions_ID.mc05, new uint[8] {13, 5, 1, 2, 1, 13, 10, 13}},
        {Missions_ID.mc06, new uint[8] {14, 8, 1, 3, 1, 15, 8, 15}},
        {Missions_ID.mc07, new uint[8] {13, 5, 2, 1, 2, 12, 8, 13}},
        {Missions_ID.mc08, new uint[8] {14, 6, 2, 2, 1, 11, 11, 11}},
        {Missions_ID.mc09, new uint[8] {14, 5, 1, 2, 2, 15, 10, 9}},
        {Missions_ID.mc10, new uint[8] {13, 5, 3, 1, 1, 5, 15, 13}},
        {Missions_ID.mc11, new uint[8] {13, 6, 1, 2, 2, 5, 10, 17}},
        {Missions_ID.mc12, new uint[8] {13, 7, 2, 2, 1, 10, 10, 12}},
        {Missions_ID.mc13, new uint[8] {13, 6, 2, 1, 2, 13, 10, 9}},
        {Missions_ID.mc14, new uint[8] {12, 5, 1, 4, 1, 14, 3, 14}},
        {Missions_ID.mc15, new uint[8] {12, 4, 1, 1, 3, 5, 20, 1}},
        {Missions_ID.mc16, new uint[8] {12, 5, 1, 2, 2, 8, 8, 8}},
        {Missions_ID.mc17, new uint[8] {11, 6, 2, 2, 1, 5, 7, 12}},
        {Missions_ID.mc18, new uint[8] {12, 8, 1, 1, 3, 8, 7, 9}},
        {Missions_ID.mc19, new uint[8] {11, 4, 2, 1, 1, 2, 11, 11}},
        {Missions_ID.mc20, new uint[8] {10, 5, 1, 1, 1, 7, 7, 7}},
        {Missions_ID.m01, new uint[8] {15, 7, 2, 2, 2, 10, 10, 10}},
        {Missions_ID.m02, new uint[8] {14, 6, 2, 2, 2, 12, 8, 10}},
        {Missions_ID.m03, new uint[8] {14, 5, 2, 1, 3, 5, 15, 5}},
        {Missions_ID.m04, new uint[8] {14, 5, 2, 3, 1, 4, 4, 12}},
        {Missions_ID.m05, new uint[8] {14, 5, 3, 1, 2, 3, 7, 10}},
        {Missions_ID.m06, new uint[8] {13, 6, 1, 2, 2, 16, 2, 2}},
        {Missions_ID.m07, new uint[8] {13, 5, 3, 1, 1, 11, 4, 5}},
        {Missions_ID.m08, new uint[8] {12, 4, 1, 2, 1, 7, 5, 8}}
    };

    /// <summary>
    /// Each value has a list in AllCardsDeck: NORMAL has 96 cards, each god type 7, and EMPTY an
    /// empty list, so a lookup by any value of this enum finds a list. Those lists are single
    /// shared instances, so removing cards from one in place changes it for every later reader.
    /// </summary>
    public enum CardsDeck_Type
    {
        NORMAL,
        GOD_RUNES,
        GOD_MEAT,
        GOD_GOLD,
        /// <summary>
        /// Maps to a list with no cards, so code taking this deck gets an empty List rather than
        /// null.
        /// </summary>
        EMPTY
    };

    /// <summary>
    /// NONE is the first value, so default(Game_Type) is NONE and InGame.GameTypeID, which has no
    /// initializer, reads NONE until a mode is chosen.
    /// </summary>
    public enum Game_Type
    {
        NONE,
        SINGLE,
        CAMPAIGN,
        DUEL,
        /// <summary>
        /// The names match SubMenu_Type but the numbers do not: Game_Type.SINGLE is 1 while
        /// SubMenu_Type.SINGLE is 0, so converting between the two enums by casting their ints
        /// shifts the mode by one, e.g. (Game_Type)SubMenu_Type.CAMPAIGN gives SINGLE.
        /// </summary>
        GAME_CENTER
    };

    //All existing in the game card are in this dictionary.
    public static Dictionary<Card_ID, Card> Cards = new Dictionary<Card_ID, Card>()
    {		 
        {Card_ID.m01, new Card(Card_ID.m01, Units_Type.MEAT, 0, 0, 0, false)},
        {Card_ID.m02, new Card(Card_ID.m02, Units_Type.MEAT, 0, 0, 0, false)},
        {Card_ID.m03, new Card(Card_ID.m03, Units_Type.MEAT, 0, 0, 0, false)},
        {Card_ID.m04, new Card(Card_ID.m04, Units_Type.MEAT, 1, 0, 0, false)},
        {Card_ID.m05, new Card(Card_ID.m05, Units_Type.MEAT, 1, 0, 0, false)},
        {Card_ID.m06, new Card(Card_ID.m06, Units_Type.MEAT, 1, 0, 0, false)},
        {Card_ID.m07, new Card(Card_ID.m07, Units_Type.MEAT, 1, 0, 0, false)},
        {Card_ID.m08, new Card(Card_ID.m08, Units_Type.MEAT, 2, 0, 0, false)},
        {Card_ID.m09, new Card(Card_ID.m09, Units_Type.MEAT, 2, 0, 0, false)},
        {Card_ID.m10, new Card(Card_ID.m10, Units_Type.MEAT, 2, 0, 0, false)},
        {Card_ID.m11, new Card(Card_ID.m11, Units_Type.MEAT, 3, 0, 0, false)},
        {Card_ID.m12, new Card(Card_ID.m12, Units_Type.MEAT, 3, 0, 0, false)},
        {Card_ID.m13, new Card(Card_ID.m13, Units_Type.MEAT, 3, 0, 0, false)},
        {Card_ID.m14, new Card(Card_ID.m14, Units_Type.MEAT, 4, 0, 0, false)},
        {Card_ID.m15, new Card(Card_ID.m15, Units_Type.MEAT, 4, 0, 0, false)},
        {Card_ID.m16, new Card(Card_ID.m16, Units_Type.MEAT, 4, 0, 0, false)},
        {Card_ID.m17, new Card(Card_ID.m17, Units_Type.MEAT, 5, 0, 0, false)},
        {Card_ID.m18, new Card(Card_ID.m18, Units_Type.MEAT, 5, 0, 0, false)},
        {Card_ID.m19, new Card(Card_ID.m19, Units_Type.MEAT, 6, 0, 0, false)},
        {Card_ID.m20, new Card(Card_ID.m20, Units_Type.MEAT, 6, 0, 0, false)},
        {Card_ID.m21, new Card(Card_ID.m21, Units_Type.MEAT, 7, 0, 0, false)},
        {Card_ID.m22, new Card(Card_ID.m22, Units_Type.MEAT, 7, 0, 0, false)},
        {Card_ID.m23, new Card(Card_ID.m23, Units_Type.MEAT, 8, 0, 0, false)},
        {Card_ID.m24, new Card(Card_ID.m24, Units_Type.MEAT, 8, 0, 0, false)},
        {Card_ID.m25, new Card(Card_ID.m25, Units_Type.MEAT, 9, 0, 0, false)},
        {Card_ID.m26, new Card(Card_ID.m26, Units_Type.MEAT, 9, 0, 0, false)},
        {Card_ID.m27, new Card(Card_ID.m27, Units_Type.MEAT, 10, 0, 0, false)},
        {Card_ID.m28, new Card(Card_ID.m28, Units_Type.MEAT, 10, 0, 0, false)},
        {Card_ID.m29, new Card(Card_ID.m29, Units_Type.MEAT, 11, 0, 0, false)},
        {Card_ID.m30, new Card(Card_ID.m30, Units_Type.MEAT, 12, 0, 0, false)},
        {Card_ID.m31, new Card(Card_ID.m31, Units_Type.MEAT, 13, 0, 0, false)},
        {Card_ID.m32, new Card(Card_ID.m32, Units_Type.MEAT, 15, 0, 0, false)},

        {Card_ID.g01, new Card(Card_ID.g01, Units_Type.GOLD, 0, 0, 0, false)},
        {Card_ID.g02, new Card(Card_ID.g02, Units_Type.GOLD, 0, 0, 0, false)},
        {Card_ID.g03, new Card(Card_ID.g03, Units_Type.GOLD, 0, 0, 0, false)},
        {Card_ID.g04, new Card(Card_ID.g04, Units_Type.GOLD, 0, 1, 0, false)},
        {Card_ID.g05, new Card(Card_ID.g05, Units_Type.GOLD, 0, 1, 0, false)},
        {Card_ID.g06, new Card(Card_ID.g06, Units_Type.GOLD, 0, 1, 0, false)},
        {Card_ID.g07, new Card(Card_ID.g07, Units_Type.GOLD, 0, 1, 0, false)},
        {Card_ID.g08, new Card(Card_ID.g08, Units_Type.GOLD, 0, 2, 0, false)},
        {Card_ID.g09, new Card(Card_ID.g09, Units_Type.GOLD, 0, 2, 0, false)},
        {Card_ID.g10, new Card(Card_ID.g10, Units_Type.GOLD, 0, 2, 0, false)},
        {Card_ID.g11, new Card(Card_ID.g11, Units_Type.GOLD, 0, 3, 0, false)},
        {Card_ID.g12, new Card(Card_ID.g12, Units_Type.GOLD, 0, 3, 0, false)},
        {Card_ID.g13, new Card(Card_ID.g13, Units_Type.GOLD, 0, 3, 0, false)},
        {Card_ID.g14, new Card(Card_ID.g14, Units_Type.GOLD, 0, 4, 0, false)},
        {Card_ID.g15, new Card(Card_ID.g15, Units_Type.GOLD, 0, 4, 0, false)},
        {Card_ID.g16, new Card(Card_ID.g16, Units_Type.GOLD, 0, 4, 0, false)},
        {Card_ID.g17, new Card(Card_ID.g17, Units_Type.GOLD, 0, 5, 0, false)},
        {Card_ID.g18, new Card(Card_ID.g18, Units_Type.GOLD, 0, 5, 0, false)},
        {Card_ID.g19, new Card(Card_ID.g19, Units_Type.GOLD, 0, 6, 0, false)},
        {Card_ID.g20, new Card(Card_ID.g20, Units_Type.GOLD, 0, 6, 0, false)},
        {Card_ID.g21, new Card(Card_ID.g21, Units_Type.GOLD, 0, 7, 0, false)},
        {Card_ID.g22, new Card(Card_ID.g22, Units_Type.GOLD, 0, 7, 0, false)},
        {Card_ID.g23, new Card(Card_ID.g23, Units_Type.GOLD, 0, 8, 0, false)},
        {Card_ID.g24, new Card(Card_ID.g24, Units_Type.GOLD, 0, 8, 0, false)},
        {Card_ID.g25, new Card(Card_ID.g25, Units_Type.GOLD, 0, 9, 0, false)},
        {Card_ID.g26, new Card(Card_ID.g26, Units_Type.GOLD, 0, 9, 0, false)},
        {Card_ID.g27, new Card(Card_ID.g27, Units_Type.GOLD, 0, 10, 0, false)},
        {Card_ID.g28, new Card(Card_ID.g28, Units_Type.GOLD, 0, 10, 0, false)},
        {Card_ID.g29, new Card(Card_ID.g29, Units_Type.GOLD, 0, 11, 0, false)},
        {Card_ID.g30, new Card(Card_ID.g30, Units_Type.GOLD, 0, 12, 0, false)},
        {Card_ID.g31, new Card(Card_ID.g31, Units_Type.GOLD, 0, 13, 0, false)},
        {Card_ID.g32, new Card(Card_ID.g32, Units_Type.GOLD, 0, 15, 0, false)},

        {Card_ID.r01, new Card(Card_ID.r01, Units_Type.RUNES, 0, 0, 0, false)},
        {Card_ID.r02, new Card(Card_ID.r02, Units_Type.RUNES, 0, 0, 0, false)},
        {Card_ID.r03, new Card(Card_ID.r03, Units_Type.RUNES, 0, 0, 0, false)},
        {Card_ID.r04, new Card(Card_ID.r04, Units_Type.RUNES, 0, 0, 1, false)},
        {Card_ID.r05, new Card(Card_ID.r05, Units_Type.RUNES, 0, 0, 1, false)},
        {Card_ID.r06, new Card(Card_ID.r06, Units_Type.RUNES, 0, 0, 1, false)},
        {Card_ID.r07, new Card(Card_ID.r07, Units_Type.RUNES, 0, 0, 1, false)},
        {Card_ID.r08, new Card(Card_ID.r08, Units_Type.RUNES, 0, 0, 2, false)},
        {Card_ID.r09, new Card(Card_ID.r09, Units_Type.RUNES, 0, 0, 2, false)},
        {Card_ID.r10, new Card(Card_ID.r10, Units_Type.RUNES, 0, 0, 2, false)},
        {Card_ID.r11, new Card(Card_ID.r11, Units_Type.RUNES, 0, 0, 3, false)},
        {Card_ID.r12, new Card(Card_ID.r12, Units_Type.RUNES, 0, 0, 3, false)},
        {Card_ID.r13, new Card(Card_ID.r13, Units_Type.RUNES, 0, 0, 3, false)},
        {Card_ID.r14, new Card(Card_ID.r14, Units_Type.RUNES, 0, 0, 4, false)},
        {Card_ID.r15, new Card(Card_ID.r15, Units_Type.RUNES, 0, 0, 4, false)},
        {Card_ID.r16, new Card(Card_ID.r16, Units_Type.RUNES, 0, 0, 4, false)},
        {Card_ID.r17, new Card(Card_ID.r17, Units_Type.RUNES, 0, 0, 5, false)},
        {Card_ID.r18, new Card(Card_ID.r18, Units_Type.RUNES, 0, 0, 5, false)},
        {Card_ID.r19, new Card(Card_ID.r19, Units_Type.RUNES, 0, 0, 6, false)},
        {Card_ID.r20, new Card(Card_ID.r20, Units_Type.RUNES, 0, 0, 6, false)},
        {Card_ID.r21, new Card(Card_ID.r21, Units_Type.RUNES, 0, 0, 7, false)},
        {Card_ID.r22, new Card(Card_ID.r22, Units_Type.RUNES, 0, 0, 7, false)},
        {Card_ID.r23, new Card(Card_ID.r23, Units_Type.RUNES, 0, 0, 8, false)},
        {Card_ID.r24, new Card(Card_ID.r24, Units_Type.RUNES, 0, 0, 8, false)},
        {Card_ID.r25, new Card(Card_ID.r25, Units_Type.RUNES, 0, 0, 9, false)},
        {Card_ID.r26, new Card(Card_ID.r26, Units_Type.RUNES, 0, 0, 9, false)},
        {Card_ID.r27, new Card(Card_ID.r27, Units_Type.RUNES, 0, 0, 10, false)},
        {Card_ID.r28, new Card(Card_ID.r28, Units_Type.RUNES, 0, 0, 10, false)},
        {Card_ID.r29, new Card(Card_ID.r29, Units_Type.RUNES, 0, 0, 11, false)},
        {Card_ID.r30, new Card(Card_ID.r30, Units_Type.RUNES, 0, 0, 12, false)},
        {Card_ID.r31, new Card(Card_ID.r31, Units_Type.RUNES, 0, 0, 13, false)},
        {Card_ID.r32, new Card(Card_ID.r32, Units_Type.RUNES, 0, 0, 15, false)},

        {Card_ID.gm01, new Card(Card_ID.gm01, Units_Type.MEAT, 20, 0, 0, true)},
        {Card_ID.gm02, new Card(Card_ID.gm02, Units_Type.MEAT, 20, 0, 0, true)},
        {Card_ID.gm03, new Card(Card_ID.gm03, Units_Type.MEAT, 20, 0, 0, true)},
        {Card_ID.gm04, new Card(Card_ID.gm04, Units_Type.MEAT, 20, 0, 0, true)},
        {Card_ID.gm05, new Card(Card_ID.gm05, Units_Type.MEAT, 20, 0, 0, true)},
        {Card_ID.gm06, new Card(Card_ID.gm06, Units_Type.MEAT, 20, 0, 0, true)},
        {Card_ID.gm07, new Card(Card_ID.gm07, Units_Type.MEAT, 20, 0, 0, true)},

        {Card_ID.gg01, new Card(Card_ID.gg01, Units_Type.GOLD, 0, 20, 0, true)},
        {Card_ID.gg02, new Card(Card_ID.gg02, Units_Type.GOLD, 0, 20, 0, true)},
        {Card_ID.gg03, new Card(Card_ID.gg03, Units_Type.GOLD, 0, 20, 0, true)},
        {Card_ID.gg04, new Card(Card_ID.gg04, Units_Type.GOLD, 0, 20, 0, true)},
        {Card_ID.gg05, new Card(Card_ID.gg05, Units_Type.GOLD, 0, 20, 0, true)},
        {Card_ID.gg06, new Card(Card_ID.gg06, Units_Type.GOLD, 0, 20, 0, true)},
        {Card_ID.gg07, new Card(Card_ID.gg07, Units_Type.GOLD, 0, 20, 0, true)},

        {Card_ID.gr01, new Card(Card_ID.gr01, Units_Type.RUNES, 0, 0, 20, true)},
        {Card_ID.gr02, new Card(Card_ID.gr02, Units_Type.RUNES, 0, 0, 20, true)},
        {Card_ID.gr03, new Card(Card_ID.gr03, Units_Type.RUNES, 0, 0, 20, true)},
        {Card_ID.gr04, new Card(Card_ID.gr04, Units_Type.RUNES, 0, 0, 20, true)},
        {Card_ID.gr05, new Card(Card_ID.gr05, Units_Type.RUNES, 0, 0, 20, true)},
        {Card_ID.gr06, new Card(Card_ID.gr06, Units_Type.RUNES, 0, 0, 20, true)},
        {Card_ID.gr07, new Card(Card_ID.gr07, Units_Type.RUNES, 0, 0, 20, true)}
    };

    //Dictionary with CardDeck
    public static Dictionary<CardsDeck_Type, List<Card>> AllCardsDeck = new Dictionary<CardsDeck_Type, List<Card>>()
    {
        { CardsDeck_Type.NORMAL, new List<Card>() {
Cards[Card_ID.r01],
Cards[Card_ID.r02],
Cards[Card_ID.r03],
Cards[Card_ID.r04],
Cards[Card_ID.r05],
Cards[Card_ID.r06],
Cards[Card_ID.r07],
Cards[Card_ID.r08],
Cards[Card_ID.r09],
Cards[Card_ID.r10],
Cards[Card_ID.r11],
Cards[Card_ID.r12],
Cards[Card_ID.r13],
Cards[Card_ID.r14],
Cards[Card_ID.r15],
Cards[Card_ID.r16],
Cards[Card_ID.r17],
Cards[Card_ID.r18],
Cards[Card_ID.r19],
Cards[Card_ID.r20],
Cards[Card_ID.r21],
Cards[Card_ID.r22],
Cards[Card_ID.r23],
Cards[Card_ID.r24],
Cards[Card_ID.r25],
Cards[Card_ID.r26],
Cards[Card_ID.r27],
Cards[Card_ID.r28],
Cards[Card_ID.r29],
Cards[Card_ID.r30],
Cards[Card_ID.r31],
Cards[Card_ID.r32],

Cards[Card_ID.m01],
Cards[Card_ID.m02],
Cards[Card_ID.m03],
Cards[Card_ID.m04],
Cards[Card_ID.m05],
Cards[Card_ID.m06],
Cards[Card_ID.m07],
Cards[Card_ID.m08],
Cards[Card_ID.m09],
Cards[Card_ID.m10],
Cards[Card_ID.m11],
Cards[Card_ID.m12],
Cards[Card_ID.m13],
Cards[Card_ID.m14],
Cards[Card_ID.m15],
Cards[Card_ID.m16],
Cards[Card_ID.m17],
Cards[Card_ID.m18],
Cards[Card_ID.m19],
Cards[Card_ID.m20],
Cards[Card_ID.m21],
Cards[Card_ID.m22],
Cards[Card_ID.m23],
Cards[Card_ID.m24],
Cards[Card_ID.m25],
Cards[Card_ID.m26],
Cards[Card_ID.m27],
Cards[Card_ID.m28],
Cards[Card_ID.m29],
Cards[Card_ID.m30],
Cards[Card_ID.m31],
Cards[Card_ID.m32],

Cards[Card_ID.g01],
Cards[Card_ID.g02],
Cards[Card_ID.g03],
Cards[Card_ID.g04],
Cards[Card_ID.g05],
Cards[Card_ID.g06],
Cards[Card_ID.g07],
Cards[Card_ID.g08],
Cards[Card_ID.g09],
Cards[Card_ID.g10],
Cards[Card_ID.g11],
Cards[Card_ID.g12],
Cards[Card_ID.g13],
Cards[Card_ID.g14],
Cards[Card_ID.g15],
Cards[Card_ID.g16],
Cards[Card_ID.g17],
Cards[Card_ID.g18],
Cards[Card_ID.g19],
Cards[Card_ID.g20],
Cards[Card_ID.g21],
Cards[Card_ID.g22],
Cards[Card_ID.g23],
Cards[Card_ID.g24],
Cards[Card_ID.g25],
Cards[Card_ID.g26],
Cards[Card_ID.g27],
Cards[Card_ID.g28],
Cards[Card_ID.g29],
Cards[Card_ID.g30],
Cards[Card_ID.g31],
Cards[Card_ID.g32]} },
{ CardsDeck_Type.GOD_RUNES, new List<Card>() {
Cards[Card_ID.gr01],
Cards[Card_ID.gr02],
Cards[Card_ID.gr03],
Cards[Card_ID.gr04],
Cards[Card_ID.gr05],
Cards[Card_ID.gr06],
Cards[Card_ID.gr07]} },
{ CardsDeck_Type.GOD_MEAT, new List<Card>() {
Cards[Card_ID.gm01],
Cards[Card_ID.gm02],
Cards[Card_ID.gm03],
Cards[Card_ID.gm04],
Cards[Card_ID.gm05],
Cards[Card_ID.gm06],
Cards[Card_ID.gm07]} },
{ CardsDeck_Type.GOD_GOLD, new List<Card>() {
Cards[Card_ID.gg01],
Cards[Card_ID.gg02],
Cards[Card_ID.gg03],
Cards[Card_ID.gg04],
Cards[Card_ID.gg05],
Cards[Card_ID.gg06],
Cards[Card_ID.gg07]}},
{CardsDeck_Type.EMPTY, new List<Card>()}
    };

    //Names of Missions
    public static Dictionary<Missions_ID, string> MissionName = new Dictionary<Missions_ID, string>() {
        {Missions_ID.m01, "Mission 1. Bet"},
        {Missions_ID.m02, "Mission 2. Race for the Amber Pint"},
        {Missions_ID.m03, "Mission 3. Swamp Monster"},
        {Missions_ID.m04, "Mission 4. Cursed Treasures"},
        {Missions_ID.m05, "Mission 5. Good Deed"},
        {Missions_ID.m06, "Mission 6. Peasant's Rebellion"},
        {Missions_ID.m07, "Mission 7. Diabolical Duet"},
        {Missions_ID.m08, "Mission 8. The Lady in Black"},
        {Missions_ID.mc01, "Mission 1. Merchant's Village"},
        {Missions_ID.mc02, "Mission 2. Forces of Evil"},
        {Missions_ID.mc03, "Mission 3. Amber Tears"},
        {Missions_ID.mc04, "Mission 4. Brigands"},
        {Missions_ID.mc05, "Mission 5. Creepy Castle"},
        {Missions_ID.mc06, "Mission 6. The Annoyed Witch"},
        {Missions_ID.mc07, "Mission 7. Man-eating Bear"},
        {Missions_ID.mc08, "Mission 8. The Amber Room"},
        { Missions_ID.mc09, "Mission 9. The Witch Mountain"},
        { Missions_ID.mc10, "Mission 10. To the Rescue!"},
        { Missions_ID.mc11, "Mission 11. Famine"},
        { Missions_ID.mc12, "Mission 12. Body Snatchers"},
        { Missions_ID.mc13, "Mission 13. The Collector"},
        { Missions_ID.mc14, "Mission 14. Amber Tincture"},
        { Missions_ID.mc15, "Mission 15. Contract with Vibius"},
        { Missions_ID.mc16, "Mission 16. Turned into Oaks"},
        { Missions_ID.mc17, "Mission 17. Troubles in the Mines"},
        { Missions_ID.mc18, "Mission 18. Flood"},
        { Missions_ID.mc19, "Mission 19. Eye for an Eye"},
        { Missions_ID.mc20, "Mission 20. King's Favor"},
    };

    //Description of Missions
    public static Dictionary<Missions_ID, string> MissionDescription = new Dictionary<Missions_ID, string>() {
        {Missions_ID.m01, "Opis: Wygraj zakład i dotrzyj do zamku przed swoim rywalem."},
        {Missions_ID.m02, "Opis: Wygraj wyścig. Przeprowadź karawanę przez niebezpieczne tereny."},
        {Missions_ID.m03, "Opis: Dostarcz do zamku runy, niezbędne do przegnania trzyokiego potwora pożerającego ludzkie zwłoki."},
        {Missions_ID.m04, "Opis: Zwróć przeklęte złoto do opuszczonego zamku."},
        {Missions_ID.m05, "Opis: Dowieź mięso przeznaczone dla głodujących górników."},
        {Missions_ID.m06, "Opis: Pomóż stłumić bunt szalonych chłopów, działajacych pod wpływem czarnej magii."},
        {Missions_ID.m07, "Opis: Rozpraw się z wiedźmą Żarnichą i czarownikiem Piroświechem."},
        {Missions_ID.m08, "Opis: Przepędź ducha pojawiającego się na zamkowych murach. Dostarcz bursztyny do budowy krypty i odpraw rytuał."},
        {Missions_ID.mc01, "Opis: Przeprowadź bezpiecznie swoją karawanę przez puszczę i dojedź do Kupieckiej Osady przed swoim rywalem."},
        { Missions_ID.mc02, "Opis: Dojedź przed swym przeciwnikiem do Przeklętej Karczmy by wspomóc kołodzieja w walce z czartami."},
        { Missions_ID.mc03, "Opis: Uprzedź swego rywala i doprowadź swą karawanę do Młyna gdzie mieszka kobieta której łzy zamieniają się w bursztyny."},
        { Missions_ID.mc04, "Opis: Uratuj karawanę kupca Alberta. Dotrzyj do Zbójeckiej Kryjówki i rozpraw się z rabusiami."},
        { Missions_ID.mc05, "Opis: Udaj się do Upiornego Zamczyska i wezwij Ducha Bursztynu składając stosowną ofiarę."},
        { Missions_ID.mc06, "Opis: Udobruchaj wiedźmę Wawrzychę która zesłała na wieśniaków plagę wrzodów. Dojedź do Rybackiej Osady i zanieś czarownicy bursztynowy naszyjnik, który przewozisz w jednym z worów."},
        { Missions_ID.mc07, "Opis: Zastaw pułapkę na niedźwiedzia grasującego w okolicy Sadyb Smolarzy."},
        { Missions_ID.mc08, "Opis: Wyprzedź konkurencję. Dostarcz jantar do Mglistej Twierdzy."},
        { Missions_ID.mc09, "Opis: Zapewnij bezpieczeństwo twoim karawanom. Udaj się na pertraktacje na Górę Czarownic."},
        { Missions_ID.mc10, "Opis: Rusz w sukurs swemu kompanowi. Dotrzyj do jego Dworu przed swym rywalem i jego zbójami."},
        { Missions_ID.mc11, "Opis: Okoliczne ziemie nawiedziła klęska głodu. Tym razem, prócz bursztynu przyjdzie Ci również przewozić żywność."},
        { Missions_ID.mc12, "Opis: Rozwiąż zagadkę tajemniczych zniknięć zwłok. Dotrzyj do Nekropolii przed swoim rywalem."},
        { Missions_ID.mc13, "Opis: Przeprowadź swoją karawanę przez górskie drogi, by dostarczyć zamożnemu kolekcjonerowi olbrzymi bursztyn, przewożony na jednym z wozów."},
        { Missions_ID.mc14, "Opis: Medyka Hieronima z Wieży Błaznów dopadła niemoc. Dostarcz lek nim zrobi to Twój rywal."},
        { Missions_ID.mc15, "Opis: Wyprzedź konkurencję i dojedź do Zamku Czaszek przed swoim rywalem."},
        { Missions_ID.mc16, "Cel: Udaj się do szalonego bałacharza Wita i przekonaj go aby odprawił rytuał, który na powrót przemieni dzielnych wojów w ludzi."},
        { Missions_ID.mc17, "Cel: Przepędź z podziemnych chodników złośliwego karła."},
        { Missions_ID.mc18, "Cel: Przeprowadź bezpiecznie swą karawanę przez zalane tereny."},
        { Missions_ID.mc19, "Cel: Karawana Twojego najzacieklejszego wroga jest w opałach. Udaj się do Korzennego Wąwozu i zadaj ostateczny cios."},
        { Missions_ID.mc20, "Cel: Doprowadź swą karawanę do Zamku Królewskiego i zyskaj przychylność władcy."},
    };

    // Description of Missions in campaign chapter.
    public static Dictionary<int, string> MissionCampaignChapterDescription = new Dictionary<int, string>()
    {
        {1, 
"Rozdział I. Podróż czas zacząć! \n\n" +
"W powietrzu czuć morską bryzę i świeży powiew letniego wiatru. Twoja karawana jest już gotowa do drogi. " +
"Wozy uginają się pod ciężarem worów wypełnionych jantarami. Przed Tobą zwodnicze bagna, gęste puszcze pełne dzikiego zwierza oraz przeklęte kurhany. "+
"To będzie długa i niebepieczna podróż. "+
"\n\nCel: Uzyskanie łącznej liczby co najmniej 24 worków z bursztynami na przestrzeni 5 misji. " +
"Ilość worów pod koniec każdej misji jest dodawana i zliczana do całości. " +
"\n\n" },
        {2, 
 "Rodział II. Złoto Północy. \n\n"+
                 "Zapotrzebowanie na bursztyn jest coraz większe. Szlak bywa jednak miejscami bardzo zdradliwy," +
                 " a bezpieczne przeprowadzenie wozów wymaga wielu poświęceń. " +
                 "Zwieńczeniem tej podróży będzie dotarcie do Dworu Mysława, twego serdecznego przyjaciela z czasów dzieciństwa. " +
                 "\n\nCel: Uzyskanie łącznej liczby co najmniej 30 worów z bursztynami. " +
                 "Ilość worów pod koniec każdej misji jest dodawana i zliczana do całości. " +
                 "\n\n" },
        {3, 
                 "Rozdział III. Ważny Kontrakt. \n\n" +
                 "Nawiąż kontakt z prominentnym kupcem Vibiusem, rezydującym w Zamku Czaszek i dostarcz mu odpowiednią ilość wozów wypełnionych bursztynem. " +
                 "Uważaj, konkurencja nie śpi! " +
                 "\n\nCel: Uzyskanie łącznej liczby co najmniej 35 worków z bursztynami na przestrzeni 5 misji. " +
                 "Ilość worów pod koniec każdej misji jest dodawana i zliczana do całości. " +
                 "\n\n" },
        {4,
                 "Rozdział IV. Walka o Dominację. \n\n" +
                 "Po wielu przygodach na Bursztynowym Szlaku nabrałeś ogromnego doświadczenia oraz zyskałeś cennych sojuszników. " +
                 "Czas zadać ostateczny cios przeciwnikom. Przeprowadź na dalekie południe wozy pełne bursztynu i zyskaj przychylność króla. " +
                 "\n\nCel: Uzyskanie łącznej liczby co najmniej 45 worków z bursztynami na przestrzeni 5 misji. " +
                 "Ilość worów pod koniec każdej misji jest dodawana i zliczana do całości. " +
                 "\n\n" }
    };

    //Dictionary with description of fields 
    public static Dictionary<Fields_ID, string> FieldDescription = new Dictionary<Fields_ID, string>(){
        {Fields_ID.fa01,   "City: Escort +2."},
        {Fields_ID.fa02,   "Forest: Meat +8. Runes +4"},
        {Fields_ID.fa03,   "Sacred Spot: All players \n all resources generation = 1"},
        {Fields_ID.fa04,   "Ruins: Discard any 2 cards \n from your hand."},
        {Fields_ID.fa05,   "Lake: Escort -2 to \n player with more Gold"},
        {Fields_ID.fa06,   "Swamp: Escort -1"},
        {Fields_ID.fa07,   "Village: Enemy's \n Caravan moves +1"},
        {Fields_ID.fa08,   "Mountains: Escort -2. \n Amber -2"},
        {Fields_ID.fa09,   "Monastery: Runes +5 to player \n with lesser Runes generation"},
        {Fields_ID.fa10,   "Bridge: Gold +10"},
        {Fields_ID.fa11,   "Hills: If Amber <7, gain \n 3 Amber"},
        {Fields_ID.fa12,   "Tumulus: As his next turn \n Enemy discards 3 cards"},
        {Fields_ID.fa13,   "Plain: Enemy's Gold \n generation +1"},
        {Fields_ID.f01, "Coast"},
        {Fields_ID.f02, "Merchant's Village"},
        {Fields_ID.f03, "Cursed Inn"},
        {Fields_ID.f04, "Mill"},
        {Fields_ID.f05, "Brigand's Hideaway"},
        {Fields_ID.f06, "Creepy Castle"},
        {Fields_ID.f07, "Fishing Village"},
        {Fields_ID.f08, "Tarman Huts"},
        {Fields_ID.f09, "Misty Fortress"},
        {Fields_ID.f10, "Witch Mountain"},
        {Fields_ID.f11, "Myslav's Mansion"},
        {Fields_ID.f12, "Old Granary"},
        {Fields_ID.f13, "Necropolis"},
        {Fields_ID.f14, "Metropolis"},
        {Fields_ID.f15, "Jesters Tower"},
        {Fields_ID.f16, "Skull's Castle"},
        {Fields_ID.f17, "Oak Fores"},
        {Fields_ID.f18, "Gold Mine"},
        {Fields_ID.f19, "Bat Tower"},
        {Fields_ID.f20, "Root's Ravine"},
        {Fields_ID.f21, "King's Castle/Finish"}
    };

    //Dictionary with description of cards
    public static Dictionary<Card_ID, string> CardDescription = new Dictionary<Card_ID, string>(){
        {Card_ID.m01,  "Klacz: Meat +8. Karawana +1 pole."},
        {Card_ID.m02,  "Truchło wilkołaka: Runes +6."},
        {Card_ID.m03,  "Wilcze doły: Enemy's Gold -3. Enemy's Meat -3."},
        {Card_ID.m04,  "Brzeginka: Gold +5, Runes +2."},
        {Card_ID.m05,  "Skrzat: Gold +4. Play next card."},
        {Card_ID.m06,  "Błędzień: Enemy's Caravan-1 field."},
        {Card_ID.m07,  "Dworczyk: All players lose 2 Amber sacks."},
        {Card_ID.m08,  "Stróż: Escort +1."},
        {Card_ID.m09,  "Świecznik: Enemy's Caravan-1 field."},
        {Card_ID.m10,  "Wodnica: Gold +6. If your Caravan = Lake, Gold +6."},
        {Card_ID.m11,  "Śniegulak: Amber +1. If your Caravan = Hill, Amber +1."},
        {Card_ID.m12,  "Utopiec: Enemy's Escort-1. If Enemy's Caravan = Lake, Enemy's Meat -4."},
        {Card_ID.m13,  "Wodnik: Enemy's Escort-1. If Enemy's Escort = 0, Enemy's Amber -3."},
        {Card_ID.m14,  "Bagiennik: Enemy's Escort-2. If Enemy's Caravan = Swamp, Enemy's Escort-3."},
        {Card_ID.m15,  "Potyczka: Runes Generation +1. Escort-2."},
        {Card_ID.m16,  "Leszy: Enemy's Escort-4. If Enemy's Escort = 0, Enemy's Amber -2."},
        {Card_ID.m17,  "Kauk: Amber +2. Enemy's Amber -2."},
        {Card_ID.m18,  "Kobold myśliwy: Meat Generation +1. Runes -3."},
        {Card_ID.m19,  "Poganski mag: Enemy's Escort-4. Play next card."},
        {Card_ID.m20,  "Upiór: Enemy's Escort-5. If Enemy's Escort = 0, Enemy's Meat -5."},
        {Card_ID.m21,  "Rarog: Enemy's Amber-5."},
        {Card_ID.m22,  "Oswojony Mieć: Caravan +1 field. Escort +1."},
        {Card_ID.m23,  "Zmora: Escort-1. Enemy's Escort-7. If Enemy's Escort = 0, Enemy's Amber -3."},
        {Card_ID.m24,  "Ludzie Puszczy: Escort +3. Runes +3. Play next card."},
        {Card_ID.m25,  "Badnjak: Enemy's Escort-3. Enemy's Amber -3. If Enemy's Caravan = Swamp, Enemy's Escort-2."},
        {Card_ID.m26,  "Likantrop: Enemy's Escort-3. If Enemy's Caravan = Swamp, lose 5 Gold, 6 Meat and 4 Runes."},
        {Card_ID.m27,  "Leptirica: Enemy's Escort-5. Enemy's Caravan-1 field. If Enemy's Caravan = Tower, lose all Escort."},
        {Card_ID.m28,  "Czart: Enemy's Escort-8. Enemy's Gold Generation-1. Enemy's Gold -5."},
        {Card_ID.m29,  "Żmij: Enemy's Escort-7. Enemy's Amber -5."},
        {Card_ID.m30,  "Vlokoslak: Enemy's Escort-6. If Enemy's Escort = 0, Enemy's Amber-6 and Enemy's Runes-4."},
        {Card_ID.m31,  "Krwawa Biesiada: Enemy loses all Escort and 10 Meat. Enemy's Caravan-2 fields."},
        {Card_ID.m32,  "Król Żmij: Meat Generation +1. Enemy loses all Meat. Enemy's Caravan-3 fields. If your Runes <5, Runes +15. Play next card."},
        {Card_ID.g01,  "Sidła: Meat +3."},
        {Card_ID.g02,  "Podarunek: Gold +3."},
        {Card_ID.g03,  "Napad: Enemy's Gold -5. If Enemy's Caravan = Tower, Enemy's Escort-1."},
        {Card_ID.g04,  "Kusownik: Meat +7. Escort-1. Play next card."},
        {Card_ID.g05,  "Błędny Rycerz: Escort +1. If your Caravan = City, Runes +3."},
        {Card_ID.g06,  "Grasant: Enemy's Gold -1. If Enemy's Caravan = Forest, Enemy's Gold -4."},
        {Card_ID.g07,  "Trędowaty Woj: All players Escort -1. Play next card."},
        {Card_ID.g08,  "Przekupstwo: Escort +2. Enemy's Escort -2."},
        {Card_ID.g09,  "Narwany Zaprzeg: Caravan +1 field. Meat -3."},
        {Card_ID.g10,  "Obłudny Kupiec: Caravan +1 field. Enemy's Gold +2."},
        {Card_ID.g11,  "Werbunek: Escort +2. Meat +2."},
        {Card_ID.g12,  "Wiarus: Escort +1. Runes +3. Meat +2."},
        {Card_ID.g13,  "Łucznicy: Escort+2. If your Caravan = Forest, Meat +5."},
        {Card_ID.g14,  "Opuszczony Wóz: Amber +2."},
        {Card_ID.g15,  "Zwiadowca: Caravan +1 field. Runes +4."},
        {Card_ID.g16,  "Jarmark: Amber +1. Caravan +1 field."},
        {Card_ID.g17,  "Wprawny Woznica: Caravan +2 field."},
        {Card_ID.g18,  "Zdrajca: Enemy's Caravan -2 fields."},
        {Card_ID.g19,  "Zabłąkany Wóz: Amber +2. Escort +2."},
        {Card_ID.g20,  "Najemnicy: Escort +6."},
        {Card_ID.g21,  "Poborca: Gold Generation +1."},
        {Card_ID.g22,  "Rabusie: Enemy's Amber -3. Enemy's Gold -3."},
        {Card_ID.g23,  "Ręcze Konie: Caravan +3 fields. Meat -5."},
        {Card_ID.g24,  "Rabunek: Amber +5. Gold +8. Runes +5. Escort-2."},
        {Card_ID.g25,  "Porwanie: Enemy's Meat Generation -1. Enemy's Meat -2."},
        {Card_ID.g26,  "Złoty Potok: Gold Generation +1. If your Caravan = Hill, play next card."},
        {Card_ID.g27,  "Stadnina Króla: Caravan +2 fields. Play next card."},
        {Card_ID.g28,  "Łowca Czarownic: Caravan +2 fields. Runes +9. Enemy's Caravan -1 field."},
        {Card_ID.g29,  "Lord: Escort +7. Caravan +2 fields."},
        {Card_ID.g30,  "Basza: Escort +9. Runes +5. If your Caravan = City, Escort +5."},
        {Card_ID.g31,  "Wielka Przeprawa: Caravan +5 fields. Runes -4. Meat -8. Escort-2. Amber-2."},
        {Card_ID.g32,  "Wykopaliska: Runes Generation +1. Amber +3"},
        {Card_ID.r01,  "Zakopany Worek: Runes +3. Play next card."},
        {Card_ID.r02,  "Noc Kupała: Runes +1, Gold +1 Meat +1. If your Caravan = Forest, +3 Runes."},
        {Card_ID.r03,  "Stos Pogrzebowy: Escort -1. Runes +8."},
        {Card_ID.r04,  "Zrzędliwy Magik: Gold +2. Enemy's Runes -5."},
        {Card_ID.r05,  "Wiedźmie Wnyki: Meat +8."},
        {Card_ID.r06,  "Wywar: Caravan +1 field. Gold -4."},
        {Card_ID.r07,  "Zaraza: All Caravans -1 fields."},
        {Card_ID.r08,  "Fałszywy Jantar: Enemy's Amber-1. Play next card"},
        {Card_ID.r09,  "Wymiana: Amber +1."},
        {Card_ID.r10,  "Oltarz: Gold +7. If your Caravan = Ruins, Gold +4."},
        {Card_ID.r11,  "Odkryty Szlak: Caravan +1 field."},
        {Card_ID.r12,  "Skażony Wodopój: Enemy's Escort -2."},
        {Card_ID.r13,  "Hipnoza: Gold-3. If your Amber <5, Amber +5."},
        {Card_ID.r14,  "Nieudany Rytuał: If Enemy's Runes >10, Enemy's lose all Runes."},
        {Card_ID.r15,  "Gęsta Mgła: Meat -5. Enemy's Caravan -1 field. Play next card."},
        {Card_ID.r16,  "Mammon: Gold +9. If your Caravan = Stones, Caravan +1 field."},
        {Card_ID.r17,  "Ujarzmiona Kelpie: Caravan +2 fields. If your Caravan = Lake Escort -2."},
        {Card_ID.r18,  "Śpiew Wił: Enemy's Caravan-1 field. If Enemy's's Caravan = Bridge, Enemy's Gold -4."},
        {Card_ID.r19,  "Alchemia: Amber +3."},
        {Card_ID.r20,  "Ofiara: Meat Generation +1. Amber-2. If your Caravan = Tumulus, Gold +5."},
        {Card_ID.r21,  "Kwiat Paproci: Gold Generation +1."},
        {Card_ID.r22,  "Skrót: Caravan +2 fields. If your Caravan = Hill, Amber +2."},
        {Card_ID.r23,  "Leśna Wiedźma: Runes Generation +1. If your Caravan = Forest, Meat +10."},
        {Card_ID.r24,  "Gniew Swaroźyca: Enemy's Runes Generation -1. If Enemy's Caravan = Monastery, Enemy's Runes -7."},
        {Card_ID.r25,  "Tajemna Pasza: Caravan +3 fields. Escort-2."},
        {Card_ID.r26,  "Licho: Enemy's Caravan-3 fields. If Enemy's Caravan = Plain, Enemy's Meat-3, Enemy's Gold-2 and Enemy's Runes-2."},
        {Card_ID.r27,  "Bursztynowa Grota: Amber +8. Gold +10."},
        {Card_ID.r28,  "Kambion: Caravan +3 fields. If Enemy's Caravan = Tower, Enemy's Runes -10."},
        {Card_ID.r29,  "Inkub: Caravan +4 fields."},
        {Card_ID.r30,  "Mądrość Ludowa: Caravan +3 fields. Enemy's discards all cards from his hand and pulls out new ones. Enemy's Runes -7."},
        {Card_ID.r31,  "Posąg Światowida: Amber +8. Gold +8. Meat +8. If your Caravan is on Stones field, play next card."},
        {Card_ID.r32,  "Ognisty Deszcz: Enemy's Amber-5. Enemy's Escort-7. If Enemy's Caravan = Hill, go back 3 fields."},
        {Card_ID.gm01,  "Gromowładca: Enemy's Escort-10. If Enemy's Escort = 0, Enemy's Amber-10."},
        {Card_ID.gm02,  "Młot Peruna: Runes -12. Enemy discards all hand cards and lose all Escort."},
        {Card_ID.gm03,  "Prastary Dąb: Play any 2 cards from your hand, in any order, ignoring their cost."},
        {Card_ID.gm04,  "Krąg Ognisk: You take all enemy runes away."},
        {Card_ID.gm05,  "Potężna Burza: All players Escort -5. All Caravans - 2 fields."},
        {Card_ID.gm06,  "Walka ze Żmijem: Caravan +4 fields. Enemy lose all meat."},
        {Card_ID.gm07,  "Rankor: Lose all runes. Amber -5. Escort -1."},
        {Card_ID.gg01,  "Róg z Winem: Play any 3 cards from hand in any order. You have to pay their costs."},
        {Card_ID.gg02,  "Olbrzymi Kociołek: Meat Generation +1. Gold Generation +1."},
        {Card_ID.gg03,  "Woje Światowita: Amber -9. Enemy's Amber -9."},
        {Card_ID.gg04,  "Furia Światowita: All players lose all runes and Escort."},
        {Card_ID.gg05,  "Łaska Bostwa: Pull a card from the deck and immediately play it free."},
        {Card_ID.gg06,  "Sowita Ofiara: Lose all gold and meat. Caravan +5 fields."},
        {Card_ID.gg07,  "Fatalna Pomyłka: Amber-10. Gold Generation-1. If your Caravan = Stones, go backward 2 fields."},
        {Card_ID.gr01,  "Ukochani Zmarli: Escort +10. Pull out a card from everyones runes deck stack and close your eyes. Play the card free."},
        {Card_ID.gr02,  "Bydlący Zaprzęg: Caravan +6 fields."},
        {Card_ID.gr03,  "Maska z Kory: Discard 3 cards from your hand and pull new cards away. Choose 1 card from your hand to play."},
        {Card_ID.gr04,  "Mór Bydła: Meat -1. Meat Generation for all players -1."},
        {Card_ID.gr05,  "Mroczny Karosz: You caravan move +4 fields. Caravans move +2 fields if runes are equal for both players."},
        {Card_ID.gr06,  "Złamane Śluby: Runes -10. If players caravan is on Stones then it goes to the start."},
        {Card_ID.gr07,  "Nieudana Ofiara: Gold -10. Caravan +4 fields."}
    };
#endregion
}
