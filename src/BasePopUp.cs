/*
 * Base for dialog popups. Buttons call OnButtonUp, which records the pressed button and raises
 * OnPopUpEvent with the popup itself as the argument. Show can scale the popup in from zero and
 * finds the scene's popup manager once. Through that manager it can close the other popups and
 * show the shared background, and it activates this object last.
 */
using UnityEngine;

public class BasePopUp : MonoBehaviour {
	
	public object Data;
	
	public BaseManagerPopUp instanceBaseManagerPopUp;
    public DialogButton CurrentButton;

    public event PopUpManagerHandler OnPopUpEvent;
    public delegate void PopUpManagerHandler(object o);
	
    public void Close()
    {

    }
	
    public void OnButtonUp(DialogButton sender)
    {
        CurrentButton = sender;
        if (OnPopUpEvent != null)
            OnPopUpEvent(this);
    }

    public void Show(bool closePopUps = true, bool background = true, bool tweenScale = true)
    {

        if (tweenScale)
        {
            // Starting at zero x and y scale lets the tween grow the popup to full size over half
            // a second.
            transform.localScale = new Vector3(0, 0, 1);
            iTween.ScaleTo(gameObject, iTween.Hash("x", 1f, "y", 1f, "z", 1f, "time", 0.5f));
            print (this);
        }

        if (instanceBaseManagerPopUp == null)
        {
            // The lookup is cached in the field, so later Show calls skip the scene search. If no
            // manager exists, the manager steps are skipped and the popup still activates.
            instanceBaseManagerPopUp = (BaseManagerPopUp)FindObjectOfType(typeof(BaseManagerPopUp));
        }
        if (instanceBaseManagerPopUp != null)
        {
            if (closePopUps)
                instanceBaseManagerPopUp.ClosePopUps();
			
            if (background) {
                instanceBaseManagerPopUp.Background.active = background;
            }
            instanceBaseManagerPopUp.CurrentBasePopUp = this;
        }
        // Activation comes last because ClosePopUps above deactivates every listed popup, and that
        // can include this one.
        GOTools.SetActiveState(gameObject, true);
    }

}
