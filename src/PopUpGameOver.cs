/*
 * Single-player result dialog. Show closes other popups and uses the win or lose text unless
 * custom text is given. It then toggles the matching icon and plays the win or loss sound.
 */
using UnityEngine;

public class PopUpGameOver : BasePopUp
{

    public DialogButton ButtonMenu;
    public TextMesh Label;
    public GameObject[] Icons;

    private void Start()
    {
        ButtonMenu.OnButtonUp += OnButtonUp;
    }

    public void Show(bool win = true, string text = "")
    {
        Show(true, true, false);

        Label.text = GameConfig.TextPopUpGameOverWin;
        if (!win) Label.text = GameConfig.TextPopUpGameOverLose;
		
		if (text != string.Empty)
			Label.text = text;
			
        // Icons needs at least two entries: index 0 is the win icon and index 1 the loss icon.
        Icons[0].active = win;
        Icons[1].active = !win;
		if (win) SoundManager.Play (Sound.eSoundType.fanfary_po_wygranej, false);
		else SoundManager.Play (Sound.eSoundType.przegrana, false);
    }
}
