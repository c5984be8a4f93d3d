/*
 * Hides a scene's listed popups together with their shared background, and relays each popup's
 * button event to outside listeners through one event.
 */
using UnityEngine;
using System.Collections.Generic;

public class BaseManagerPopUp : MonoBehaviour {
	
    public GameObject Background;
    public BasePopUp CurrentBasePopUp;
    public List<object> lo = new List<object>();

    public event PopUpManagerHandler OnPopUpEvent;
    public delegate void PopUpManagerHandler(object o);

    public void OnButtonUp(object obj)
    {
        if (OnPopUpEvent != null)
            OnPopUpEvent(obj);
    }

    public void ClosePopUps()
    {
        // Each entry of lo is cast to BasePopUp here, so subclasses must add only BasePopUp
        // objects to it.
        foreach (BasePopUp bpu in lo){
            GOTools.SetActiveState(bpu.gameObject, false);
        }
        Background.active = false;
    }

}
