/*
 * Prop list panel: on load it clears the scroll content and clones the row template five times,
 * filling row i with index i and PropPanelModule.GetPropInfo(i).
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Assets.Scripts.GDK;
using static GDK;

public class PropPanel : gdk_base_panel
{
    #region Property 
    public RectTransform scrollContent;
    public RectTransform rowItemBox;
    #endregion
    public override void OnLoad()
    {
        initData();
    }
    #region Function
    public void initData()
    {
        // The template is active while cloning so each copy starts active, then hidden so only the
        // five rows remain visible.
        rowItemBox.gameObject.SetActive(true);
        gdk_utils.removeAllChildren(scrollContent);
        int counts = 5;
        for (int i = 0; i < counts; i++)
        {
            RectTransform rowItem = GameObject.Instantiate(rowItemBox);
            rowItem.gameObject.SetActive(true);
            rowItem.SetParent(scrollContent,false);
            PropModel curProp = ModuleManger.Module<PropPanelModule>().GetPropInfo(i);
            rowItem.GetComponent<PropItem>().OnData(i,curProp);
           
        }
        rowItemBox.gameObject.SetActive(false);
    }

    public void OnCloseClick(){
        gdk_game_manager.PlaySound(AudioID.click);
        close();
    }
    #endregion
}
