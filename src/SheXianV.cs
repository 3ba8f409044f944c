/*
 * Vertical beam item: when any collider enters it, it sends its row, column and local position
 * through GAME_DAOJU_SHEXIAN with type 0 and plays a beam effect. If it was hit, it returns itself
 * to EnemyPool on the next GAME_SHOOP_START. Beam animators come from the lineItems pool and go
 * back after one full play.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.GDK;
using LitJson;
using DG.Tweening;
using System.Runtime.CompilerServices;

/********************************************
显示列射线物品
*******************************************/
/// <summary>
/// 射线-竖直物品
/// </summary>
public class SheXianV : gdk_base_UI {
    public TiggerBox trigger;
    private bool isRecive;
    private GameObject lineItem;
    private List<Animator> lineItems;
    private int playTimes;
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
        lineItems = new List<Animator>();
    }

    /// <summary>
    /// Resets the hit and recycled flags, so an item reused from EnemyPool starts fresh.
    /// </summary>
    public void OnRestart() {
        trigger.isTrigger = false;
        isRecive = false;
    }

    private void OnShotStart()
    {
        // Only items hit since the last reset are recycled, and isRecive stops a second recycle of
        // the same item.
        if (trigger.isTrigger && !isRecive) {
            trigger.isTrigger = false;
            isRecive = true;
            EnemyPool.GetInstance().RecycleObj(gameObject);
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        trigger.isTrigger = true;
        int col = GetComponent<EnemyArray>().getCol();
        int row = GetComponent<EnemyArray>().getRow();
        EnemyData enemyData = new EnemyData();
        enemyData.type = 0;
        enemyData.row = row;
        enemyData.col = col;
        enemyData.pos = transform.localPosition;
        gdk_game_manager.DispachEvent<EnemyData>(EventID.GAME_DAOJU_SHEXIAN, enemyData);

        //获取射线的动画
        if (lineItems.Count != 0)
        {
            var ani = UnUsedToUsed();
            ani.gameObject.SetActive(true);
            // Negating the item's y places the beam at the parent's y = 0, given unit scale and no
            // rotation; an item at y = -300 gets the beam at local y = 300.
            ani.transform.localPosition = new Vector3(0f, -transform.localPosition.y, 0);
            ani.Play("tanqiu_zhixian", 0, 0f);
            StartCoroutine(YieldAniFinish(ani, "tanqiu_zhixian", () =>
            {
                ani.gameObject.SetActive(false);
                lineItems.Add(ani);
            }));
        }
        else
        {
            // A new beam is loaded when no idle animator is waiting; it joins the pool once its
            // first play finishes.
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
            beam.transform.localScale = new Vector3(1f, 1.34f, 1f);
            beam.transform.localPosition = new Vector3(0f, -transform.localPosition.y, 0f);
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
        // Finishing needs the named state with normalizedTime past 1, meaning one whole pass.
        // Otherwise a new coroutine retries on the next frame, and this goes on while the state
        // stays unfinished.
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
        // The animator idle longest is reused first; an empty list would throw, hence the Count
        // checks before each call.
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

        return AddOpenClose("zhixian_shu").GetComponent<Animator>();
    }
}
