/*
 * First-run dialog whose Cancel and Play presses go to the base handler; Show adds the background
 * and keeps other popups open.
 */
using UnityEngine;

public class PopUpFirstRun : BasePopUp {

	public DialogButton ButtonCancel;
    public DialogButton ButtonPlay;
	
	// Use this for initialization
	void Start () {
	
		ButtonCancel.OnButtonUp += OnButtonUp;
        ButtonPlay.OnButtonUp += OnButtonUp;
		
	}
	
	
	public void Show()
    {
        Show(false, true, false);
    }
}
