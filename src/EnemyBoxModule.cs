/*
 * Loads a level's JSON config by number and keeps it, so getStarLevel and getStar read thresholds
 * from the last loaded level and need a load first.
 */
using UnityEngine;
using static GDK;
using Assets.Scripts.GDK;

public class EnemyBoxModule : gdk_base_Imodule
{
    private LevelData curGameCfg;

    public LevelData loadGameConfigJson(int level)
    {
        string path = "Level/Level_" + level.ToString() + "_cfg.json";
        LevelData data = gdk_game_manager.loadJsonS<LevelData>(path);
        curGameCfg = data;
        return data;
    }
    /**获取启点关卡*/
    public int getStarLevel(int starIndex)
    {
        return curGameCfg.Star[starIndex - 1];
    }

    /**获取星级判断*/
    public int getStar(int score)
    {
        // Example: with Star = {10, 20, 30}, a score of 25 fails Star[2], passes Star[1] and
        // returns 2; a score below Star[0] returns 0.
        for (int i = 2; i >= 0; i--)
        {
            if (score >= curGameCfg.Star[i])
            {
                return i + 1;
            }
        }
        return 0;
    }

}
