/*
 * When enabled, waits 0.1 s and then tints each child map pointer white, or gray from the third
 * one onward unless the game is the paid version.
 */
using UnityEngine;

public class PanelSingleMission : MonoBehaviour {

	
	
	void OnEnable () {
		
		Invoke ("SetPointers", 0.1f);
		
	}
	
	private void SetPointers () {
		
		ComponentMapPointer[] pointers = GetComponentsInChildren <ComponentMapPointer>();
		
		int i = 0;
		foreach (ComponentMapPointer p in pointers) {
			
			i++;
			p.SetColor (Color.white);
			// i counts from 1 after the increment, so the first two pointers always stay white.
			if (!GameConfig.PlayerPreferences.IsPaidVersion && i >= 3) {
				p.SetColor (Color.gray);
			}
		}
		
	}
	
	
}
