/*
 * Reward popup that shows an amount as "x" plus the given text, with an icon picked by reward ID;
 * clicking closes it.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.GDK;

public class RewardCoinAlert : gdk_base_alert_layer {
    public Image iconBg;

    public Text valueText;


    public void OnData(string str, int ID)
    {
        valueText.text = "x" + str;
        OnShowICon(ID);
    }
    public void OnShowICon(int ID)
    {
        // IDs 2 through 7 each map to a sprite. Any other ID keeps the current sprite, but the
        // image is still resized to its native size.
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
    public void OnClick()
    {
        close();
    }
}
