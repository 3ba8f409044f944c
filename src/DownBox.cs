/*
 * Drives a panel whose button plays a click sound, disables itself and dispatches
 * GAME_ALLBALL_BACK; showing the panel re-enables the button, so it fires once per showing.
 */
using UnityEngine;
using static GDK;
using Assets.Scripts.GDK;
using UnityEngine.UI;

public class DownBox : gdk_base_UI
{
	public Button downBtn;

	public void onShowEvent()
	{
	    gameObject.SetActive(true);
        downBtn.enabled = true;
	}

	public void onHideEvent()
	{
        gameObject.SetActive(false);
	}

    public void OnDownClick()
    {
        gdk_game_manager.PlaySound(AudioID.click);
        downBtn.enabled = false;
        gdk_game_manager.DispachEvent(EventID.GAME_ALLBALL_BACK);
    }
    public void OnDiamonClick()
    {
        gdk_game_manager.PlaySound(AudioID.click);
    }

}
