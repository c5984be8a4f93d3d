/*
 * A waiting popup whose Cancel release, when that button is assigned, reaches the inherited
 * OnButtonUp.
 */
using UnityEngine;

public class PopUpWaitingForPlayer : BasePopUp {
    public DialogButton ButtonCancel;

    private void Start() {
        if (ButtonCancel != null) {
            ButtonCancel.OnButtonUp += new DialogButton.ButtonOnUpHandler(OnButtonUp);
        }
    }

    public void Show() {
        Show(false, true, false);
    }
}
