/*
 * Options panel with paired on/off buttons for difficulty, music, the god-card popup, the drover
 * popup and device rotation. Each time it is enabled it reads PlayerPrefs and shows the button
 * that matches each stored value. A mouse-up swaps the visible button of its pair and writes the
 * new value under GameConfig.preAppName plus a fixed key. It then calls CMovie.LoadPreferences.
 * Missing keys default to 1, so music and the three toggles start on and difficulty starts at
 * normal.
 */
using System;
using UnityEngine;

public class PanelOptions : MonoBehaviour {

	public ColliderEvents ButtonLevelEasyOn;
	public ColliderEvents ButtonLevelEasyOff;
	public ColliderEvents ButtonLevelNormalOn;
	public ColliderEvents ButtonLevelNormalOff;
	public ColliderEvents ButtonLevelHardOn;
	public ColliderEvents ButtonLevelHardOff;
	public ColliderEvents ButtonMusicOn;
	public ColliderEvents ButtonMusicOff;
	public ColliderEvents ButtonPopupGodCardsOn;
	public ColliderEvents ButtonPopupGodCardsOff;
	public ColliderEvents ButtonPopupDroverOn;
	public ColliderEvents ButtonPopupDroverOff;
	public ColliderEvents ButtonRotateDeviceOn;
	public ColliderEvents ButtonRotateDeviceOff;
	public TextMesh[] AllTextMesh;

	/// <summary>
	/// Every button is subscribed, but OnEventCollider has branches only for the level Off buttons
	/// and both buttons of the other pairs. Clicks on the level On buttons match no branch and only
	/// reach the final LoadPreferences call.
	/// </summary>
	private void Start () {
		
		ButtonLevelEasyOff.OnCollider += OnEventCollider;
		ButtonLevelNormalOff.OnCollider += OnEventCollider;
		ButtonLevelHardOff.OnCollider += OnEventCollider;
		
		ButtonLevelEasyOn.OnCollider += OnEventCollider;
		ButtonLevelNormalOn.OnCollider += OnEventCollider;
		ButtonLevelHardOn.OnCollider += OnEventCollider;
		
		ButtonMusicOn.OnCollider += OnEventCollider;
		ButtonMusicOff.OnCollider += OnEventCollider;
		
		ButtonPopupGodCardsOn.OnCollider += OnEventCollider;
		ButtonPopupGodCardsOff.OnCollider += OnEventCollider;
		
		ButtonPopupDroverOn.OnCollider += OnEventCollider;
		ButtonPopupDroverOff.OnCollider += OnEventCollider;
		
		ButtonRotateDeviceOn.OnCollider += OnEventCollider;
		ButtonRotateDeviceOff.OnCollider += OnEventCollider;
		
		// Every label in AllTextMesh is set to black once, when the panel first starts.
		foreach (TextMesh t in AllTextMesh) {
			t.renderer.material.color = Color.black;
		}
		
	}
	
	/// <summary>
	/// Reloading on every enable keeps the buttons in step with values written elsewhere, such as
	/// the Music key set by the pause menu.
	/// </summary>
	private void OnEnable () {
		
		LoadPref ();
		
	}
	
	private void LoadPref () {
		
		ColliderEvents[] levelOnButtons = new ColliderEvents[]{ButtonLevelEasyOn, ButtonLevelNormalOn, ButtonLevelHardOn};
		// The stored level 0, 1 or 2 indexes Easy, Normal or Hard. For example, a stored 2 leaves
		// only ButtonLevelHardOn active. Values outside 0–2 index past the array and throw.
		SetLevelOnButton (levelOnButtons[ PlayerPrefs.GetInt (GameConfig.preAppName + "LevelOfDifficulty", 1)]);
		
		// The visible button shows the current state. With Music = 1 the On button is shown, the
		// Off button is hidden and the menu track is enabled. Clicking the shown button flips
		// both.
		if (PlayerPrefs.GetInt (GameConfig.preAppName + "Music", 1) == 1) {
			SwapButtons (ButtonMusicOff, ButtonMusicOn);
			SoundManager.PlayMusicTrackOnEnabled (EMusicTrack.eTrackType.podklad_menu, true);
		}else {
			SwapButtons (ButtonMusicOn, ButtonMusicOff);
			SoundManager.PlayMusicTrackOnEnabled (EMusicTrack.eTrackType.podklad_menu, false);
		}
		
		if (PlayerPrefs.GetInt (GameConfig.preAppName+ "PopupGodsCards", 1) == 1) {
			SwapButtons (ButtonPopupGodCardsOff, ButtonPopupGodCardsOn);
		}else {
			SwapButtons (ButtonPopupGodCardsOn, ButtonPopupGodCardsOff);
		}
		
		if (PlayerPrefs.GetInt (GameConfig.preAppName + "PopupDrover", 1) == 1) {
			SwapButtons (ButtonPopupDroverOff, ButtonPopupDroverOn);
		}else {
			SwapButtons (ButtonPopupDroverOn, ButtonPopupDroverOff);
		}
		
		if (PlayerPrefs.GetInt (GameConfig.preAppName + "RotateDevice", 1) == 1) {
			SwapButtons (ButtonRotateDeviceOff, ButtonRotateDeviceOn);
		}else {
			SwapButtons (ButtonRotateDeviceOn, ButtonRotateDeviceOff);
		}
		
	}
	
