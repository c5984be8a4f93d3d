/*
 * God-card dialog. Show stores the card id in Data, lights the icon for the card's unit type and
 * shows the current player's god-card cost, scaling in over the background. Cancel and Play report
 * through the base handler. PlayGodCard simulates a Play press from code for a given card.
 */
using UnityEngine;

public class PopUpGodsCard : BasePopUp
{

    public DialogButton ButtonCancel;
    public DialogButton ButtonPlay;
    public TextMesh LabelUp;
    public TextMesh LabelMiddle;
    public TextMesh LabelDown;
    public GameObject[] UnitIcons;

    private void Start()
    {
        ButtonCancel.OnButtonUp += OnButtonUp;
        ButtonPlay.OnButtonUp += OnButtonUp;
        LabelUp.text = GameConfig.TextPopUpCardsGodsUp;
        LabelDown.text = GameConfig.TextPopUpCardsGodsDown;
    }


    /// <summary>
    /// Data is set before the simulated press, so listeners that read Data get this id.
    /// </summary>
    public void PlayGodCard(GameConfig.Card_ID id){
		Data = id;
		OnButtonUp (ButtonPlay);
		}
	
    public void Show(GameConfig.Card_ID id = GameConfig.Card_ID.gg01)
    {
        Show(true, true, true);
        SoundManager.Play3(Sound.eSoundType.przewracanie_kartki, false);
		
        Card tmpCard = GameConfig.Cards[id];
        GameConfig.Units_Type tmpType = tmpCard.UnitType;
        Data = id;
		
        foreach (GameObject go in UnitIcons)
        {
            go.active = false;
        }

        // UnitIcons must be ordered MEAT, GOLD, RUNES; for example, a GOLD card lights
        // UnitIcons[1]. Any other type gives index -1 and throws.
        GameConfig.Units_Type[] _arrayTmp = { GameConfig.Units_Type.MEAT, 
													GameConfig.Units_Type.GOLD, 
													GameConfig.Units_Type.RUNES };
        UnitIcons[System.Array.IndexOf(_arrayTmp, tmpType)].active = true;
		
		// The displayed cost comes from the current player, not from the card.
		int count = GameConfig.InGame.Players[GameConfig.InGame.CurrentPlayerIndex].GodCardCost;
        LabelMiddle.text = count.ToString();
    }
}
