/*
 * Turns every listed label black and writes the version line, choosing the full or free wording by
 * the paid flag and appending GameConfig.NumberVersion directly.
 */
using UnityEngine;

public class PanelAbout : MonoBehaviour {

	public TextMesh[] AllTextMesh;
	public TextMesh LabelVersion;

	void Start () {
		foreach (TextMesh tm in AllTextMesh) {
			tm.renderer.material.color = Color.black;
		}
		if (GameConfig.PlayerPreferences.IsPaidVersion){
			LabelVersion.text = "Amber Route: Full version"+GameConfig.NumberVersion;		
		}
		else {
			LabelVersion.text = "Amber Route: Free version"+GameConfig.NumberVersion;		
		}
	}
}
