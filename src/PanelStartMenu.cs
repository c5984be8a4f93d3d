/*
 * When the start menu is enabled it logs connectivity and destroys any GamePhotonClientGUI object
 * still in the scene. After 0.1 s it advances a shared counter that now and then shows the
 * advertising or rating popup.
 */
using UnityEngine;

public class PanelStartMenu : MonoBehaviour {

	void OnEnable(){
		print ("Internet.IsConnected: " + Internet.IsConnected ());
		
		GamePhotonClientGUI instanceGamePhotonClientGUI = (GamePhotonClientGUI)FindObjectOfType (typeof(GamePhotonClientGUI));
		if (instanceGamePhotonClientGUI != null){
			Destroy (instanceGamePhotonClientGUI.gameObject);
		}
		
		Invoke ("ShowGPOP", 0.1f);
		
	}
	
	private void ShowGPOP () {
		if (GameConfig.OpenSubMenu != GameConfig.SubMenu_Type.NONE) {
			return;	
		}
		
		// iGPOP cycles through 0–11. At 5 the advert shows unless the game is paid, and at 10 the
		// rating popup shows unless already rated. Each can fire once per twelve openings with no
		// sub-menu open, since that case returns before counting.
		GameConfig.iGPOP++;
		if (GameConfig.iGPOP > 11)
			GameConfig.iGPOP = 0;
		
		if (GameConfig.iGPOP == 5){
			if (GameConfig.PlayerPreferences.IsPaidVersion) 
				return;
			((ManagerPopUpInMenu)FindObjectOfType (typeof(ManagerPopUpInMenu))).GetPopUpGameAdvertising.Show ();
		}
		
		if (GameConfig.iGPOP == 10 && !GameConfig.PlayerPreferences.IsRated){
			((ManagerPopUpInMenu)FindObjectOfType (typeof(ManagerPopUpInMenu))).GetPopUpGameRating.Show ();
		}
		
		
		
	}
	
	
}
