/*
 * Alert with two ways out. Closing it runs the stored callback at once, while the other button
 * closes it, opens the shop on page 0 and hands the callback to the shop panel to run later.
 */
using UnityEngine;
using Assets.Scripts.GDK;
using System;

public class CloseADAlert : gdk_base_alert_layer {

    private Action callback;
    public void OnData(Action _callback)
    {
        callback = _callback;
    }

    public override void OnLoad()
    {
    }


    public void OncloseClick()
    {
        close();
        if (callback != null)
        {
            callback();
        }
    }

    public void OnBtnClick()
    {
        close();
        GDK.ModuleManger.Module<ShopPanelModule>().SetPage(0);
        gdk_game_manager.showAlert(PanelID.SHOP, (GameObject node) =>
         {
             node.GetComponent<ShopPanel>().OnData(() => {
                 callback();
             });
         });
    }
}
