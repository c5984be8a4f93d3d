/*
 * Builds and runs a hand of six cards. It spawns them in a row at Start and maps each card object
 * and index to its ComponentCard. It turns clicks, vertical drags and button presses into
 * OnCardsDeck events carrying the index parsed from the card's name. Dragging a card far enough up
 * plays it and far enough down discards it. Either path turns input off until an animation
 * callback or the Enabled setter restores it. DragOn, CurrentCollider and StateMouseOn link the
 * collider handler, Update and the tween callbacks.
 */
using UnityEngine;
using System.Collections.Generic;

public class ComponentCardsDeck : MonoBehaviour {

    /// <summary>
    /// The int is the card index 0–5, taken from the card object's name.
    /// </summary>
    public delegate void CardsDeckHandler(EventType e, int i);
    public event CardsDeckHandler OnCardsDeck;
    public enum EventType : int
    {
        ClickCard = 0,   /* nacisnięcie w kartę */
        PlayedCard,      /*wyrzucenie karty prawo */
        RemovedCard,     /*wyrzucenie karty w lewo */
        WaitingForNewCardAfterPlayed,  /*kiedy komponent wymieni karte po wyrzuceniu */
        WaitingForNewCardAfterRemove /*kiedy komponent wymieni karte po wyrzuceniu */
    }


    public GameObject PrefabCard;
    public GameObject TargetCards;
    public Transform CardsContainer;

  

    /// <summary>
    /// lgo, lcc, lcci and PosCardStart are filled together in Init, one entry per card, and keys in
    /// lcci match the card names.
    /// </summary>
    private List<GameObject> lgo = new List<GameObject>();
    /// <summary>
    /// Only x is used: 2.72 × 0.5 gives a card width of 1.36 in world units, the basis of the row
    /// layout.
    /// </summary>
    private Vector3 CardOrginalDimensions = new Vector3(2.72f , 4.7f);
    private float CardsMargins = 0.05f;
    private float CardScaleMultipler = 0.5f;

    private float CardScaleMultiplerMouseOver = 0.8f;
    private float yOffsetMouseOver = 0.8f;
   

    private bool enabledDeck = true;
    public bool Enabled
    {
        get 
        { 
            return enabledDeck;
        }
        set 
        {
            // Disabling dims every card's emission to 0.3 gray, blocks input, lowers all cards and
            // clears the selection flag. Enabling restores gray emission and input.
            enabledDeck = value;
            Color color = Color.gray;
            if (!value)  { color = new Color(0.3f, 0.3f, 0.3f, 1f); }

            foreach (GameObject Card in lgo) 
            {
                lcc[Card].CardTexture.renderer.material.SetColor("_Emission", color);
            }

            StateMouseOn = value;
            SetAllCardState(false);
            LastSelectedCardOn = false;
        }
 
    }


    private bool StateMouseOn = true;
    private Vector3 OffsetMousePos = Vector3.zero;
    private Dictionary<GameObject, Vector3> PosCardStart = new Dictionary<GameObject, Vector3>();
    private Dictionary<GameObject, ComponentCard> lcc = new Dictionary<GameObject, ComponentCard>();
    private Dictionary<int, ComponentCard> lcci = new Dictionary<int, ComponentCard>();
    
    void Awake()
    {
      
        
    }

    void Start()
    {


        // Puts the first card's centre 0.1 inside the container's left edge, treating localScale.x
        // as its width. With width 10, x = container.x + 0.1 − 5 + 0.68 = container.x − 4.22.
        this.transform.position = CardsContainer.position + new Vector3(0.1f - (CardsContainer.localScale.x / 2f) + ((CardOrginalDimensions.x * CardScaleMultipler) / 2f), -0.1f ,this.transform.parent.position.z);   
        // Init must follow the positioning, since each card's position is derived from this
        // transform.
        Init();
    }

    /// <summary>
    /// Lowers every card except the one clicked and hides their buttons.
    /// </summary>
    void ReleaseOtherCards(ColliderEvents c)
    {
        foreach (GameObject Card in lgo)
        {
            if (c.gameObject != Card)
            {
                lcc[Card].SetMouseState(false, 0.5f);
                lcc[Card].SetButtonsEnabled(false);
            }
        }
    }

    void OnEventColliders(ColliderEvents c, ColliderEvents.Events e)
    {
        // Recorded even while input is off. Update drags whichever collider reported last.
        CurrentCollider = c;
        if (StateMouseOn)
        {
           
            if (e == ColliderEvents.Events.MOUSE_DOWN)
            {
                // The card-to-mouse offset keeps the grab point under the cursor, so the card does
                // not jump on the first drag frame.
                OffsetMousePos = ((c.transform.position) - Camera.mainCamera.ScreenToWorldPoint(Input.mousePosition));
                DragOn = true;
                ReleaseOtherCards(c);
                // int.Parse relies on Init naming cards "0" to "5".
                if (OnCardsDeck != null) OnCardsDeck(EventType.ClickCard, int.Parse(c.gameObject.name)); 

            }

            // A different card becomes selected and raised. For the same card, repeated mouse ups
            // alternate: the second leaves it lowered (all cards were just lowered) and the third
            // raises it again.
            if (e == ColliderEvents.Events.MOUSE_UP)
            {
                SetAllCardState(false);

                if (c != LastSelectedCard)
                {
                    LastSelectedCard = c;
                    LastSelectedCardOn = true;
                    SetCardState(c.gameObject, true);
                }else
                {
                    if (LastSelectedCardOn) { LastSelectedCardOn = false; }
                    else {
                        LastSelectedCardOn = true;
                        SetCardState(c.gameObject, true);
                    }
                }
                DragOn = false;
            }

            if (e == ColliderEvents.Events.MOUSE_EXIT)
            {

                DragOn = false;
            }
         
        }
    }
    
