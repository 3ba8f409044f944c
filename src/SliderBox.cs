/*
 * Turns a slider value into a horizontal aim point next to the shooter. onShowEvent shows the
 * object and caches the shoot position from BallFindWayModule, so it must run before SliderMove.
 * SliderMove ignores its argument and reads the slider. It clears MuzzuleBoxModule.isEndMove and
 * dispatches the point in GAME_SHOOT_MOVE.
 */
using Assets.Scripts.GDK;
using UnityEngine;
using UnityEngine.UI;

public class SliderBox : gdk_base_UI
{
    public Slider shootSlider;
    private Vector2 muzpos;
    bool bMoveEnd;

    public void onShowEvent()
    {
        gameObject.SetActive(true);
        bMoveEnd = false;
        muzpos = GDK.ModuleManger.Module<BallFindWayModule>().GetWordShootPos();
    }

    public void onHideEvent()
    {
        gameObject.SetActive(false);
    }
    /// <summary>
    /// 返回
    /// </summary>
    public void OnBackClick()
    {
        gdk_game_manager.PlaySound(AudioID.click);
        gdk_game_manager.DispachEvent(EventID.SHOW_PLAY_MENU);
    }

    public void SliderMove(float num)
    {
        // x is -250 plus muzpos.x plus the rounded slider percentage times 5, so a value of 0.5
        // gives 50*5=250 and the point sits at muzpos.x. y is always 30 above the muzzle.
        Vector2 pos = new Vector2(-250f + muzpos.x + System.Convert.ToInt32(shootSlider.value * 100) * 5, muzpos.y + 30f);
        GDK.ModuleManger.Module<MuzzuleBoxModule>().isEndMove = false;
        gdk_game_manager.DispachEvent(EventID.GAME_SHOOT_MOVE, pos);
    }
}
