/*
 * Beam item: when any collider enters it, it sends its row and column through GAME_DAOJU_SHEXIAN
 * with type 1 and plays a beam effect. If it was hit, it returns itself to EnemyPool on the next
 * GAME_SHOOP_START. Beam animators are pooled in lineItems and rejoin the pool once their clip has
 * played through.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.GDK;
using LitJson;
using DG.Tweening;
using System.Runtime.CompilerServices;

/********************************************
显示射线物品
*******************************************/
/// <summary>
/// 射线物品
/// </summary>
public class SheXianH : gdk_base_UI
{
    public TiggerBox trigger;
    /// <summary>
    /// Set once the item has been recycled; it blocks a second recycle and makes OnTriggerEnter2D
    /// return early until OnRestart clears it.
    /// </summary>
    private bool isRecive;
    private GameObject lineItem;
    private int playTimes;
    private List<Animator> lineItems;

    public override void OnLoad()
    {
        gdk_game_manager.AddEventListener(EventID.GAME_SHOOP_START, OnShotStart);
    }

    public override void UnLoad()
    {
        gdk_game_manager.RemoveEventListener(EventID.GAME_SHOOP_START, OnShotStart);
    }

    public override void OnStart()
    {
        // The pool has to exist before any trigger, since OnTriggerEnter2D reads lineItems.Count.
        lineItems = new List<Animator>();

    }

    public void OnRestart()
    {
        trigger.isTrigger = false;
        isRecive = false;
    }
    private void OnShotStart()
    {
        // Only an item hit since the last reset is recycled, and only once.
        if (trigger.isTrigger && !isRecive)
        {
            trigger.isTrigger = false;
            isRecive = true;
            EnemyPool.GetInstance().RecycleObj(gameObject);
        }
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (isRecive)
        {
            return;
        }

        trigger.isTrigger = true;
        int col = GetComponent<EnemyArray>().getCol();
        int row = GetComponent<EnemyArray>().getRow();
        EnemyData enemyData = new EnemyData();
        enemyData.type = 1;
        enemyData.row = row;
        enemyData.col = col;
        gdk_game_manager.DispachEvent<EnemyData>(EventID.GAME_DAOJU_SHEXIAN, enemyData);

        //获取射线的动画
        if (lineItems.Count != 0)
        {
            var ani = UnUsedToUsed();
            ani.gameObject.SetActive(true);
            // Negating the item's x puts the beam at the parent's x = 0, given unit scale and no
            // rotation; e.g. an item at x = 120 gets the beam at local x = -120.
            ani.transform.localPosition = new Vector3(-transform.localPosition.x, 0f, 0f);
            ani.Play("tanqiu_zhixian", 0, 0f);
            StartCoroutine(YieldAniFinish(ani, "tanqiu_zhixian", () =>
            {
                ani.gameObject.SetActive(false);
                lineItems.Add(ani);
            }));
        }
        else
        {
            // With the pool empty this loads a new beam, which joins the pool when its first play
            // ends.
            AddAnimator();
        }
    }

    public GameObject AddOpenClose(string filename)
    {
        string path = "Prefabs/effect/" + filename;
        GameObject beam = gdk_game_manager.loadPrefab(path);
        if (beam != null)
        {
            beam.transform.SetParent(transform);
            beam.transform.localScale = new Vector3(1, 1, 1);
            beam.transform.localPosition = new Vector3(-transform.localPosition.x, 0, 0f);
            var ani = beam.GetComponent<Animator>();
            StartCoroutine(YieldAniFinish(ani, "tanqiu_zhixian", () =>
            {
                beam.SetActive(false);
                lineItems.Add(ani);
            }));
        }
        return beam;
    }

    public IEnumerator YieldAniFinish(Animator ani, string aniName, UnityEngine.Events.UnityAction action)
    {
        yield return null;
        var stateinfo = ani.GetCurrentAnimatorStateInfo(0);
        // A normalizedTime above 1 means one full pass of the clip is done; until then a fresh
        // coroutine checks again on the next frame.
        if (stateinfo.IsName(aniName) && stateinfo.normalizedTime > 1)
        {
            action();
        }
        else
        {
            StartCoroutine(YieldAniFinish(ani, aniName, action));
        }
    }

    public Animator UnUsedToUsed()
    {
        // Takes the oldest idle animator; an empty list would throw, so callers check Count first.
        var item = lineItems[0];
        lineItems.RemoveAt(0);
        return item;
    }

    public Animator AddAnimator()
    {
        if (lineItems.Count != 0)
        {
            return UnUsedToUsed();
        }

        return AddOpenClose("zhixian_heng").GetComponent<Animator>();
    }
}
