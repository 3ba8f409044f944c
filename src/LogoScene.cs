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
        ModuleManger.Module<LogoSceneModule>().loadConfigJson();
        SDKManager.Init(() =>
        {
            gdk_game_manager.loadScene(SceneID.START);
        });
    }
}
