/*
 * Shows one prop row: name and description from a PropModel, plus the sprite at sp[propIndex]. sp
 * therefore needs one entry for each index PropPanel passes, 0 to 4.
 */
using UnityEngine;
using Assets.Scripts.GDK;
using UnityEngine.UI;
using DG.Tweening;

public class PropItem : gdk_base_layer
{
    #region Property 
    public Text textName;
    public Text textDes;
    public Image image;
    public Sprite[] sp;

    private int _propIndex;
    #endregion

    #region Function
    public void OnData(int propIndex,PropModel curProp)
    {
        _propIndex = propIndex;
        if (textName)
        {
            textName.text = curProp.propName;
        }
         if (textDes)
        {
            textDes.text = curProp.des;
        }
        image.sprite =sp[propIndex];
        image.SetNativeSize();
    }
    public override void OnLoad()
    {
    }
    public override void OnStart()
    {
    }
    public override void UnLoad()
    {
    }
    #endregion
}
