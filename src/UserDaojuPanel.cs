using Assets.Scripts.GDK;
using static GDK;

/// <summary>
/// 复活 (Prefabs/Panels/UserDaojuLayer): a block reached the bottom. Watching the video revives
/// (FUHUO_BOMB3 bombs the bottom rows); giving up ends the game (GAME_OVER_END opens GameEndPanel).
/// </summary>
public class UserDaojuPanel : gdk_base_panel
{
    public void OnFuhuoClick()
    {
        gdk_game_manager.PlaySound(AudioID.click);
        GameManager.PlayAdvert(Advans.FUHUOGAME, "4", () =>
        {
            gdk_game_manager.DispachEvent(EventID.FUHUO_BOMB3);
            close();
        }, () =>
        {
            gdk_game_manager.message("no video");
        });
    }

    public void OnGiveUpClick()
    {
        gdk_game_manager.PlaySound(AudioID.click);
        gdk_game_manager.DispachEvent(EventID.GAME_OVER_END);
        close();
    }
}
