/*
 * Third-skill tutorial step. It shows alert 8, hides the view and the list background, and after
 * one second shows the view with the arrow sliding in from the right. The tip button shows the
 * background, clears box and view, and shows alert 9. showSelectCanvas lays letters out in a
 * circle as clickable buttons; choosing one destroys the guide.
 */
using UnityEngine;
using UnityEngine.Events;
using DG.Tweening;
using UnityEngine.UI;

using Assets.Scripts.GDK;

public class SkillThreeGuide : BaseGuideLayer {

    public RectTransform arrow;
    public RectTransform ListBox;
    public RectTransform ListBoxBg;

    public override void OnStart() {
        bindItemTouch();
        this.view.gameObject.SetActive(false);
        ListBoxBg.gameObject.SetActive(false);
        gdk_runTime.setTimeOut(delegate () {
            this.view.gameObject.SetActive(true);
            showBtns();
        }, 1f);
    }

    void showBtns() {
        Vector3 fromPos = arrow.localPosition;
        arrowMove(arrow, fromPos - new Vector3(-50, 0, 0), fromPos);
    }

    void bindItemTouch() {
        GameObject alert = gdk_game_manager.loadPrefab(GuideID.ALERT);
        alert.GetComponent<GuideAlert>().OnData(8);
        alert.transform.SetParent(box);
    }
    void bindItemTouch2() {
        GameObject alert = gdk_game_manager.loadPrefab(GuideID.ALERT);
        alert.GetComponent<GuideAlert>().OnData(9);
        alert.transform.SetParent(box);
    }

    public void OnTipThreeBtnClick() {
        ListBoxBg.gameObject.SetActive(true);
        gdk_game_manager.PlaySound(AudioID.click);
        OnTipThreeBtnAction();
    }
    void OnTipThreeBtnAction() {
        gdk_utils.removeAllChildren(box);
        gdk_utils.removeAllChildren(view);
        bindItemTouch2();
        instantiateDisplayBox();

    }
    void showSelectCanvas(char[] selectArr) {
        gdk_utils.removeAllChildren(ListBox);
        // The division is done on ints before widening, so 7 letters give 51 degrees, not about
        // 51.43. An empty array throws a divide-by-zero.
        double degree = 360 / selectArr.Length;
        int index = 0;

        for (int i = 0; i < selectArr.Length; i++) {
            var str = selectArr[i].ToString();

            // Each letter gets a point at distance 148 for angle degree*index from
            // Utils.hypotenuse; elements 0 and 1 are used as x and y.
            double[] pos = Utils.hypotenuse(148, degree * index);
            index += 1;

            var item = gdk_game_manager.loadPrefab(ItemID.TipSkillSelectItemPrefab);
            var textStrT = gdk_utils.FindChild(item.transform, "textStr");
            textStrT.GetComponent<Text>().text = str;
            item.SetActive(true);
            // Scale is 6 divided by the letter count, capped at 1.2: 4 letters give 1.5, capped to
            // 1.2, and 8 give 0.75.
            float scale = 6f / selectArr.Length;
            if (scale > 1.2) {
                scale = 1.2f;
            }
            item.transform.localScale = new Vector3(scale, scale, 1);

            // z is set to -100. Reparenting with false then keeps these coordinates as local
            // values inside ListBox.
            item.transform.position = new Vector3((float)pos[0], (float)pos[1], -100);
            item.transform.SetParent(ListBox, false);
            RectTransform btnRT = gdk_utils.NewButton(item);
            Button btn = btnRT.gameObject.GetComponent<Button>();
            // str is declared inside the loop, so each button's listener keeps its own letter.
            btn.onClick.AddListener(delegate () {
                onClick(str);
            });
            PlayItemTween(item);
        }
    }
    void instantiateDisplayBox() {
    }

    void onClick(string str) {
        Destroy(gameObject, 0f);
        gdk_game_manager.PlaySound(AudioID.skill_choose);
    }

    /// <summary>
    /// Shakes rotation and position for one second with strength 10 and vibrato 10. SetLoops(1)
    /// means each shake plays once.
    /// </summary>
    void PlayItemTween(GameObject item) {
        //摇头
        item.transform.DOShakeRotation(1f, new Vector2(10, 10), 10, 180).SetLoops(1, LoopType.Incremental);
        item.transform.DOShakePosition(1f, new Vector2(10, 10), 10, -180, false).SetLoops(1, LoopType.Incremental);
    }

}
