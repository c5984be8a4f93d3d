/*
 * Represents one card in the hand. It records its resting pose at Start, shows its texture by card
 * ID, and tweens between the resting pose and a raised, rescaled, nearer pose. It also toggles the
 * button and lock overlays. The deck sets ScaleStart, ScaleMouseOver and yOffsetMouseOver and
 * calls SetMouseState and SetButtonsEnabled on it. A locked card, or the global only-remove state,
 * keeps the play button hidden whenever the buttons are shown.
 */
using UnityEngine;

public class ComponentCard : MonoBehaviour {
    public DialogButton ButtonPlay;
    public DialogButton ButtonDiscard;
    public AssignTexture CardTexture;
    public GameObject LayerButtons;
    public GameObject LayerLocked;
    public GameObject LayerCard;
    public bool MouseOverState = false;
    private bool locked = false;

    
    /* new pos */
    public Vector3 StartPos;
    public float ScaleStart;
    public float ScaleMouseOver;
    public float yOffsetMouseOver;
   
    // Use this for initialization
    void Start()
    {
        
        // x comes from the card, but y and z come from its parent, so the resting pose sits at the
        // parent's height and depth.
        StartPos = new Vector3(this.transform.position.x, this.transform.parent.position.y, this.transform.parent.position.z);
    }


    public void SetMouseState(bool MouseOver, float time = 0.5f)
    {
        float addX = 0f;
        // The threshold is the negated world x of the screen's right edge plus 1. Card "0"
        // starting left of that line is shifted 0.5 right when raised.
        if (this.name == "0")
        {
            if (StartPos.x < -Camera.mainCamera.ScreenToWorldPoint(new Vector3(Screen.width,0f,0f)).x + 1f) 
            {
                addX = 0.5f;
             
            }
        }

        if (MouseOver)
        {
            iTween.ScaleTo(this.gameObject, new Vector3(ScaleMouseOver,ScaleMouseOver,ScaleMouseOver), time);
            // The raised pose is also 1 unit lower in z than the resting pose.
            iTween.MoveTo(this.gameObject, new Vector3(StartPos.x + addX,StartPos.y + yOffsetMouseOver,StartPos.z - 1f), time);
        }else
        {
            iTween.ScaleTo(this.gameObject, new Vector3(ScaleStart, ScaleStart, ScaleStart), time);
            iTween.MoveTo(this.gameObject, StartPos, time);
        }

        MouseOverState = MouseOver;
    }


    public void SetCard(GameConfig.Card_ID id)
    {
        CardTexture.LoadingTextureResources(id.ToString());
           
    }

    public void SetButtonsEnabled(bool state)
    {
        GOTools.SetActiveState(LayerButtons, state);

        // The buttons layer is toggled first, then the play button alone is hidden, so a locked
        // card can still show the discard button.
        if (this.Locked || GameConfig.StateOnlyRemovedCard == true)
        {
            GOTools.SetActiveState(ButtonPlay.gameObject, false);
        }
    }

    public bool Locked
    {
         get
        {
            return locked;
        }
        set
        {
            locked = value;
            // The lock overlay's visibility follows the flag on every assignment.
            LayerLocked.active = locked;
        }

    }
   
}
