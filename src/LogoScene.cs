using Assets.Scripts.GDK;
using static GDK;

/// <summary>
/// 启动场景: loads the start-up configs, starts the SDK, and goes on to StartScene once the SDK
/// has logged in and the switches have arrived.
/// </summary>
public class LogoScene : gdk_base_scene
{
    public override void OnStart()
    {
        // 新的一天: 看视频领金币的次数重新计算
        if (!gdk_utils.getTimeModelIsCurDay(gdk_game_manager.getLastTime()))
        {
            GameData.dayLookAd = 0;
        }
        ModuleManger.Module<LogoSceneModule>().loadConfigJson();
        SDKManager.Init(() =>
        {
            gdk_game_manager.loadScene(SceneID.START);
        });
    }
}
