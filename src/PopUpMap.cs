/*
 * A mission briefing popup. Start routes both buttons' up events to the inherited OnButtonUp. Show
 * stores the game type and mission and fills every label from GameConfig tables indexed by mission
 * ID.
 */
using UnityEngine;

public class PopUpMap : BasePopUp {
    public DialogButton ButtonCancel;
    public DialogButton ButtonPlay;
    public TextMesh LabelMapName;
    public TextMesh LabelMapVictoryCondition;
    public TextMesh LabelRunes;
    public TextMesh LabelGold;
    public TextMesh LabelMeat;
    public TextMesh LabelGuardian;
    public TextMesh LabelAmber;
	
	public GameConfig.Game_Type GameTypeID; 
	public GameConfig.Missions_ID MissionID;
	
    private void Start() {
        if (ButtonCancel != null) {
            // DialogButton raises OnButtonUp on any release, including a finger sliding off, so
            // the handler runs on more than clicks.
            ButtonCancel.OnButtonUp += new DialogButton.ButtonOnUpHandler(OnButtonUp);
        }
        if (ButtonPlay != null) {
            ButtonPlay.OnButtonUp += new DialogButton.ButtonOnUpHandler(OnButtonUp);
        }
    }

    public void Show(GameConfig.Game_Type gameType, GameConfig.Missions_ID missionID) {
        Show(false, true, false);
		SoundManager.Play3(Sound.eSoundType.przewracanie_kartki, false);
        GameTypeID = gameType;
        MissionID = missionID;
		
        // FindObjectOfType returns null when no ComponentDots exists, and the next line would then
        // throw; the scene needs one.
        ComponentDots positionDots = FindObjectOfType(typeof(ComponentDots)) as ComponentDots;
        positionDots.SetDotsState(GameConfig.FieldsOfMission[missionID].Length);
        print(positionDots);
        // set data
        uint[] env = GameConfig.InitialUserSettingsOfMission[missionID];
        // Each line shows two env entries as "a/+b", e.g. 10 and 3 give "10/+3"; entries 1 and 0
        // fill the guardian and amber labels.
        LabelRunes.text = env[5].ToString() + "/+" + env[2];
        LabelGold.text = env[6].ToString() + "/+" + env[3];
        LabelMeat.text = env[7].ToString() + "/+" + env[4];
        LabelGuardian.text = env[1].ToString();
        LabelAmber.text = env[0].ToString();
        LabelMapName.text = GameConfig.MissionName[missionID];

        int[] mc = GameConfig.MissionVictoryCondition[missionID];
        string conditions = string.Empty;
        // Only positive targets are listed, in index order 0 to 4, each followed by two spaces;
        // e.g. {5,0,20,0,0} gives "Runes: 5  Gold: 20  ", and all zeros leave the label empty.
        if (mc[0] > 0) {
            conditions += "Runes: " + mc[0] + "  ";
        }
        if (mc[1] > 0) {
            conditions += "Meat: " + mc[1] + "  ";
        }
        if (mc[2] > 0) {
            conditions += "Gold: " + mc[2] + "  ";
        }
        if (mc[3] > 0) {
            conditions += "Amber: " + mc[3] + "  ";
        }
        if (mc[4] > 0) {
            conditions += "Escort: " + mc[4] + "  ";
        }
        LabelMapVictoryCondition.text = conditions;
    }
}
