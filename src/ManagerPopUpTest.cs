/*
 * Test driver for the in-game popups. It finds the ManagerPopUpInGame in Awake, then in Start
 * listens to its relayed events, closes all popups and shows the field popup for f01. Its handler
 * casts each event argument to BasePopUp and reacts by concrete type and pressed button, closing
 * all popups on Cancel.
 */
using UnityEngine;

public class ManagerPopUpTest : MonoBehaviour
{

    public ManagerPopUpInGame instanceManagerPopUp;

    protected void Awake()
    {
        // This runs in Awake so the reference is set before Start subscribes to it; Start assumes
        // a manager was found.
        instanceManagerPopUp = (ManagerPopUpInGame)FindObjectOfType(typeof(ManagerPopUpInGame));
    }

    void Start()
    {
        print (" Start -> ManagerPopUpTest");
        instanceManagerPopUp.OnPopUpEvent += OnButtonUp;
        instanceManagerPopUp.ClosePopUps();
        instanceManagerPopUp.GetPopUpFields.Show(GameConfig.Fields_ID.f01);
    }



    private void OnButtonUp(object obj)
    {
		BasePopUp bpu = (BasePopUp)obj;
        print("ManagerPopUpTest -> "+ bpu +" -> " +  bpu.CurrentButton);
        // The type checks use exact GetType equality, so a subclass of PopUpDrover would not enter
        // this branch.
        if (obj.GetType() == typeof(PopUpDrover))
        {
            PopUpDrover pud = (PopUpDrover)obj;
            if (pud.CurrentButton == pud.ButtonCancel)
            {
                instanceManagerPopUp.ClosePopUps();
            }
            if (pud.CurrentButton == pud.ButtonPlay)
            {

            }
        }
        if (bpu.GetType() == typeof(PopUpGodsCard))
        {
            PopUpGodsCard pudi = (PopUpGodsCard)obj;
            if (pudi.CurrentButton == pudi.ButtonCancel)
            {
                instanceManagerPopUp.ClosePopUps();
            }
            if (pudi.CurrentButton == pudi.ButtonPlay)
            {

            }
        }
        if (bpu.GetType() == typeof(PopUpMenu))// Menu pause in game
        {
            PopUpMenu pudi = (PopUpMenu)obj;
            if (pudi.CurrentButton == pudi.ButtonCancel)
            {
                instanceManagerPopUp.ClosePopUps();
            }
            if (pudi.CurrentButton == pudi.ButtonExit)
            {
            }
            // ButtonsMusic[0] and [1] are compared by reference with the pressed button; these
            // branches only log.
            if (pudi.CurrentButton == pudi.ButtonsMusic[0])
            {
                print ("music on");
            }
            if (pudi.CurrentButton == pudi.ButtonsMusic[1])
            {
                print ("music off");
            }
        }

    }


}
