/*
 * Shows counts for five kinds of card action, each with an icon that is visible only when its
 * count is nonzero. Visible icons are packed left to right 1.2 units apart, then pop in from
 * double size one after another.
 */
using UnityEngine;
using System;

public class ComponentInfoOfGameAction : MonoBehaviour {

	public GameObject IconActonPlay	;
	public GameObject IconActonPlayNoPay;
	public GameObject IconActonGods		;
	public GameObject IconActonGodsNoPay;
	public GameObject IconActonRemove	;

	public TextMesh NumberActonPlay	;
	public TextMesh NumberActonPlayNoPay;
	public TextMesh NumberActonGods		;
	public TextMesh NumberActonGodsNoPay;
	public TextMesh NumberActonRemove	;

	void Start () {
		SetValues(0,0,0,0,0);
	}

	public void SetValues(int iPlayCard = 0, int iPlayCardNoPay = 0, int iPlayCardGods = 0, int iPlayCardGodsNoPay = 0, int iRemoveCard=0) {
		NumberActonPlay.text = iPlayCard.ToString();
		NumberActonPlayNoPay.text = iPlayCardNoPay.ToString();
		NumberActonGods.text = iPlayCardGods.ToString();
		NumberActonGodsNoPay.text = iPlayCardGodsNoPay.ToString();
		NumberActonRemove.text = iRemoveCard.ToString();

		// Convert.ToBoolean turns any nonzero count, negative ones included, into true.
		GOTools.SetActiveState(IconActonPlay, Convert.ToBoolean(iPlayCard));
		GOTools.SetActiveState(IconActonPlayNoPay, Convert.ToBoolean(iPlayCardNoPay));
		GOTools.SetActiveState(IconActonGods, Convert.ToBoolean(iPlayCardGods));
		GOTools.SetActiveState(IconActonGodsNoPay, Convert.ToBoolean(iPlayCardGodsNoPay));
		GOTools.SetActiveState(IconActonRemove, Convert.ToBoolean(iRemoveCard));
		
		GameObject[] OBJ = {IconActonPlay, IconActonPlayNoPay, IconActonGods,IconActonGodsNoPay,IconActonRemove};

		int i = 0;
		foreach (GameObject obj in OBJ) {
			if (obj.active){
				// Example: if only Play and Remove are nonzero, Play sits at x 0 and shrinks at
				// once, and Remove sits at x 1.2 and shrinks 0.3 s later. Hidden icons keep their
				// old position.
				obj.transform.localPosition = new Vector3(i*1.2f,obj.transform.localPosition.y,obj.transform.localPosition.z);			
				obj.transform.localScale = new Vector3(2f,2f,2f);			
				iTween.ScaleTo(obj,iTween.Hash("x",1.0f,"y",1.0f,"time",0.5f, "delay",i*0.3f));
				i++;
			}
		}
	}
}
