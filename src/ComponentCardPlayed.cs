/*
 * Shows a played card. It sets the card's texture by ID and, optionally, runs a two-second flash
 * on an overlay. Start captures the resting pose and subscribes to a ColliderEvents component on
 * the same object. After that, mouse over scales the card to 0.8, moves it 0.8 down and 1 lower in
 * z, and shows a frame overlay, and mouse exit tweens it back and hides the frame. Hover events
 * need Start to have run first, since the resting values come from there.
 */
using UnityEngine;

public class ComponentCardPlayed : MonoBehaviour {

    public AssignTexture CardTexture;
    public GameObject LayerFrame;
    public GameObject LayerFlash;

    public Vector3 StartPos;
    public float yOffsetMouseOver;
    public float ScaleMouseOver; 
    public float ScaleStart;

    public void SetCardPlayed(GameConfig.Card_ID id, bool animPlayed = true)
    {
        CardTexture.LoadingTextureResources(id.ToString());
        if (animPlayed)
        {
            LayerFlash.active = true;
            AnimLayerFlash();
        }else
        {
            LayerFlash.active = false;
        }
           
    }

    void AnimLayerFlash()
    {
        // The flash starts with gray emission and a fully transparent colour so the tweens can
        // bring it in.
        LayerFlash.renderer.material.SetColor("_Emission", Color.gray);
        LayerFlash.renderer.material.SetColor("_Color", new Color(1f,1f,1f,0f));

        // The four tweens are ordered only by their delays. From 0 to 0.5 s _Color goes toward
        // red, from 0.5 to 1 s emission goes to white, from 1 to 1.5 s emission returns to gray,
        // and from 1.5 to 2 s _Color ends transparent.
        iTween.FadeTo(LayerFlash, iTween.Hash("color", Color.red, "NamedColorValue", "_Color", "time", 0.5f));
        iTween.ColorTo(LayerFlash,  iTween.Hash("color", Color.white, "NamedColorValue", "_Emission", "delay", 0.5f ,"time", 0.5f));
        iTween.ColorTo(LayerFlash, iTween.Hash("color", Color.gray, "NamedColorValue", "_Emission", "delay", 1f, "time", 0.5f));
        iTween.ColorTo(LayerFlash, iTween.Hash("color", new Color(1f,1f, 1f, 0f), "NamedColorValue", "_Color", "time", 0.5f,  "delay", 1.5f));
    }

       //  Use this for initialization
	void Start () {

       ColliderEvents ce = this.gameObject.GetComponent<ColliderEvents>();
       ce.OnCollider += OnEventColliders;

       // The resting pose and scale are read from the transform here. The hover scale and offset
       // are fixed values that override anything set in the inspector.
       StartPos = this.transform.position;
       ScaleStart = this.transform.localScale.x;
       ScaleMouseOver = 0.8f;
       yOffsetMouseOver = -0.8f;
	}

    void OnEventColliders(ColliderEvents c, ColliderEvents.Events e)
    {
        if (e == ColliderEvents.Events.MOUSE_OVER)
        {
            SetMouseState(true,0.5f);
            LayerFrame.active = true;
        }
        if (e == ColliderEvents.Events.MOUSE_EXIT)
        {
            SetMouseState(false, 0.5f);
            LayerFrame.active = false;
        }

    }

    
    /// <summary>
    /// Hover pose: scale ScaleMouseOver at StartPos shifted by yOffsetMouseOver and 1 lower in z.
    /// Otherwise it returns to the captured start scale and position.
    /// </summary>
    public void SetMouseState(bool MouseOver, float time = 0.5f)
    {
        if (MouseOver)
        {
            iTween.ScaleTo(this.gameObject, new Vector3(ScaleMouseOver, ScaleMouseOver, ScaleMouseOver), time);
            iTween.MoveTo(this.gameObject, new Vector3(StartPos.x, StartPos.y + yOffsetMouseOver, StartPos.z - 1f), time);
        }
        else
        {
            iTween.ScaleTo(this.gameObject, new Vector3(ScaleStart, ScaleStart, ScaleStart), time);
            iTween.MoveTo(this.gameObject, StartPos, time);
        }
    }


}