	/// <summary>
	/// The first argument is hidden and the second is shown. When toggling, callers pass the
	/// currently visible button first.
	/// </summary>
	private void SwapButtons (ColliderEvents objOff, ColliderEvents objOn) {
		GOTools.SetActiveState(objOff.gameObject, false);
		GOTools.SetActiveState(objOn.gameObject, true);
	}
	
	/// <summary>
	/// Exactly one level On button stays active, marking the chosen difficulty. The Off buttons are
	/// left as they are and serve as the clickable choices.
	/// </summary>
	private void SetLevelOnButton (ColliderEvents button) {
		GOTools.SetActiveState(ButtonLevelEasyOn.gameObject, false);
		GOTools.SetActiveState(ButtonLevelNormalOn.gameObject, false);
		GOTools.SetActiveState(ButtonLevelHardOn.gameObject, false);
		GOTools.SetActiveState(button.gameObject, true);
	}
	
	private void SetActiveMusic (bool state) {
		// Convert.ToInt16 maps true to 1 and false to 0, which are the values LoadPref compares
		// against.
		PlayerPrefs.SetInt (GameConfig.preAppName + "Music", Convert.ToInt16(state));
		SoundManager.PlayMusicTrackOnEnabled (EMusicTrack.eTrackType.podklad_menu, state);
	}
	
	private void OnEventCollider (ColliderEvents o, ColliderEvents.Events e) {
		// Only MOUSE_UP is handled; other collider events are ignored.
		if (e == ColliderEvents.Events.MOUSE_UP) {
			print (o.name);
			
			// The else-if chain matches by reference, so at most one branch runs per click. For
			// example, clicking ButtonLevelHardOff shows ButtonLevelHardOn and stores 2.
			if (o == ButtonLevelEasyOff) {
				SetLevelOnButton (ButtonLevelEasyOn);
				PlayerPrefs.SetInt (GameConfig.preAppName + "LevelOfDifficulty", 0);
			}else 
			if (o == ButtonLevelNormalOff) {
				SetLevelOnButton (ButtonLevelNormalOn);
				PlayerPrefs.SetInt (GameConfig.preAppName + "LevelOfDifficulty", 1);
			}else 
			if (o == ButtonLevelHardOff) {
				SetLevelOnButton (ButtonLevelHardOn);
				PlayerPrefs.SetInt (GameConfig.preAppName + "LevelOfDifficulty", 2);
			}else 
			if (o == ButtonMusicOn) {
				SwapButtons (ButtonMusicOn, ButtonMusicOff);
				SetActiveMusic (false);
			}else 
			if (o == ButtonMusicOff) {
				SwapButtons (ButtonMusicOff, ButtonMusicOn);
				SetActiveMusic (true);
			}else 
			if (o == ButtonPopupGodCardsOn) {
				SwapButtons (ButtonPopupGodCardsOn, ButtonPopupGodCardsOff);
				PlayerPrefs.SetInt (GameConfig.preAppName + "PopupGodsCards", 0);
			}else 
			if (o == ButtonPopupGodCardsOff) {
				SwapButtons (ButtonPopupGodCardsOff, ButtonPopupGodCardsOn);
				PlayerPrefs.SetInt (GameConfig.preAppName + "PopupGodsCards", 1);
			}else 
			if (o == ButtonPopupDroverOn) {
				SwapButtons (ButtonPopupDroverOn, ButtonPopupDroverOff);
				PlayerPrefs.SetInt (GameConfig.preAppName + "PopupDrover", 0);
			}else 
			if (o == ButtonPopupDroverOff) {
				SwapButtons (ButtonPopupDroverOff, ButtonPopupDroverOn);
				PlayerPrefs.SetInt (GameConfig.preAppName + "PopupDrover", 1);
			}else 
			if (o == ButtonRotateDeviceOn) {
				SwapButtons (ButtonRotateDeviceOn, ButtonRotateDeviceOff);
				PlayerPrefs.SetInt (GameConfig.preAppName + "RotateDevice", 0);
			}else 
			if (o == ButtonRotateDeviceOff) {
				SwapButtons (ButtonRotateDeviceOff, ButtonRotateDeviceOn);
				PlayerPrefs.SetInt (GameConfig.preAppName + "RotateDevice", 1);
			}
			// This runs after every mouse-up, including clicks that matched no branch.
			CMovie.LoadPreferences ();
		}
	}
	
}
