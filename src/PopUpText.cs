/*
 * A message popup: Show sets the label after the inherited show, and releasing OK reaches the
 * inherited OnButtonUp.
 */
using UnityEngine;

public class PopUpText : BasePopUp {
    public TextMesh Label;
    public DialogButton ButtonOk;

    private void Start() {
        ButtonOk.OnButtonUp += new DialogButton.ButtonOnUpHandler(OnButtonUp);
    }

    public void Show(string text) {
        Show(false, true, false);
        Label.text = text;
    }
}
