/*
 * Exposes GameData.curLight as an int for TopBox.OnLightClick.
 */
using UnityEngine;
using Assets.Scripts.GDK;
public class TopButtonModule : gdk_base_Imodule
{
    public int getIntImgBg()
    {
        return GameData.curLight;
    }
}
