/*
 * Guide popup that shows a numbered info image sized to its sprite, with an optional button that
 * runs a caller's action; OnLoad sets its z to -100.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.GDK;

public class GuideAlert : gdk_base_layer
{
    public Image infoImg;
    public RectTransform btn;

    public void OnData(int id)
    {
        infoImg.gameObject.SetActive(true);
        btn.gameObject.SetActive(false);
        setInfoImg(id);
    }

    public void OnData(int id, Action callback)
    {
        infoImg.gameObject.SetActive(true);
        btn.gameObject.SetActive(true);
        setInfoImg(id);
        // AddListener appends, so each call on the same alert adds another listener and one click
        // then runs every callback added.
        btn.gameObject.GetComponent<Button>().onClick.AddListener(() => {
            callback();
        });
    }

    private void setInfoImg(int id)
    {
        string path = getInfoImg(id);
        Sprite sp = Resources.Load(path, typeof(Sprite)) as Sprite;

        float spriteW = sp.rect.size.x;
        float spriteH = sp.rect.size.y;

        infoImg.overrideSprite = sp;
        RectTransform rt = infoImg.GetComponent<RectTransform>();
        // Sizes the image to the sprite's pixel rect, e.g. a 300×120 sprite yields a 300×120 rect;
        // the sprite must exist at that Resources path.
        rt.sizeDelta = new Vector2(spriteW, spriteH);
    }

    private string getInfoImg(int id)
    {
        // IDs 1 to 8 map to their own file; any other value, including 0 or negatives, falls
        // through to 9.
        if (id == 1) return "Textures/Guide/infoImg/1";
        if (id == 2) return "Textures/Guide/infoImg/2";
        if (id == 3) return "Textures/Guide/infoImg/3";
        if (id == 4) return "Textures/Guide/infoImg/4";
        if (id == 5) return "Textures/Guide/infoImg/5";
        if (id == 6) return "Textures/Guide/infoImg/6";
        if (id == 7) return "Textures/Guide/infoImg/7";
        if (id == 8) return "Textures/Guide/infoImg/8";
        return "Textures/Guide/infoImg/9";
    }

    public override void OnLoad()
    {
        this.gameObject.GetComponent<RectTransform>().localPosition = new Vector3(0, 0, -100);
    }

}
