/*
 * Switches the play scene's overlay panels in response to global game events. The menu, slider and
 * record (down) panels exclude each other, since each show handler opens its own panel and then
 * hides the other two. The danger background, enemy and quick panels toggle on their own, and
 * game-over and win events open full panels. Each box is reached with GetComponent on its
 * Transform, so every assigned Transform must carry the matching component.
 */
using UnityEngine;
using Assets.Scripts.GDK;
public class GameCtolBox : gdk_base_UI
{
    public Transform menuBox;
    public Transform sliderBox;
    public Transform downBox;
    public Transform dangerBgBox;
    public Transform enmeyBox;
    public Transform qucikBox;


    public override void OnLoad()
    {
        // Every listener added here has a matching RemoveEventListener in UnLoad with the same
        // method group. Adding one without the other would leave a handler on this UI after it
        // unloads.
        gdk_game_manager.AddEventListener(EventID.SHOW_PLAY_MENU, showMenu);
        gdk_game_manager.AddEventListener(EventID.SHOW_PLAY_SLIDER, showSlider);
        gdk_game_manager.AddEventListener(EventID.SHOW_PLAY_RECORD, showDown);
        gdk_game_manager.AddEventListener(EventID.HIDE_PLAY_MENU, hideMenu);
        gdk_game_manager.AddEventListener(EventID.SHOW_PLAY_DANGER, showDangerBg);
        gdk_game_manager.AddEventListener(EventID.HIDE_PLAY_DANGER, hideDangerBg);
        gdk_game_manager.AddEventListener<int>(EventID.GAME_PLAY_START, showEnemy);
        gdk_game_manager.AddEventListener(EventID.GAME_OVER_DAOJU, OnGameOverDaoju);
        gdk_game_manager.AddEventListener(EventID.GAME_OVER_END, OnGameOverEnd);
        gdk_game_manager.AddEventListener(EventID.GAME_WIN, OnGameWin);
        gdk_game_manager.AddEventListener<int>(EventID.GAME_QUICKBG, OnQuick);
    }

    public override void UnLoad()
    {
        gdk_game_manager.RemoveEventListener(EventID.SHOW_PLAY_MENU, showMenu);
        gdk_game_manager.RemoveEventListener(EventID.SHOW_PLAY_SLIDER, showSlider);
        gdk_game_manager.RemoveEventListener(EventID.SHOW_PLAY_RECORD, showDown);
        gdk_game_manager.RemoveEventListener(EventID.HIDE_PLAY_MENU, hideMenu);
        gdk_game_manager.RemoveEventListener(EventID.SHOW_PLAY_DANGER, showDangerBg);
        gdk_game_manager.RemoveEventListener(EventID.HIDE_PLAY_DANGER, hideDangerBg);
        gdk_game_manager.RemoveEventListener<int>(EventID.GAME_PLAY_START, showEnemy);
        gdk_game_manager.RemoveEventListener(EventID.GAME_OVER_DAOJU, OnGameOverDaoju);
        gdk_game_manager.RemoveEventListener(EventID.GAME_OVER_END, OnGameOverEnd);
        gdk_game_manager.RemoveEventListener(EventID.GAME_WIN, OnGameWin);
        gdk_game_manager.RemoveEventListener<int>(EventID.GAME_QUICKBG, OnQuick);
    }
    public override void OnStart()
    {
        // Hides every child panel except the enemy box, which GAME_PLAY_START shows with its int
        // argument.
        hideDown();
        hideMenu();
        hideSlider();
        hideDangerBg();
        hideQuick();
    }

    /// <summary>
    /// Shows the menu first, then hides the slider and down panels so only one of the three stays
    /// visible.
    /// </summary>
    void showMenu()
    {
        menuBox.GetComponent<MenuBox>().onShowEvent();
        hideSlider();
        hideDown();
    }

    void hideMenu()
    {
        menuBox.GetComponent<MenuBox>().onHideEvent();
    }
    /// <summary>
    /// Raised by MenuBox's slider button. Hiding the menu here is what closes it.
    /// </summary>
    void showSlider()
    {
        sliderBox.GetComponent<SliderBox>().onShowEvent();
        hideMenu();
        hideDown();
    }

    void hideSlider()
    {
        sliderBox.GetComponent<SliderBox>().onHideEvent();
    }
    /// <summary>
    /// Raised on SHOW_PLAY_RECORD, which MuzzuleBox dispatches right after a shot is fired.
    /// </summary>
    void showDown()
    {
        downBox.GetComponent<DownBox>().onShowEvent();
        hideSlider();
        hideMenu();
    }

    void hideDown()
    {
        downBox.GetComponent<DownBox>().onHideEvent();
    }
    void showDangerBg()
    {
        dangerBgBox.GetComponent<DangerBox>().onShowEvent();
    }
    void hideDangerBg()
    {
        dangerBgBox.GetComponent<DangerBox>().onHideEvent();
    }
    void showEnemy(int index)
    {
        enmeyBox.GetComponent<EnemyBox>().onShowEvent(index);
    }

    void hideEnemy()
    {
        enmeyBox.GetComponent<EnemyBox>().onHideEvent();
    }
    /// <summary>
    /// 1 shows the quick panel and 2 hides it. Any other value does nothing.
    /// </summary>
    void OnQuick(int showIndex)
    {
        if (showIndex == 1)
        {
            showQuick();
        }
        else if (showIndex == 2)
        {
            hideQuick();
        }
    }
    void showQuick()
    {
        qucikBox.GetComponent<QuickPanel>().onShowEvent();
    }
    void hideQuick()
    {
        qucikBox.GetComponent<QuickPanel>().onHideEvent();
    }
    /// <summary>
    /// GAME_OVER_DAOJU opens the USEDAOJU panel, while GAME_OVER_END and GAME_WIN open the end and
    /// pass panels.
    /// </summary>
    void OnGameOverDaoju()
    {
        gdk_game_manager.showPanel(PanelID.USEDAOJU);
    }
    void OnGameOverEnd()
    {
        gdk_game_manager.showPanel(PanelID.GAMEEND);
    }
    void OnGameWin()
    {
        gdk_game_manager.showPanel(PanelID.GAMEPASS);
    }
}
