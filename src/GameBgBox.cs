/*
 * Sets the background image from the bgs sprites, picked from GameData.curLight on start and later
 * by CHOICE_GAME_BG events. Indexes outside 0..1 fall back to 0, so bgs needs at least two
 * sprites.
 */
using UnityEngine;
using static GDK;
using Assets.Scripts.GDK;
using UnityEngine.UI;

public class GameBgBox : gdk_base_UI
{
	public Image bg;
    public Sprite[] bgs;

    public override void OnLoad()
	{
        gdk_game_manager.AddEventListener<int>(EventID.CHOICE_GAME_BG, showBg);
	}

    public override void UnLoad()
    {
        gdk_game_manager.RemoveEventListener<int>(EventID.CHOICE_GAME_BG, showBg);
    }

    public override void OnStart()
    {
        int index = getIntImgBg();
        if (index < 0 || index > 1)
        {
            index = 0;
        }
        bg.sprite = bgs[index];
    }

    private void showBg(int index)
    {
        if (index < 0 || index > 1)
        {
            index = 0;
        }
        bg.sprite = bgs[index];
    }

    /// <summary>
    /// Returns a resource path rather than an index: a curLight of 0 gives UI/d1, and any other
    /// value gives UI/d2.
    /// </summary>
    public string getImgBg()
    {
        if(GameData.curLight == 0)
        {
            return "UI/d1";
        }
        else
        {
            return "UI/d2";
        }
    }

    public int getIntImgBg()
    {
        return GameData.curLight; 
    }
}
