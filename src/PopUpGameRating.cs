/*
 * Rating prompt with No, Maybe and Yes buttons, all reported through the base handler. Show adds
 * the background without tweening or closing other popups.
 */
using UnityEngine;

public class PopUpGameRating : BasePopUp {

    public DialogButton ButtonNo;
	public DialogButton ButtonMaybe;
	public DialogButton ButtonYes;
	
	// Use this for initialization
	void Start () {
	
		ButtonNo.OnButtonUp += OnButtonUp;
        ButtonMaybe.OnButtonUp += OnButtonUp;
		ButtonYes.OnButtonUp += OnButtonUp;
		
	}
	
	
	public void Show()
    {
        Show(false, true, false);
    }
	
	
}
