/*
 * Holds one placed item's ID, type, typeID and count and mirrors them into its Image and Text
 * widgets. OpenState and CloseState swap sprites for type 1 items with typeID 5, 7 or 10, and
 * ResetImage rebuilds a colour brick sprite from a packed typeID.
 */
using Assets.Scripts.GDK;
using UnityEngine;
using UnityEngine.UI;

public class itemMake : MonoBehaviour
{
    public int ID;
    public int type;
    public int typeID;
    public int num;
    public Image image;
    public Text text;
    public Text textID;
    public bool defaultOpen = true;

    public void setID(int n)
    {
        ID = n;
        textID.text = n.ToString();

    }

    public void setNum(int n)
    {
        // Negative counts clamp to 0, and a count of 0 hides the text: setNum(-3) stores 0 with
        // the text hidden.
        if(n  < 0)
        {
            n = 0;
        }
        num = n;
        text.text = n.ToString();
        if(n == 0)
        {
            text.gameObject.SetActive(false);
        }else
        {
            text.gameObject.SetActive(true);
        }
    }

    public void setImage(Sprite sp)
    {
        image.sprite = sp;
    }

    public void initData(int ctype, int ctypeID)
    {
        type = ctype;
        typeID = ctypeID;
    }

    public void setOpen(bool bOpen)
    {
        defaultOpen = bOpen;
    }

    public void OpenState()
    {
        // Only type 1 items with typeID 5, 7 or 10 have open and closed sprites, the closed path
        // adding B; any other item keeps its image.
        if(type == 1 && typeID == 5)
        {
            setImage(gdk_game_manager.loadSprite("UI/Brick/tq_brick_5"));
        }else if(type == 1 && typeID == 7)
        {
            setImage(gdk_game_manager.loadSprite("UI/Brick/tq_brick_7"));
        }else if(type == 1 && typeID == 10)
        {
            setImage(gdk_game_manager.loadSprite("UI/Brick/tq_brick_10"));
        }
    }

    public void CloseState()
    {
        if (type == 1 && typeID == 5)
        {
            setImage(gdk_game_manager.loadSprite("UI/Brick/tq_brick_5B"));
        }
        else if (type == 1 && typeID == 7)
        {
            setImage(gdk_game_manager.loadSprite("UI/Brick/tq_brick_7B"));
        }
        else if (type == 1 && typeID == 10)
        {
            setImage(gdk_game_manager.loadSprite("UI/Brick/tq_brick_10B"));
        }
    }

    public void ResetImage()
    {
        // Decodes the colour*5+variant ID built in chooseitem.OnChooseColor; 13 gives colour 2 and
        // variant 3.
        var  color = typeID / 5;
        var colorType = typeID % 5;

        // Same path scheme as chooseitem.getColorSpirte but with no default-sprite fallback, so a
        // missing sprite goes to setImage as returned.
        string path = "UI/Brick/tq_brick_3_" + color + "_" + colorType;
        var sprite = gdk_game_manager.loadSprite(path);
        setImage(sprite);
    }
}
