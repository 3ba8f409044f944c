/*
 * One reward slot: it shows "x" plus the amount, picks an icon sprite for IDs 2 to 7 and resizes
 * the image to the sprite's native size.
 */
using UnityEngine;
using Assets.Scripts.GDK;
using UnityEngine.UI;

public class RewardItem : gdk_base_UI {

    public Image iconBg;

    public Text valueText;

    public void OnData(string str, int ID)
    {
        valueText.text = "x" + str;
        OnShowICon(ID);
    }

    public void OnShowICon(int ID)
    {
        // An ID outside 2 to 7 keeps whatever sprite the image already had.
        if (ID == 2)
        {
            iconBg.sprite = gdk_game_manager.loadSprite("UI/Common/common_zs");

        }
        else if (ID == 3)
        {
            iconBg.sprite = gdk_game_manager.loadSprite("UI/Game/dj_2");
        }
        else if (ID == 4)
        {
            iconBg.sprite = gdk_game_manager.loadSprite("UI/Game/dj_1");
        }
        else if (ID == 5)
        {
            iconBg.sprite = gdk_game_manager.loadSprite("UI/Game/dj_5");
        }
        else if (ID == 6)
        {
            iconBg.sprite = gdk_game_manager.loadSprite("UI/Game/dj_3");
        }
        else if (ID == 7)
        {
            iconBg.sprite = gdk_game_manager.loadSprite("UI/Game/dj_4");
        }
        iconBg.SetNativeSize();
    }
}
