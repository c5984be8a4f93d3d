/*
 * In-game pause menu with two music buttons, Exit and Cancel. Each music button has two handlers.
 * HandleOnButtonUp stores the music setting and updates SoundManager and the game track, and the
 * base OnButtonUp then relays the press. Only the music button for the opposite action is visible.
 */
using System;
using UnityEngine;

public class PopUpMenu : BasePopUp
{

    public DialogButton[] ButtonsMusic;
    public DialogButton ButtonExit;
    public DialogButton ButtonCancel;
    public TextMesh Label;

    private void Start()
    {
        ButtonsMusic[0].OnButtonUp += HandleOnButtonUp;
        ButtonsMusic[1].OnButtonUp += HandleOnButtonUp;

        // These are subscribed after HandleOnButtonUp, so the setting is already saved when
        // OnPopUpEvent listeners receive the press.
        ButtonsMusic[0].OnButtonUp += this.OnButtonUp;
        ButtonsMusic[1].OnButtonUp += this.OnButtonUp;

        ButtonExit.OnButtonUp += this.OnButtonUp;
        ButtonCancel.OnButtonUp += this.OnButtonUp;

        Label.text = GameConfig.TextPopUpPauseInGame;
    }

    public void Show()
    {
        Show(true, true, true);
        SoundManager.Play3(Sound.eSoundType.przewracanie_kartki, false);
    }

    private void HandleOnButtonUp(DialogButton sender)
    {
        // ButtonsMusic[1] stores 0 (music off); any other sender, in practice ButtonsMusic[0],
        // stores 1.
        if (sender == ButtonsMusic[1])
        {
            PlayerPrefs.SetInt(GameConfig.preAppName+"Music", 0);
        }
        else
        {
            PlayerPrefs.SetInt(GameConfig.preAppName+"Music", 1);
        }

        // The value is read back from PlayerPrefs, so MusicActive follows the stored 0 or 1.
        SoundManager.MusicActive = Convert.ToBoolean(PlayerPrefs.GetInt(GameConfig.preAppName+"Music", 1));
        SoundManager.PlayMusicTrackOnEnabled(EMusicTrack.eTrackType.podklad_gra, SoundManager.MusicActive);
        UpdateButtonState();
    }

    void OnEnable()
    {
        UpdateButtonState();
    }

    void UpdateButtonState()
    {
        // With music on, only ButtonsMusic[1], the off button, is visible; with music off, only
        // ButtonsMusic[0] is.
        GOTools.SetActiveState(ButtonsMusic[1].gameObject, SoundManager.MusicActive);
        GOTools.SetActiveState(ButtonsMusic[0].gameObject, !SoundManager.MusicActive);
    }
}
