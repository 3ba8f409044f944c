/*
 * Paged viewer for word notes. OnData looks up an entry for each key, shows the first page, and
 * sets up the page dots and the left and right controls, which move one page at a time.
 */
using UnityEngine;
using Assets.Scripts.GDK;
using UnityEngine.UI;
using System.Collections.Generic;

public class WordInfoAlert : gdk_base_alert_layer {
    public RectTransform wordInfoAlertItem;

    List<WordInfoItemModel> infos;

    public RectTransform scrollRest;


    int index;

    public RectTransform wordInfoPointsContent;

    public RectTransform wordInfoCtolContent;

    public void OnData(List<string> keys)
    {

        //根据key值 到 数据去查询 解析出来注解数据

        infos = new List<WordInfoItemModel>();

        // showInfoData reads infos[0] right after this loop, so each lookup must deliver its entry
        // through the callback before returning, and at least one key is needed.
        for (int i = 0; i < keys.Count; i++)
        {
            string key = keys[i];

            GameManager.getWordInfoItem(key, (WordInfoItemModel wordInfoItemModel) => {
                infos.Add(wordInfoItemModel);
            });
        }

        index = 0;
        showInfoData(index);

        initPoints();

        initCtols();

    }


    public override void OnLoad()
    {
    }

    void initPoints()
    {

        //控制 WordInfoAlertPoints

        wordInfoPointsContent.GetComponent<WordInfoAlertPoints>().OnData(infos.Count);
    }
    void initCtols()
    {
        //WordInfoAlertCtols
        wordInfoCtolContent.GetComponent<WordInfoAlertCtols>().OnData((int offset) => {

            // Moves outside 0..Count-1 are ignored, so on page 0 a left click changes nothing.
            if (((index + offset) < 0) || (index + offset) >= infos.Count)
            {
                return;
            }
            index = index + offset;

            Debug.Log("index=," + index);
            wordInfoPointsContent.GetComponent<WordInfoAlertPoints>().OnShowData(index);
            showInfoData(index);
        });
    }

    void showInfoData(int index)
    {

        // Stops any scrolling and puts the content back at the origin, so each page opens at its
        // start.
        scrollRest.GetComponent<ScrollRect>().StopMovement();
        scrollRest.GetComponent<ScrollRect>().content.localPosition = Vector2.zero;
        WordInfoItemModel wordInfoItemModel = infos[index];
        wordInfoAlertItem.GetComponent<WordInfoAlertItem>().OnData(wordInfoItemModel);
    }
}
