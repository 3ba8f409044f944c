/*
 * One cell of the level-select grid. OnData shows the level number and the color-level marker,
 * then either a lock or three stars depending on how the level compares with GameData.index, and
 * attaches a click handler. Clicking an unlocked cell stores it as GameData.selectIndex and loads
 * the play scene.
 */
using UnityEngine;
using Assets.Scripts.GDK;
using UnityEngine.UI;
using DG.Tweening;
using static GDK;

public class LevelItem : gdk_base_layer
{
    #region Property 
    public Text textIndex;
    private int _levelIndex;
    public Image[] stars;
    public Sprite[] starssp;
    public Transform caihong;
    public Transform lockicon;
    #endregion

    #region Function
    public void OnData(int levelIndex)
    {
        _levelIndex = levelIndex;
        if (textIndex)
        {
            textIndex.text = levelIndex.ToString();
        }
        if (ModuleManger.Module<LevelSceneModule>().isColorLevel(levelIndex))
        {
            caihong.gameObject.SetActive(true);
        }
        // The lock starts hidden and is shown only for levels above GameData.index, the highest
        // level onClick lets through.
        lockicon.gameObject.SetActive(false);
        if (levelIndex > GameData.index)
        {
            stars[0].gameObject.SetActive(false);
            stars[1].gameObject.SetActive(false);
            stars[2].gameObject.SetActive(false);
            lockicon.gameObject.SetActive(true);
        }
        else if (levelIndex == GameData.index)
        { //当关卡等于存下的关卡进度的时候直接显示空星
            stars[0].sprite = starssp[0];
            stars[1].sprite = starssp[0];
            stars[2].sprite = starssp[0];
            stars[0].gameObject.SetActive(true);
            stars[1].gameObject.SetActive(true);
            stars[2].gameObject.SetActive(true);
        }
        else {
            stars[0].gameObject.SetActive(true);
            stars[1].gameObject.SetActive(true);
            stars[2].gameObject.SetActive(true);
            // Stars below sCount get the filled sprite: an sCount of 2 fills stars 0 and 1 and
            // leaves star 2 empty and dimmed.
            int sCount = ModuleManger.Module<LevelSceneModule>().GetLevelStars(levelIndex);
            for(int i = 0; i < 3; i++) {
                if (i <= sCount - 1)
                {
                    stars[i].sprite = starssp[1];
                }
                else {
                    stars[i].sprite = starssp[0];
                    // Color takes values from 0 to 1: white at alpha 50/255 dims the empty star.
                    stars[i].color = new Color(1f,1f,1f,50f/255f);
                }

            }
        }
        bindClick();
        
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

    private void bindClick()
    {
        // The Button is added at runtime rather than taken from the prefab, and its listener reads
        // _levelIndex when clicked.
        Button bt = this.gameObject.AddComponent<Button>();
        bt.onClick.AddListener(() => {
            onClick();
        });
    }

    void onClick()
    {
        gdk_game_manager.PlaySound(AudioID.click);

        // The lock is checked again here because the Button is attached to locked cells too.
        if (_levelIndex > GameData.index)
        {
            gdk_game_manager.message("level un locked!");
            return;
        }
        GameData.selectIndex = _levelIndex;
        gdk_game_manager.loadScene(SceneID.PLAY);
    }
    #endregion
}
