/*
 * Pages through help screens shown on one material. Both buttons share a handler that steps
 * forward for Next and back for anything else.
 */
using UnityEngine;

public class PanelHowToPlay : MonoBehaviour {

	public Texture2D[] Screens = new Texture2D[0];

	public DialogButton ButtonNext;
	public DialogButton ButtonPrev;

	public Material mat;

	private int ScreensIndex;
	
	void Start () {
		ButtonNext.OnButtonUp += this.HandleButtonNextOnButtonUp;
		ButtonPrev.OnButtonUp += this.HandleButtonNextOnButtonUp;
		// Screens needs at least one texture, or this index throws.
		mat.mainTexture = Screens[0];
	}

	void HandleButtonNextOnButtonUp (DialogButton button)
	{
		if (button == ButtonNext) {
			SetScreenIndex(1);
		} else {
			SetScreenIndex(-1);
		}
	}
	/// <summary>
	/// The page wraps around at both ends.
	/// </summary>
	void SetScreenIndex (int step)
	{
		ScreensIndex += step;
		// With four screens, stepping back from 0 shows index 3.
		if (ScreensIndex<0) ScreensIndex = Screens.Length-1;
		if (ScreensIndex>Screens.Length-1) ScreensIndex = 0;
		mat.mainTexture = Screens[ScreensIndex];
	}
}
