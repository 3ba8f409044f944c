using Assets.Scripts.GDK;
using UnityEngine.UI;
using static GDK;

/// <summary>
/// 关卡预览 (Prefabs/Panels/YuLan): shows the level to play; starting it plays
/// GameData.selectIndex from the beginning.
/// </summary>
public class YuLanPanel : gdk_base_panel
{
    public Text levelText;

    public override void OnStart()
    {
        levelText.text = "Level:" + GameData.selectIndex;
    }

    public void OnStartClick()
    {
        gdk_game_manager.PlaySound(AudioID.click);
        ModuleManger.Module<GameSceneModule>().OnPlayStart();
        close();
    }

    public void OnCloseClick()
    {
        gdk_game_manager.PlaySound(AudioID.click);
        close();
    }
}
