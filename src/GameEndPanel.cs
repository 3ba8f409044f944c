/*
 * Level-failed panel: on start it plays the failure sound and sends the fail event. Each button
 * plays an ad through AdvansBoxMoudle and passes the same action as both callbacks, so navigation
 * runs whichever callback the ad module calls.
 */
using Assets.Scripts.GDK;
using UnityEngine;
using UnityEngine.UI;
using static GDK;

/// <summary>
/// 游戏失败界面
/// </summary>
public class GameEndPanel : gdk_base_panel
{
    public override void OnStart()
    {
        gdk_game_manager.PlaySound(AudioID.failed);
        ModuleManger.Module<LevelInfoBoxModule>().sendFailCustomEvent();
    }
    public void OnLobbyClick()
    {
        gdk_game_manager.PlaySound(AudioID.click);
        
        string type = GameManager.getAdType();         
        // Lobby hides the banner before returning to the previous scene and closing this panel.
        ModuleManger.Module<AdvansBoxMoudle>().PlayAD(Advans.XPSBBACK,type, ()=> {
            ModuleManger.Module<AdvansBoxMoudle>().HideBanner();
            gdk_game_manager.backScene();
            close();
        },()=> {
            ModuleManger.Module<AdvansBoxMoudle>().HideBanner();            
            gdk_game_manager.backScene();
            close();
        });
    }

    public void OnRestartClick()
    {
        gdk_game_manager.PlaySound(AudioID.click);
        
        string type = GameManager.getAdType();         
        // Restart hides the danger warning and shows the YULAN panel without changing
        // GameData.selectIndex.
        ModuleManger.Module<AdvansBoxMoudle>().PlayAD(Advans.XPSBREPLAY,type, ()=> {
            ModuleManger.Module<LevelInfoBoxModule>().sendCustomEvent();
            gdk_game_manager.DispachEvent(EventID.HIDE_PLAY_DANGER);
            gdk_game_manager.showPanel(PanelID.YULAN);
            close();

        },()=> {
            ModuleManger.Module<LevelInfoBoxModule>().sendCustomEvent();
            gdk_game_manager.DispachEvent(EventID.HIDE_PLAY_DANGER);
            gdk_game_manager.showPanel(PanelID.YULAN);
            close();
        });
    }
}
