/*
 * In-game popup manager. At Start it puts its ten assigned popups into the inherited list and
 * subscribes the base OnButtonUp to each one. Any popup's button press is then re-raised as this
 * manager's OnPopUpEvent.
 */
using UnityEngine;

public class ManagerPopUpInGame : BaseManagerPopUp
{
	
	public PopUpDrover GetPopUpDrover;
    public PopUpFields GetPopUpFields;
    public PopUpGameOver GetPopUpGameOver;
    public PopUpGodsCard GetPopUpGodsCard;
    public PopUpMenu GetPopUpMenu;
	public PopUpLoading GetPopUpLoading;
	public PopUpDuelChange GetPopUpDuelChange;
	public PopUpMap GetPopUpMap;
	public PopUpGameOverMultiplayer GetPopUpGameOverMultiplayer;
	public PopUpFirstRun GetPopUpFirstRun;

    protected void Start()
    {
		
        lo.Add(GetPopUpDrover);
        lo.Add(GetPopUpFields);
        lo.Add(GetPopUpGameOver);
        lo.Add(GetPopUpGodsCard);
        lo.Add(GetPopUpMenu);
		lo.Add (GetPopUpLoading);
		lo.Add (GetPopUpDuelChange);
		lo.Add (GetPopUpMap);
		lo.Add (GetPopUpGameOverMultiplayer);
		lo.Add (GetPopUpFirstRun);
		
        // Only popups added above are wired up. A new popup field must also be added to lo, or
        // ClosePopUps won't hide it and its events won't reach the manager.
        foreach (BasePopUp bpu in lo)
        {
            bpu.OnPopUpEvent += OnButtonUp;
        }

    }
	
	
	
}
