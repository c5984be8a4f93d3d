/*
 * Shortly after enabling, unlocks campaign markers in child order up to the highest enabled
 * mission saved in PlayerPrefs, which defaults to 1. In the free version, unlocked markers from
 * the third on are grayed.
 */
using UnityEngine;

public class PanelCampaign : MonoBehaviour {
	
	void OnEnable () {
		Invoke("SetPointers",0.1f);
	}
	void SetPointers () {
		
		int maxEnabledMissionNumber = PlayerPrefs.GetInt(GameConfig.preAppName+"EnabeldCampaignMission",1);
		ComponentMapPointer[] pointers = GetComponentsInChildren<ComponentMapPointer>();
		int i=0;
		foreach (ComponentMapPointer p in pointers){
			i++;
			if (i<=maxEnabledMissionNumber) {
				p.PointerState = ComponentMapPointer.Type.ENABLED;	
				p.SetColor(Color.white);				
				if (!GameConfig.PlayerPreferences.IsPaidVersion && i>=3) p.SetColor(Color.gray);
			} else {
				p.PointerState = ComponentMapPointer.Type.DISABLED;
			}
		}
	}
}
