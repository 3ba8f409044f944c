/*
 * Sound toggle that flips the volume between 0 and 1. It shows sprites[1] when the volume is on
 * and sprites[0] when it is off.
 */
using UnityEngine;
using Assets.Scripts.GDK;
using UnityEngine.UI;

public class MusicBox : gdk_base_UI
{
    public Sprite[] sprites;
    public Image musicBtn;

    public float soundVolume;

    public override void OnLoad()
    {
        init();
    }

    void init()
    {
        // Any stored volume other than exactly 1 shows the off sprite, and the next click then
        // sets it to 1.
        soundVolume = gdk_music.Instance.GetSoundVolume();
        if (soundVolume == 1)
        {
            musicBtn.sprite = sprites[1];
        }
        else
        {
            musicBtn.sprite = sprites[0];
        }
    }
    public void OnMusicClick()
    {
        gdk_game_manager.PlaySound(AudioID.click);
        // Toggles the local copy instead of asking gdk_music again, so the field must match the
        // applied volume.
        if (soundVolume == 1)
        {
            soundVolume = 0;
        }
        else
        {
            soundVolume = 1;
        }

        if (soundVolume == 1)
        {
            musicBtn.sprite = sprites[1];
        }
        else
        {
            musicBtn.sprite = sprites[0];
        }

        gdk_music.Instance.ChangeSoundVolume(soundVolume);
    }
}
