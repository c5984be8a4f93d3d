/*
 * Shortly after enabling, colors every child map marker white and grays the third and later ones
 * in the free version.
 */
using UnityEngine;

public class PanelDuel : MonoBehaviour {

	void OnEnable () {
		Invoke("SetPointers",0.1f);
	}
	void SetPointers () {
		
		ComponentMapPointer[] pointers = GetComponentsInChildren<ComponentMapPointer>();
		int i=0;
		foreach (ComponentMapPointer p in pointers){
			i++;
			p.SetColor(Color.white);				
			if (!GameConfig.PlayerPreferences.IsPaidVersion && i>=3) p.SetColor(Color.gray);
		}
	}
}
