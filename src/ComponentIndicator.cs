/*
 * Displays one player's panel: nickname, seat frame, drover button, resource and per-turn resource
 * labels, and a pawn placed on the fields map. SetValue picks the label for a Type and writes the
 * number, adding a leading plus for the per-turn kinds. It plays a popup sound unless this is the
 * first run and passes any nonzero change to the animated-values component found in Awake.
 * SetEnabled tints the whole panel bright or dim.
 */
using UnityEngine;

public class ComponentIndicator : MonoBehaviour {

	public GameObject Pawn;	
	public TextMesh PawnLabelCaravan;
	public TextMesh PawnLabelAmber;
	public GameObject PrefabPawnLabel;
	public ComponentFieldsMap FieldsMap;
	public ComponentInfoOfGameAction InfoAction;

	public TextMesh LabelUnitsRunesTurn;
	public TextMesh LabelUnitsMeatTurn;
	public TextMesh LabelUnitsGoldTurn;
	
	public TextMesh LabelUnitsRunes;
	public TextMesh LabelUnitsMeat;
	public TextMesh LabelUnitsGold;
	public TextMesh NickLabel;
	public GameObject NickBackgroundOn;
	public GameObject NickBackgroundOff;
	public GameObject NickFrameMySeat;
	public GameObject Borders;

	public DialogButton ButtonDrover;

	public TextMesh[] TintedText;
	public GameObject[] TintedGameObjet;

	ComponentAnimatedValues instanceComponentAnimatedValues;

	public enum Type {AMBER, CARAVAN, MEAT, GOLD, RUNES, MEAT_TURN, GOLD_TURN, RUNES_TURN};

	public void SetMySeat(bool state){
		GOTools.SetActiveState(NickFrameMySeat, state);
	}

	public void SetDroverVisible(bool state){
		GOTools.SetActiveState(ButtonDrover.gameObject, state);		
	}

	public void SetDroverEnabled(bool state){
		ButtonDrover.SetDisabled(!state);
	}

	public void SetEnabled(bool state) {
		ButtonDrover.SetDisabled(!state);
		// Enabled gives a white color with gray emission, and disabled gives a gray color with a
		// dark 0.25 emission. The three per-turn labels stay black either way, while the nickname
		// turns black only when disabled.
		Color colorBackground = Color.gray;
		if (state) colorBackground = Color.white;

		foreach (GameObject go in TintedGameObjet) {
			go.renderer.material.color = colorBackground;			
		}
		foreach (TextMesh tm in TintedText) {
			tm.renderer.material.color = colorBackground;			
		}

		LabelUnitsGoldTurn.renderer.material.color = Color.black;
		LabelUnitsMeatTurn.renderer.material.color = Color.black;
		LabelUnitsRunesTurn.renderer.material.color = Color.black;
		
		Color colorText = Color.white;
		if (!state) colorText = Color.black;

		NickLabel.renderer.material.color = colorText;

		colorBackground = new Color (.25f,.25f,.25f,1f);
		if (state) colorBackground = Color.gray;
		
		foreach (GameObject go in TintedGameObjet) {
			go.renderer.material.SetColor("_Emission",colorBackground);			
		}
	}
	public void SetPawnPos(int indexPos) {
		// The pawn takes x and z from FieldsMap.PosField, nudged 0.1 left and 0.5 toward negative
		// z, and keeps its own height. indexPos must be a valid index into that list.
		Pawn.transform.position = new Vector3(FieldsMap.PosField[indexPos].x-0.1f,Pawn.transform.position.y,FieldsMap.PosField[indexPos].z-0.5f);
	}
	public void SetNick(string nick) {
		NickLabel.text = nick;
	}
	public void SetValue(Type type, int amount, int added = 0)
	 {
		if  (!GameConfig.PlayerPreferences.IsFirstRun) SoundManager.Play2(Sound.eSoundType.popup, false);
		TextMesh TM = new TextMesh();
		bool isTurn = false;
		switch(type)
		{
			case Type.AMBER:
				TM = PawnLabelAmber;
				break;
			case Type.CARAVAN:
				TM = PawnLabelCaravan;
				break;
			case Type.MEAT:
				TM = LabelUnitsMeat;				
				break;
			case Type.GOLD:
				TM = LabelUnitsGold;				
				break;
			case Type.RUNES:
				TM = LabelUnitsRunes;				
				break;
			case Type.MEAT_TURN:
				TM = LabelUnitsMeatTurn;
				isTurn = true;
				break;
			case Type.GOLD_TURN:
				TM = LabelUnitsGoldTurn;
				isTurn = true;
				break;
			case Type.RUNES_TURN:
				TM = LabelUnitsRunesTurn;
				isTurn = true;
				break;
		}
		TM.text = amount.ToString();
		// Example: MEAT_TURN with amount 3 shows "+3", while MEAT with amount 3 shows "3".
		if (isTurn) TM.text = "+"+TM.text;
		// A floating change appears at the label's world position only when added is nonzero.
		if (added != 0) instanceComponentAnimatedValues.SetValue(TM.transform.position,added);
		
	}
	void Awake() {
		instanceComponentAnimatedValues = (ComponentAnimatedValues)FindObjectOfType(typeof(ComponentAnimatedValues));
	}

	void Start () {

	}
}