    private bool DragOn = false;
    private ColliderEvents CurrentCollider;
    private ColliderEvents LastSelectedCard;
    private bool LastSelectedCardOn = false;

    void Update()
    {
        if (DragOn)
        {
            ColliderEvents c = CurrentCollider;
            // x is pinned to the card's start x, so dragging only moves the card vertically.
            Vector3 p = OffsetMousePos + Camera.main.ScreenToWorldPoint(Input.mousePosition);
            p.x = PosCardStart[c.gameObject].x;
            c.transform.position = p;

            float range = 1f;
            QueueToRip qtr = GameConfig.InGame.Players[GameConfig.InGame.CurrentPlayerIndex].QueueToRip;

            GameConfig.StateOnlyRemovedCard = false;
            // The only-remove state is recomputed every drag frame. It is set when the only
            // pending action is card removal, or when it is iPlayCardGodsNoPay. ComponentCard also
            // reads it to hide the play button.
            if (qtr.iDrover == 0 && qtr.iPlayCard == 0 && qtr.iPlayCardNoPay == 0 && qtr.iPlayCardGods == 0 && qtr.iPlayCardGodsNoPay == 0 && qtr.iRemoveCard>0) { GameConfig.StateOnlyRemovedCard = true; }
            if (qtr.iDrover == 0 && qtr.iPlayCard == 0 && qtr.iPlayCardNoPay == 0 && qtr.iPlayCardGods == 0 && qtr.iPlayCardGodsNoPay > 0 && qtr.iRemoveCard == 0) { GameConfig.StateOnlyRemovedCard = true; }
            
            if (!lcc[c.gameObject].Locked && !GameConfig.StateOnlyRemovedCard)
            {
                // Play fires above start y + 1 + 0.8. For a start y of −2 that is above −0.2.
                // Locked cards and the only-remove state skip this check.
                if (c.transform.position.y > PosCardStart[c.gameObject].y + range + yOffsetMouseOver)
                {
                    OnCardPlayed( c.gameObject);
                    // Clearing DragOn makes the event fire once per drag.
                    DragOn = false;
                }
            }

            // The removal threshold works out to start y − 1 (−1 − 0.8 + 0.8). For a start y of −2
            // the card is removed below −3, and this applies even to locked cards.
            if (c.transform.position.y < PosCardStart[c.gameObject].y - range - 0.8f + yOffsetMouseOver)
            {

                OnCardRemoved( c.gameObject);
                DragOn = false;
            }
        }

    }

    void SetAllCardState(bool state)
    {
        foreach (GameObject Card in lgo)
        {
            SetCardState(Card, state);
        }
    }

    void SetCardState(GameObject go, bool state)
    {
        lcc[go].SetMouseState(state,0.5f);
        lcc[go].SetButtonsEnabled(state);
    }

    /// <summary>
    /// Toggles one card's raised pose while lowering all others. Unlike a click, its buttons stay
    /// hidden.
    /// </summary>
    public void  ClickCardOfIndex(int index)
    {
        ComponentCard cc = GetCardOfIndex(index);
        bool newState =  !cc.MouseOverState ;
        SetAllCardState(false);
        cc.SetMouseState(newState,0.5f);
    }

    void OnCardPlayed(GameObject go)
    {
        // Input stays off until the end-of-animation callback turns it back on for an enabled deck.
        StateMouseOn = false;
        if (OnCardsDeck != null) OnCardsDeck(EventType.PlayedCard, int.Parse(go.name));

    }

    void OnCardRemoved(GameObject go)
    {
        // Input is blocked until EndAnimAfterRemove or the Enabled setter restores it.
        StateMouseOn = false;
        if (OnCardsDeck != null) OnCardsDeck(EventType.RemovedCard, int.Parse(go.name));
    }

    /* after play */
    public void AnimCardPlayed(int index)
    {
        // Only the move tween carries the completion callback; the scale tween runs alongside it
        // for the same 1 s.
        lcci[index].Locked = false;
        GameObject go = lcci[index].gameObject;
        TweenMoveTo(go, TargetCards.transform.position,1f,0f,"EndAnimAfterPlayed");
        iTween.ScaleTo(go, TargetCards.transform.localScale,1f);
        print("CZY TUTAJ SIE ZAWIESZA ? 50");
    }

