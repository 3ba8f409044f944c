/*
 * Each click handler copies the button's type, ID and num into a new Item and broadcasts it
 * through gdk_EventManager as CHOOSE, CHOOSETYPE or CHOOSECOLOR, the events chooseitem listens
 * for.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemBtn : MonoBehaviour
{

    public int type;
    public int ID;
    public int num;

    public void OnClick()
    {
        Item curItem = new Item();
        curItem.type = type;
        curItem.ID = ID;
        curItem.num = num;
        gdk_EventManager.Instance.DispachEvent<Item>("CHOOSE", curItem);
    }

    public void OnClickType()
    {
        Item curItem = new Item();
        curItem.type = type;
        curItem.ID = ID;
        curItem.num = num;
        gdk_EventManager.Instance.DispachEvent<Item>("CHOOSETYPE", curItem);
    }

    public void OnClickColor()
    {
        Item curItem = new Item();
        curItem.type = type;
        curItem.ID = ID;
        curItem.num = num;

        gdk_EventManager.Instance.DispachEvent<Item>("CHOOSECOLOR",curItem);
    }
}
