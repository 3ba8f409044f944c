/*
 * Builds the achievement panel's scroll list by cloning a template row five times into the scroll
 * content. A close handler plays the click sound and closes the panel. AchieveItem stores a split
 * index and shows it as text when the label is assigned.
 */
using static GDK;
using Assets.Scripts.GDK;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using DG.Tweening;

public class AchieveItem : gdk_base_layer {

    public Text textIndex;
    public Image image;
    public Image zsImage;
    public Image qdImage;

    private int splitIndex;

    public void OnData(int _splitIndex) {
        splitIndex = _splitIndex;
        // The label is optional, so the index is still stored when no Text is linked.
        if (textIndex) {
            textIndex.text = splitIndex.ToString();
        }
    }

    public override void OnLoad() {
    }

    public override void OnStart() {
    }

    public override void UnLoad() {
    }
}

public class AchievePanel : gdk_base_panel {

    public RectTransform scrollContent;
    public RectTransform rowItemBox;

    public override void OnLoad() {

        initData();
    }

    public void initData() {
        // The template is switched on only while it is being cloned, then hidden again so that
        // just the copies show.
        rowItemBox.gameObject.SetActive(true);
        // Old rows are removed first, so calling initData again rebuilds exactly five rows instead
        // of adding more.
        gdk_utils.removeAllChildren(scrollContent);
        int arrLen = 5;
        for (int i = 0; i < arrLen; i++) {
            RectTransform item = Instantiate(rowItemBox);
            item.gameObject.SetActive(true);
            // Passing false keeps each clone's local layout values rather than its world position.
            item.SetParent(scrollContent, false);
        }
        rowItemBox.gameObject.SetActive(false);
    }


    public void OnCloseClick() {
        gdk_game_manager.PlaySound(AudioID.click);
        close();
    }
}
