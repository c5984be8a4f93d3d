/*
 * A popup whose parameterless Show calls the inherited three-flag Show with true, false, false.
 */
using UnityEngine;

public class PopUpLoading : BasePopUp {
    public void Show() {
        Show(true, false, false);
    }
}
