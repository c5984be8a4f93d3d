using UnityEngine;

public class PanelMoreGames : MonoBehaviour {

	public TextMesh[] AllTextMesh;

	void Start () {
		foreach (TextMesh tm in AllTextMesh) {
			tm.renderer.material.color = Color.black;
		}
	}
}
