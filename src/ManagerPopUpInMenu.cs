/*
 * Menu-scene popup manager. Start registers its seven popups in the inherited list and relays each
 * popup's OnPopUpEvent through the base OnButtonUp.
 */
using UnityEngine;

public class ManagerPopUpInMenu : BaseManagerPopUp {

    public PopUpMap GetPopUpMap;
    public PopUpLoading GetPopUpLoading;
    public PopUpWaitingForPlayer GetPopUpWaitingForPlayer;
	public PopUpGameBuying GetPopUpGameBuying;
	public PopUpGameAdvertising GetPopUpGameAdvertising;
	public PopUpGameRating GetPopUpGameRating;
	public PopUpText GetPopUpText;

    protected void Start()
    {

        lo.Add(GetPopUpMap);
        lo.Add(GetPopUpLoading);
        lo.Add(GetPopUpWaitingForPlayer);
		lo.Add(GetPopUpGameBuying);
		lo.Add(GetPopUpGameAdvertising);
		lo.Add(GetPopUpGameRating);
		lo.Add(GetPopUpText);

        // Each popup passes itself as the event argument, so listeners can tell which dialog fired
        // and read its CurrentButton.
        foreach (BasePopUp bpu in lo)
        {
            bpu.OnPopUpEvent += OnButtonUp;
        }

    }
}
