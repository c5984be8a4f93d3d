/*
 * Drover dialog. Its Cancel and Play buttons feed the base OnButtonUp, and its labels are filled
 * at Start. Show scales it in over the background, closes other popups and plays the
 * przewracanie_kartki sound.
 */
using UnityEngine;

public class PopUpDrover : BasePopUp
{

    public DialogButton ButtonCancel;
    public DialogButton ButtonPlay;
    public TextMesh LabelUp;
    public TextMesh LabelDown;
	public TextMesh LabelAmber;
	public TextMesh LabelGuardian;
	
    private void Start()
    {
        ButtonCancel.OnButtonUp += OnButtonUp;
        ButtonPlay.OnButtonUp += OnButtonUp;
        LabelUp.text = GameConfig.TextPopUpDroverUp;
        LabelDown.text = GameConfig.TextPopUpDroverDown;
		LabelGuardian.text = "2";
		LabelAmber.text = "3";
        
    }
	
	/// <summary>
	/// Simulates a Play press from code, so listeners see ButtonPlay as CurrentButton.
	/// </summary>
	public void PlayDrover () {
		OnButtonUp (ButtonPlay);	
	}
	
    public void Show()
    {
        Show(true, true, true);
        SoundManager.Play3(Sound.eSoundType.przewracanie_kartki, false);
    }
}
