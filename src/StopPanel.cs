/*
 * Handles the pause panel's buttons. Going to the lobby or restarting first plays an ad through
 * AdvansBoxMoudle, and the navigation runs in whichever of the two PlayAD callbacks is invoked,
 * since both carry the same steps.
 */
using UnityEngine;
using Assets.Scripts.GDK;
using static GDK;
public class StopPanel : gdk_base_panel
{

  public override void OnLoad()
  {
  }

  public void OnLobbyClick()
  {
    gdk_game_manager.PlaySound(AudioID.click);
    string adType = GameManager.getAdType();

    ModuleManger.Module<AdvansBoxMoudle>().PlayAD(Advans.XPZTBACK, adType, () =>
      {
        ModuleManger.Module<AdvansBoxMoudle>().HideBanner();
        gdk_game_manager.backScene();
        close();
      }, () =>
      {
        ModuleManger.Module<AdvansBoxMoudle>().HideBanner();
        gdk_game_manager.backScene();
        close();
      });

    // Sent after PlayAD returns rather than inside its callbacks.
    ModuleManger.Module<LevelInfoBoxModule>().sendPauseCustomEvent();
  }

  public void OnReStartClick()
  {
    gdk_game_manager.PlaySound(AudioID.click);
    string adType = GameManager.getAdType();
    ModuleManger.Module<AdvansBoxMoudle>().PlayAD(Advans.XPZTBACK, adType, () =>
      {
        // Restart sends the pause event and then the other custom event, raises HIDE_PLAY_DANGER,
        // and opens the YULAN panel before closing this one.
        ModuleManger.Module<LevelInfoBoxModule>().sendPauseCustomEvent();
        ModuleManger.Module<LevelInfoBoxModule>().sendCustomEvent();

        gdk_game_manager.DispachEvent(EventID.HIDE_PLAY_DANGER);
        gdk_game_manager.showPanel(PanelID.YULAN);
        close();
      }, () =>
      {
        ModuleManger.Module<LevelInfoBoxModule>().sendPauseCustomEvent();
        ModuleManger.Module<LevelInfoBoxModule>().sendCustomEvent();
        gdk_game_manager.DispachEvent(EventID.HIDE_PLAY_DANGER);
        gdk_game_manager.showPanel(PanelID.YULAN);
        close();
      });
  }

  public void OnCloseClick()
  {
    gdk_game_manager.PlaySound(AudioID.click);
    close();
  }

}