    public void AnimCardRemoved(int index)
    {
        GameObject go = lcci[index].gameObject;
        // The discarded card slides 3 units below its start. Its callback then snaps it there and
        // tweens it back up.
        TweenMoveTo(go, PosCardStart[go] + new Vector3(0f, -3f, 0f),1f,0f,"EndAnimAfterRemove");
    }

    private void TweenMoveTo(GameObject go, Vector3 position, float time = 0.5f, float delay = 0f, string OnComplete = "")
    {
        // Completion is sent to this object with the card as parameter, so the End callbacks know
        // which card finished.
        iTween.MoveTo(go, iTween.Hash("position", position, "time", time, "delay", delay, "oncomplete", OnComplete, "oncompletetarget", this.gameObject, "oncompleteparams",go));
    }

    void EndAnimAfterPlayed(GameObject go)
    {
        // Input comes back only if the deck is still enabled.
        StateMouseOn = enabledDeck;
        DragOn = false;
        if (OnCardsDeck != null) OnCardsDeck(EventType.WaitingForNewCardAfterPlayed, int.Parse(go.name));
        AnimExchangeCad(go);
        print("CZY TUTAJ SIE ZAWIESZA ? 60");
    }

    void EndAnimAfterRemove(GameObject go)
    {
        StateMouseOn = enabledDeck;
        DragOn = false;
        if (OnCardsDeck != null) OnCardsDeck(EventType.WaitingForNewCardAfterRemove, int.Parse(go.name));
       AnimExchangeCad(go);
    }
   

    // powrót karty na miejsce i powiekszenie
    void AnimExchangeCad(GameObject go)
    {
        // The scale is reset to an absolute 0.5, not to the prefab scale times 0.5 as in Init.
        go.transform.position =  PosCardStart[go] + new Vector3(0f, -3f, 0f);
        go.transform.localScale = Vector3.one * CardScaleMultipler;
        TweenMoveTo(go, PosCardStart[go], 1f, 0f, string.Empty); 
    }

    void Init()
    {
        // Six cards, indices 0 to 5.
        for (int i = 0; i <= 5; i++)
        {
			GameObject go2 = (GameObject)Instantiate(PrefabCard, new Vector3(0f, 0f, 0f), Quaternion.identity);
            go2.transform.parent = this.transform;
            go2.transform.position = this.transform.position;
            // x = deck.x + (1.36 + 0.05) × i + 0.05. For i = 2 that gives deck.x + 2.87.
            go2.transform.position = new Vector3(this.transform.position.x + ((CardOrginalDimensions.x * CardScaleMultipler) + (CardsMargins)) * i + CardsMargins, this.transform.position.y, this.transform.position.z);
            // Multiplies the prefab's own scale, unlike the absolute reset used when a card is
            // exchanged.
            go2.transform.localScale *= CardScaleMultipler;
            go2.name = i.ToString();
         
            ColliderEvents ce = go2.GetComponent<ColliderEvents>();
            ce.OnCollider += OnEventColliders;

            ComponentCard cc = go2.GetComponent<ComponentCard>();
            // Both buttons share one handler, which tells them apart by name.
            cc.ButtonPlay.OnButtonClick += OnButtonClick;
            cc.ButtonDiscard.OnButtonClick += OnButtonClick;
            cc.Locked = false;
            cc.SetButtonsEnabled(false);

            cc.ScaleMouseOver = CardScaleMultiplerMouseOver;
            cc.ScaleStart = CardScaleMultipler;
            cc.yOffsetMouseOver = yOffsetMouseOver;

            /* ustaw bodajże grey id */
            cc.SetCard(GameConfig.Card_ID.rev);
            // PosCardStart records the laid-out position used as every drag threshold and return
            // point.
            lcc.Add(go2, cc);
            lcci.Add(i, cc);
            lgo.Add(go2);
            PosCardStart.Add(go2, go2.transform.position);
        }
    }

    void OnButtonClick(DialogButton button)
    {
        print(  button.name + " : " + button.transform.parent.parent );

        // The card object is the button's grandparent. Any button not named "ButtonPlay" counts as
        // a discard.
        if (button.name == "ButtonPlay")
        {
            OnCardPlayed(button.transform.parent.parent.gameObject);
        }else
        {
            OnCardRemoved(button.transform.parent.parent.gameObject);
        }
        
    }

    /* ustawia całe decki na podstawie id z listy */
    public void SetCardsDeck(List<GameConfig.Card_ID> listCardID)
    {
        // List position i fills slot i. Up to six IDs fit, and a shorter list leaves the later
        // slots unchanged.
        int i = 0;
        foreach (GameConfig.Card_ID cardID in listCardID)
        {
            SetOneCard(i, cardID);
            i++;
        }
    }

    /* ustawia tylko jedna karte */
    public void SetOneCard(int pos, GameConfig.Card_ID cardID)
    {
        // pos must be 0–5, otherwise the dictionary lookup throws.
        ComponentCard component = lcci[pos] ;
        component.SetCard(cardID);
    }


    public ComponentCard GetCardOfIndex(int index)
    {
        return lcci[index];
    }
}
