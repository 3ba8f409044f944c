/*
 * Menu panel that GameCtolBox shows and hides. Showing it turns its iron and effect buttons back
 * on, and its slider button asks for the slider panel through the event bus.
 */
using UnityEngine;
using Assets.Scripts.GDK;
using UnityEngine.UI;

public class MenuBox : gdk_base_UI
{
    
    public Button ironBtn;
    public Button effectBtn;

    public void onShowEvent()
    {
        gameObject.SetActive(true);
        // Re-enables both buttons on every show, whatever state they were left in.
        ironBtn.enabled = true;
        effectBtn.enabled = true;
    }
    public void onHideEvent()
    {
        gameObject.SetActive(false);
    }
    /// <summary>
    /// GameCtolBox answers SHOW_PLAY_SLIDER by showing the slider and hiding this menu.
    /// </summary>
    public void OnSliderClick()
    {
        gdk_game_manager.PlaySound(AudioID.click);
        gdk_game_manager.DispachEvent(EventID.SHOW_PLAY_SLIDER);
    }
}
