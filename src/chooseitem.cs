/*
 * Keeps one Item and its sprite in step with the latest selection event. CHOOSETYPE only records
 * the ID as colorType. CHOOSECOLOR then combines the chosen colour with that colorType into one
 * packed ID, which getSprite unpacks for type 3. The count comes from the input field, and a
 * toggle tracks an open flag.
 */
using Assets.Scripts.GDK;
using UnityEngine;
using UnityEngine.UI;

public class chooseitem : MonoBehaviour
{
    public Image image;
    public Sprite defaultsp;
    public Sprite[] sp;
    public Sprite[] daojusp;
    public Sprite[] colorsp;
    public InputField intputField;
    /// <summary>
    /// Set by CHOOSETYPE and read by CHOOSECOLOR; it stays 0 until a type is chosen.
    /// </summary>
    private int colorType;
    private Sprite curSp;
    public Text openTip;
    // Start is called before the first frame update

    public Item item = new Item();

    private bool defaultOpen = true;
    void Start()
    {
        // Listeners are added in Start, so events dispatched before then are not seen.
        gdk_EventManager.Instance.AddEventListener<Item>("CHOOSE", OnChoose);
        gdk_EventManager.Instance.AddEventListener<Item>("CHOOSETYPE", OnChooseType);
        gdk_EventManager.Instance.AddEventListener<Item>("CHOOSECOLOR", OnChooseColor);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public Item GetItem()
    {
        return item;
    }

    public Sprite getCurSP()
    {
        return curSp;
    }

    public void OnChoose(Item curItem)
    {
        item.type = curItem.type;
        item.ID = curItem.ID;
        item.num = 0;
        Sprite curSp = getSprite(item.ID, item.type);
        this.curSp = curSp;
        image.sprite = curSp;

        // int.Parse throws FormatException on non-numeric text, whereas OnChange uses TryParse and
        // keeps the old num.
        if(intputField.text != string.Empty)
        {
            item.num = int.Parse(intputField.text);
        }
    }

    public void OnChooseType(Item curItem)
    {
        item.type = curItem.type;
        item.ID = curItem.ID;
        item.num = 0;
        colorType = item.ID;
    }

    public void OnChooseColor(Item curItem)
    {
        item.type = curItem.type;
        item.ID = curItem.ID;
        item.num = 0;

        //根据相应的类型取图片
        Sprite curSp = getColorSpirte(item.ID, colorType);
        this.curSp = curSp;
        image.sprite = curSp;


        if (intputField.text != string.Empty)
        {
            item.num = int.Parse(intputField.text);
        }

        // Packed after the sprite lookup, which needs the raw colour: colour 2 with colorType 3
        // gives 13. Unpacking with / 5 and % 5 recovers the pair only while colorType is 0 to 4.
        item.ID = item.ID * 5 + colorType;

    }

    public Sprite getColorSpirte(int iColor, int iColorType)
    {
        string path = "UI/Brick/tq_brick_3_" + iColor + "_" + iColorType;
        Sprite sprite = gdk_game_manager.loadSprite(path);
        // A missing sprite tests false as a Unity object, so the default sprite is used.
        if(sprite)
        {
            return sprite;
        }
        return defaultsp;
    }

    //根据ID和type取得图片
    public Sprite getSprite(int cID, int ctype)
    {
        if(ctype == 1)
        {
            // The ID indexes the arrays directly; an ID outside them throws
            // IndexOutOfRangeException.
            return sp[cID];
        }else if(ctype == 2)
        {
            return daojusp[cID];
        }else if(ctype == 3)
        {
            var color = cID / 5;
            var colorType = cID % 5;
            return getColorSpirte(color, colorType);
        }
        return defaultsp;
    }

    public void OnChange()
    {
        int num;
        if(int.TryParse(intputField.text, out num))
        {
            item.num = num;
        }
    }

    public void OnOpenClick()
    {
        defaultOpen = !defaultOpen;
        if(defaultOpen)
        {
            openTip.text = "True";
        }else
        {
            openTip.text = "False";
        }
    }

    public bool getOpen()
    {
        return defaultOpen;
    }

    
    
}
