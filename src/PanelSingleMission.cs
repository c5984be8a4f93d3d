using UnityEngine;

/// <summary>
/// Greys out mission pointers for free players.
/// </summary>
public class PanelSingleMission : MonoBehaviour {

	
	
	void OnEnable () {
		
		// Delayed 0.1 s, presumably so child pointers have finished their own setup before their
		// colour is set.
		Invoke ("SetPointers", 0.1f);
		
	}
	
	private void SetPointers () {
		
		ComponentMapPointer[] tmp = GetComponentsInChildren <ComponentMapPointer>();
		
		int l = 0;
		foreach (ComponentMapPointer t in tmp) {
			
			// The counter is 1-based, so in the free version pointers 3 and later go grey and the
			// first two stay white.
			l++;
			t.SetColor (Color.white);
			if (!GameConfig.PlayerPreferences.IsPaidVersion && l >= 3) {
				t.SetColor (Color.gray);
			}
		}
		
	}
	
	
}
