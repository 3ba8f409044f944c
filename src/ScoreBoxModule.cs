/*
 * Holds the last star count ScoreBox stored and returns it as an int or as text for analytics.
 */
using Assets.Scripts.GDK;
using UnityEngine;
public class ScoreBoxModule : gdk_base_Imodule
{
    /// <summary>
    /// Stays 0 until setStarLevel is first called.
    /// </summary>
    int curStarLevel;
    public void setStarLevel(int level)
    {
        curStarLevel = level;
    }

    public int getIntStarLevel()
    {
        return curStarLevel;
    }
    public string getStarLevel()
    {
        return curStarLevel.ToString();
    }
}
