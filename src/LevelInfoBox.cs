/*
 * Button handlers for the level info screen. Each plays the click sound and then opens a panel or
 * loads a scene. When gameConfig.isDebug is set, OnStart adds a debug button under this transform
 * that opens the game debug view.
 */
using UnityEngine;
using Assets.Scripts.GDK;
using static GDK;
using UnityEngine.UI;

public class LevelInfoBox : gdk_base_UI
{
    public RectTransform StartBtn;
    public int curS;
    public override void OnStart()
    {
        Debug.Log("LevelInfoBox OnStart!");
        if (GameData.gameConfig.isDebug)
        {
            Utils.addDebugBtn(() => gdk_debug_manager.show(DebugID.GAME_DEBUG)).SetParent(transform, false);
        }
    }

    public void OnShowSettingClick()
    {
        gdk_game_manager.PlaySound(AudioID.click);
        gdk_game_manager.showPanel(PanelID.SETTING);
    }

    public void OnShowPlayClick()
    {
        gdk_game_manager.PlaySound(AudioID.click);
        // selectIndex must be set before sendCustomEvent, since both the start analytics and the
        // play scene read it rather than index.
        GameData.selectIndex = GameData.index;
        ModuleManger.Module<LevelInfoBoxModule>().sendCustomEvent();
        gdk_game_manager.loadScene(SceneID.PLAY);
    }

    public void OnShowDaysClick()
    {
        gdk_game_manager.PlaySound(AudioID.click);
        gdk_game_manager.showPanel(PanelID.DAYLY);
        // The daily-sign ad request runs after a delay of 1 (in setTimeOut's units), after the
        // panel has opened. Both callbacks are empty, so the ad's result changes nothing here.
        gdk_runTime.setTimeOut(() =>
        {
			ModuleManger.Module<AdvansBoxMoudle>().PlayAD(Advans.XPSIGN,"2",()=>{},()=>{});
        }, 1);
    }

    public void OnShowChoicesClick()
    {
        gdk_game_manager.PlaySound(AudioID.click);
        gdk_game_manager.loadScene(SceneID.SELECT);
    }

    public void OnShopClick()
    {
        // The page is set before showing, so the shop always opens on page 0 from this button.
        ModuleManger.Module<ShopPanelModule>().SetPage(0);
        gdk_game_manager.PlaySound(AudioID.click);
        gdk_game_manager.showPanel(PanelID.SHOP);
    }

    public void OnDiamondShopClick()
    {
        gdk_game_manager.PlaySound(AudioID.click);
        gdk_game_manager.showPanel(PanelID.DIAMONDSHOP);
    }
}
