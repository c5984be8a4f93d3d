/*
 * Drives three god cards: red for meat, yellow for gold and blue for runes. Hovering an enabled
 * card tweens it to its target pose, and releasing the mouse on it raises OnCardsDeck with the
 * matching deck type. Leaving any card tweens it back to its start pose. goState holds each card's
 * enabled flag and gates hover and click. SetEnabledCardType and SetEnabledAllCards update that
 * flag and dim or brighten the emission, so both rely on Awake having filled goState.
 */
using UnityEngine;
using System.Collections.Generic;

public class ComponentGodsCardDeck : MonoBehaviour {

	void Start () {

	}

	/// <summary>
	/// Handlers receive the deck type of the card that was released.
	/// </summary>
	public delegate void CardsGodsDeckHandler(GameConfig.CardsDeck_Type t);
	
	public event CardsGodsDeckHandler OnCardsDeck;	

	public ColliderEvents GodsCardRed;	
	public ColliderEvents GodsCardYellow;	
	public ColliderEvents GodsCardBlue;	
	
	public Transform StartTransformGodsCardRed;
	public Transform StartTransformGodsCardYellow;
	public Transform StartTransformGodsCardBlue;
	public Transform TargetTransformGodsCardRed;
	public Transform TargetTransformGodsCardYellow;
	public Transform TargetTransformGodsCardBlue;
	
	/// <summary>
	/// Keyed by the three card objects, which Awake adds once. A false value blocks hover and click
	/// but not the return to the start pose on exit.
	/// </summary>
	Dictionary<GameObject,bool> goState = new Dictionary<GameObject, bool>();

	public void SetEnabledCardType(GameConfig.Units_Type type, bool state) {
		GameObject go = null;
		Color colorBackground = Color.gray;
		
		// Enabled cards glow with gray emission, and disabled ones use a darker 0.3 gray.
		if (!state) colorBackground = new Color(.3f,.3f,.3f,1);
		
		if (type == GameConfig.Units_Type.MEAT) go = GodsCardRed.gameObject;
		if (type == GameConfig.Units_Type.GOLD) go = GodsCardYellow.gameObject;
		if (type == GameConfig.Units_Type.RUNES) go = GodsCardBlue.gameObject;
		
		if (go != null){
			go.renderer.material.SetColor("_Emission",colorBackground);
		} 
		goState[go] = state;
		
	}
	public void SetEnabledAllCards(bool state) {
		Color colorBackground = Color.gray;		
		if (!state) colorBackground = new Color(.3f,.3f,.3f,1);
		// The keys are copied to a list first so that values can be reassigned inside the loop.
		List<GameObject> lstGameObjects = new List<GameObject>(goState.Keys);
		foreach (GameObject go in lstGameObjects)
		{
			if (go != null){
				go.renderer.material.SetColor("_Emission",colorBackground);
				goState[go] = state;
			}
		}
	}

	void Awake () {
		GodsCardRed.OnCollider += new ColliderEvents.ColliderHandler(this.OnEventColliders);
		GodsCardYellow.OnCollider += new ColliderEvents.ColliderHandler(OnEventColliders);
		GodsCardBlue.OnCollider += new ColliderEvents.ColliderHandler(OnEventColliders);
		// Add throws on a duplicate key, so the three card references must be distinct objects.
		goState.Add(GodsCardRed.gameObject,true);
		goState.Add(GodsCardYellow.gameObject,true);
		goState.Add(GodsCardBlue.gameObject,true);
	}

	private void OnEventColliders(ColliderEvents c, ColliderEvents.Events e) {

		// c is compared by reference with each card field. The three branches are identical apart
		// from the card, its poses and the deck type raised.
		if (c == GodsCardRed){
			if (goState[c.gameObject])
			{
				if (e == ColliderEvents.Events.MOUSE_OVER) {			
					iTween.RotateTo(GodsCardRed.gameObject, TargetTransformGodsCardRed.rotation.eulerAngles, 0.5f);
					iTween.MoveTo(GodsCardRed.gameObject, TargetTransformGodsCardRed.position, 0.5f);
				}
				if (e == ColliderEvents.Events.MOUSE_UP){
					if (OnCardsDeck != null) OnCardsDeck(GameConfig.CardsDeck_Type.GOD_MEAT);				
				}
			}
			// The exit tween takes 0.25 s against 0.5 s for hover. It runs even for a disabled
			// card, so a card raised before being disabled still goes back.
			if (e == ColliderEvents.Events.MOUSE_EXIT) {			
				iTween.RotateTo(GodsCardRed.gameObject, StartTransformGodsCardRed.rotation.eulerAngles, 0.25f);				
				iTween.MoveTo(GodsCardRed.gameObject, StartTransformGodsCardRed.position, 0.25f);
			}
		}
		if (c == GodsCardYellow){
			if (goState[c.gameObject])
			{
				if (e == ColliderEvents.Events.MOUSE_OVER) {			
					iTween.RotateTo(GodsCardYellow.gameObject, TargetTransformGodsCardYellow.rotation.eulerAngles, 0.5f);
					iTween.MoveTo(GodsCardYellow.gameObject, TargetTransformGodsCardYellow.position, 0.5f);
				}
				if (e == ColliderEvents.Events.MOUSE_UP){
					if (OnCardsDeck != null) OnCardsDeck(GameConfig.CardsDeck_Type.GOD_GOLD);				
				}
			}
			if (e == ColliderEvents.Events.MOUSE_EXIT) {			
				iTween.RotateTo(GodsCardYellow.gameObject, StartTransformGodsCardYellow.rotation.eulerAngles, 0.25f);				
				iTween.MoveTo(GodsCardYellow.gameObject, StartTransformGodsCardYellow.position, 0.25f);
			}
		}
		if (c == GodsCardBlue){
			if (goState[c.gameObject])
			{
				if (e == ColliderEvents.Events.MOUSE_OVER) {			
					iTween.RotateTo(GodsCardBlue.gameObject, TargetTransformGodsCardBlue.rotation.eulerAngles, 0.5f);
					iTween.MoveTo(GodsCardBlue.gameObject, TargetTransformGodsCardBlue.position, 0.5f);
				}
				if (e == ColliderEvents.Events.MOUSE_UP){
					if (OnCardsDeck != null) OnCardsDeck(GameConfig.CardsDeck_Type.GOD_RUNES);				
				}
			}
			if (e == ColliderEvents.Events.MOUSE_EXIT) {			
				iTween.RotateTo(GodsCardBlue.gameObject, StartTransformGodsCardBlue.rotation.eulerAngles, 0.25f);				
				iTween.MoveTo(GodsCardBlue.gameObject, StartTransformGodsCardBlue.position, 0.25f);
			}

		}		
	}	

}
