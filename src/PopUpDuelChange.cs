/*
 * One-button notice shown without a tween. The label gets the default win text unless a non-empty
 * text is passed, and Ok reports through the base handler.
 */
using UnityEngine;

public class PopUpDuelChange : BasePopUp {

	public DialogButton ButtonOk;
    public TextMesh Label;
	
    private void Start()
    {
        ButtonOk.OnButtonUp += OnButtonUp;
    }
	
	public void Show(string text = ""){
        Show(true, true, false);
        SoundManager.Play3(Sound.eSoundType.przewracanie_kartki, false);
        Label.text = GameConfig.TextPopUpGameOverWin;
		if (text != string.Empty)
			Label.text = text;
	}
	
}
