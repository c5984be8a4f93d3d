/*
 * Multiplayer result dialog. Like the single-player one, it sets the text, icon and sound, and it
 * also lays out a rematch button according to revengeState. Both Menu and ButtonRemach presses go
 * to the base handler, so listeners tell them apart by CurrentButton.
 */
using UnityEngine;

public class PopUpGameOverMultiplayer : BasePopUp
{

    public DialogButton ButtonMenu;
	public DialogButton ButtonRemach;
    public TextMesh Label;
    public GameObject[] Icons;

    private void Start()
    {
        ButtonMenu.OnButtonUp += OnButtonUp;
		ButtonRemach.OnButtonUp += OnButtonUp;
    }

    public void Show(bool win = true, string text = "", int revengeState = 0)
    {
        Show(true, true, false);

        Label.text = GameConfig.TextPopUpGameOverWin;
        if (!win) Label.text = GameConfig.TextPopUpGameOverLose;
		
		if (text != string.Empty)
			Label.text = text;
			
        Icons[0].active = win;
        Icons[1].active = !win;
		if (win) SoundManager.Play (Sound.eSoundType.fanfary_po_wygranej, false);
		else SoundManager.Play (Sound.eSoundType.przegrana, false);
		
		float tmp = 0;
		// Any non-zero state shows ButtonRemach and moves ButtonMenu to local x = 1.74. State 0
		// hides the rematch button and puts the menu button at x = 0.
		if (revengeState != 0) {
			tmp = 1.74f;
			GOTools.SetActiveState (ButtonRemach.gameObject, true);
		}else {
			tmp = 0;
			GOTools.SetActiveState (ButtonRemach.gameObject, false);
		}
		ButtonMenu.transform.localPosition = new Vector3 (tmp, ButtonMenu.transform.localPosition.y, ButtonMenu.transform.localPosition.z);
		
		// State 1 enables the rematch button in white, 2 enables it in green and 3 disables it.
		// Other non-zero values show it without changing its enabled state or colour.
		if (revengeState == 1){
			ButtonRemach.SetDisabled (false);
			ButtonRemach.SetColor (Color.white);
		}
		
		if (revengeState == 2){
			ButtonRemach.SetDisabled (false);
			ButtonRemach.SetColor (Color.green);
		}
		
		if (revengeState == 3){
			ButtonRemach.SetDisabled (true);
		}
		
    }
}
