/*
 * Loads the menu scene when its single button is released.
 */
using UnityEngine;

public class PanelCampaignEnd : MonoBehaviour {
	
	public DialogButton button;

	void Start(){
		button.OnButtonUp += this.OnButtonMenu;
	}

	void OnButtonMenu(DialogButton sender) {
		Application.LoadLevel("Scene_2_Menu");				
	}
}
