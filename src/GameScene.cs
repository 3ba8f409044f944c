using System.Collections;
using Assets.Scripts.GDK;
using static GDK;

/// <summary>
/// 游戏场景: entering it plays GameData.selectIndex, once every box has started.
/// </summary>
public class GameScene : gdk_base_scene
{
    public override void OnStart()
    {
        StartCoroutine(playStart());
    }

    IEnumerator playStart()
    {
        yield return null;
        ModuleManger.Module<GameSceneModule>().OnPlayStart();
    }
}
