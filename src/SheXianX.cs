/*
 * Beam item that fires in two directions: when any collider enters it, it sends its row and column
 * through GAME_DAOJU_SHEXIAN with type 2. It plays one beam centred on the parent's y = 0 and one
 * centred on its x = 0. The two effects use separate pools, lineItems for zhixian_shu prefabs and
 * lineHItems for zhixian_heng, and each animator rejoins its own pool after one full play. If it
 * was hit, the item returns itself to EnemyPool on the next GAME_SHOOP_START.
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
/// 射线-全方位物品
/// </summary>
public class SheXianX : gdk_base_UI
{
    public TiggerBox trigger;
    private bool isRecive;
    private GameObject lineItem;
    private int playTimes;
    private List<Animator> lineItems;
    /// <summary>
    /// Idle animators for the second beam, kept apart from lineItems because the two prefabs differ
    /// in position and scale.
    /// </summary>
    private List<Animator> lineHItems;
    public override void OnLoad()
    {
        gdk_game_manager.AddEventListener(EventID.GAME_SHOOP_START, OnShotStart);
    }

    public override void UnLoad()
    {
        gdk_game_manager.RemoveEventListener(EventID.GAME_SHOOP_START, OnShotStart);
    }

    public void OnRestart()
    {
        trigger.isTrigger = false;
        // Clearing both flags lets an item reused from EnemyPool be hit and recycled again.
        isRecive = false;
    }

    public override void OnStart()
    {
        lineItems = new List<Animator>();
        lineHItems = new List<Animator>();
    }
    private void OnShotStart()
    {
        // isTrigger limits recycling to items hit since the last reset, and isRecive makes it
        // happen once.
        if (trigger.isTrigger && !isRecive)
        {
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
        enemyData.type = 2;
        enemyData.row = row;
        enemyData.col = col;
        gdk_game_manager.DispachEvent<EnemyData>(EventID.GAME_DAOJU_SHEXIAN, enemyData);

        //获取射线的动画
        if (lineItems.Count != 0)
        {
            var ani = UnUsedToUsed();
            ani.gameObject.SetActive(true);
            // For the lineItems beam the y is negated: an item at y = -300 gets the beam at local
            // y = 300, the parent's y = 0 given unit scale and no rotation.
            ani.transform.localPosition = new Vector3(0f, -transform.localPosition.y, 0f);
            ani.Play("tanqiu_zhixian", 0, 0f);
            StartCoroutine(YieldAniFinish(ani, "tanqiu_zhixian", () =>
            {
                ani.gameObject.SetActive(false);
                lineItems.Add(ani);
            }));
        }
        else
        {
            AddAnimator();
        }

        // The second pool is handled on its own, so one pool can reuse an animator while the other
        // loads a new prefab.
        if (lineHItems.Count != 0)
        {
            var ani = UnHUsedToUsed();
            ani.gameObject.SetActive(true);
            ani.transform.localPosition = new Vector3(-transform.localPosition.x, 0f, 0f);
            ani.Play("tanqiu_zhixian", 0, 0f);
            StartCoroutine(YieldAniFinish(ani, "tanqiu_zhixian", () =>
            {
                ani.gameObject.SetActive(false);
                lineHItems.Add(ani);
            }));
        }
        else
        {
            AddHAnimator();
        }
    }
    public GameObject AddOpenClose(string filename)
    {
        string path = "Prefabs/effect/" + filename;
        GameObject beam = gdk_game_manager.loadPrefab(path);
        if (beam != null)
        {
            beam.transform.SetParent(transform);
            // The 1.34 factor stretches only the y axis of this beam; the beam from AddHOpenClose
            // keeps unit scale.
            beam.transform.localScale = new Vector3(1f, 1.34f, 1f);
            beam.transform.localPosition = new Vector3(0f, -transform.localPosition.y, 0f);
            var ani = beam.GetComponent<Animator>();
            StartCoroutine(YieldAniFinish(ani, "tanqiu_zhixian", () =>
            {
                beam.SetActive(false);
                // Returns to lineItems, not lineHItems, so each pool holds only its own prefab.
                lineItems.Add(ani);
            }));
        }
        return beam;
    }


    public GameObject AddHOpenClose(string filename)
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
                lineHItems.Add(ani);
            }));
        }
        return beam;
    }

    public IEnumerator YieldAniFinish(Animator ani, string aniName, UnityEngine.Events.UnityAction action)
    {
        yield return null;
        var stateinfo = ani.GetCurrentAnimatorStateInfo(0);
        // Done once the named state's normalizedTime exceeds 1, i.e. one complete pass; at 0.6 it
        // is still playing, so a new coroutine checks again on the next frame.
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


    public Animator UnHUsedToUsed()
    {
        // Oldest idle animator first; the list must not be empty, which the Count checks before
        // each call ensure.
        var item = lineHItems[0];
        lineHItems.RemoveAt(0);
        return item;
    }
    public Animator AddHAnimator()
    {
        if (lineHItems.Count != 0)
        {
            return UnHUsedToUsed();
        }

        return AddHOpenClose("zhixian_heng").GetComponent<Animator>();
    }
}
