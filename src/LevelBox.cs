/*
 * Shows a level label, redrawn at start and on every GAME_PLAY_START.
 */
using UnityEngine;
using Assets.Scripts.GDK;
using UnityEngine.UI;

public class LevelBox : gdk_base_UI
{
    public Text text;
    public int levelType;
    public override void OnLoad()
    {
        gdk_game_manager.AddEventListener<int>(EventID.GAME_PLAY_START, showLevel);
    }
    public override void UnLoad()
    {
        gdk_game_manager.RemoveEventListener<int>(EventID.GAME_PLAY_START, showLevel);
    }
    public override void OnStart()
    {
        showLevel(0);
    }
    void showLevel(int level)
    {
        // 1 shows "LV" plus selectIndex, such as LV5. 0 shows "LEVEL:" plus index. Other values
        // leave the text as is. The level argument is not used.
        if (levelType == 1)
        {
            text.text = "LV" + GameData.selectIndex.ToString();
        }
        else if (levelType == 0)
        {
            text.text = "LEVEL:" + GameData.index.ToString();
        }
    }
}
