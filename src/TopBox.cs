/*
 * Handles the top-bar buttons, where each click plays the click sound and most then open a panel.
 * The shop handler first sets ShopPanelModule to page 0. The light handler switches the background
 * index between 0 and 1, reading it through TopButtonModule. It dispatches CHOICE_GAME_BG with the
 * new index and then stores that index in GameData.curLight.
 */
using Assets.Scripts.GDK;
using UnityEngine;

public class TopBox : gdk_base_UI
{
    public void OnShowStopClick()
    {
        gdk_game_manager.PlaySound(AudioID.click);
        gdk_game_manager.showPanel(PanelID.STOPLAYER);
    }

    public void OnShopClick()
    {
        GDK.ModuleManger.Module<ShopPanelModule>().SetPage(0);
        gdk_game_manager.PlaySound(AudioID.click);
        gdk_game_manager.showPanel(PanelID.SHOP);
    }
    public void OnPropClick()
    {
        gdk_game_manager.PlaySound(AudioID.click);
        gdk_game_manager.showPanel(PanelID.PROP);
    }

    public void OnLightClick()
    {
        gdk_game_manager.PlaySound(AudioID.click);
        int indexs = GDK.ModuleManger.Module<TopButtonModule>().getIntImgBg();
        // Every value other than 1 becomes 1: curLight 0 gives 1, 1 gives 0, and 2 gives 1.
        if (indexs == 1)
        {
            indexs = 0;
        }
        else
        {
            indexs = 1;
        }
        gdk_game_manager.DispachEvent(EventID.CHOICE_GAME_BG, indexs);
        // Saved after the event is dispatched, so listeners that read GameData.curLight during it
        // still see the previous index.
        setImgBg(indexs);
    }

    public void OnYuLanClick()
    {
        gdk_game_manager.PlaySound(AudioID.click);
        gdk_game_manager.showPanel(PanelID.YULAN);
    }

    public int getIntImgBg()
    {
        return GameData.curLight;
    }

    public void setImgBg(int index)
    {
        GameData.curLight = index;
    }
}
