/*
 * Advertising dialog whose Cancel and Ok presses go to the base handler; Show adds the background
 * and keeps other popups open.
 */
using UnityEngine;

public class PopUpGameAdvertising : BasePopUp {

	public DialogButton ButtonCancel;
    public DialogButton ButtonOk;
	
	// Use this for initialization
	void Start () {
	
		ButtonCancel.OnButtonUp += OnButtonUp;
        ButtonOk.OnButtonUp += OnButtonUp;
		
	}
	
	
	public void Show()
    {
        Show(false, true, false);
    }
}
