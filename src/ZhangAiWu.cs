/*
 * Tracks an obstacle's remaining hit count, held in its itemMake component, and clears the
 * obstacle when the count reaches zero. Collisions, triggers and the skill calls all reduce the
 * count through OnHitCount, which a LockLock on the same object can block or reverse. At zero the
 * obstacle sets off its Bomb, spawns pooled debris, returns itself to EnemyPool, is destroyed and
 * raises GAME_SCORE_ADD; the isRecive flag makes that clearing happen once. OpenState and
 * CloseState drive open and closed visuals chosen by itemMake's type and typeID.
 */
using UnityEngine;
using UnityEngine.UI;

using Assets.Scripts.GDK;
using SDK.Scripts.Utils;
using SDK.Scripts.Module;
using SimpleJson;
using LitJson;


public class ZhangAiWu: gdk_base_UI
{
  
    public itemMake itemMakeObj;//物品

    GameObject openObject;
    GameObject closeObject;

    GameObject dizhenGO;
    Bomb myBomb;
    LockLock curLock;
    bool isRecive = false;
    
    int effectHitNum = 1;
    public override void OnStart()
    {
        itemMakeObj = gameObject.GetComponent<itemMake>();
        myBomb = gameObject.GetComponent<Bomb>();
        curLock = gameObject.GetComponent<LockLock>();
        isRecive = false;
    }

    public void OnReciev()
    {
        isRecive = false;
    }

    public bool GetRecive()
    {
        return isRecive;
    }

    public void OnCollisionEnter2D(Collision2D c)
    {
        OnHitCount(1);
    }

    public void OnTriggerEnter2D(Collider2D other)
    {
        OnHitCount(1);
    }

    public void setNum(int count)
    {
        if (itemMakeObj)
        {
            itemMakeObj.setNum(count);
        }
    }

    public void OnBomb()
    {
        itemMakeObj = gameObject.GetComponent<itemMake>();
        OnHitCount(itemMakeObj.num);
    }

    public void OnHitOnce()
    {
        OnHitCount(1);
    }

    public void OnHitMore(int count)
    {
        OnHitCount(count);
    }

    public void OnHitTweenty()
    {
        itemMakeObj = gameObject.GetComponent<itemMake>();
        // Integer division: a count of 10 takes 10 / 3 + 1 = 4 points, and a count of 2 takes 1.
        int count = itemMakeObj.num / 3 + 1;
        OnHitMore(count);
        // The effect object is made once and kept as a child; later calls replay its particle
        // system.
        if (dizhenGO == null)
        {
            dizhenGO = AddOpenClose("dizhendaoju");
        }
        else { 
            dizhenGO.GetComponentInChildren<ParticleSystem>().Play();
        }
        
    }

    public void checkBomb()
    {
        if (myBomb)
        {
            myBomb.OnBomb();
        }
    }

    public int getType()
    {
        // Reads a value from BallBoxModule, not from this obstacle's itemMake.
        return GDK.ModuleManger.Module<BallBoxModule>().getTestType();
    }

    void OnHitCount(int count)
    {
        // The hit sound plays even when a closed lock then ignores the hit.
        gdk_game_manager.PlayHitSound();
        itemMakeObj = gameObject.GetComponent<itemMake>();

        int effectnum = effectHitNum;
        if (curLock)
        {
            // A closed lock makes the obstacle ignore hits, and an open lock whose GetZheng is
            // false turns each hit into a gain.
            if (!curLock.GetOpen())
            {
                return;
            }

            if (!curLock.GetZheng())
            {
                effectnum = -effectnum;
            }
        }
         
        // Example: num 5, effectHitNum 2 and count 1 give 3. The same hit on a reversed lock gives
        // 7, and a result below 0 is clamped to 0.
        int num = itemMakeObj.num - effectnum*count;
        if (num < 0)
        {
            num = 0;
        }

        setNum(num);

        // Reads num back, relying on setNum to have stored the new value. The bomb fires before
        // removal, while this obstacle still exists. An obstacle already cleared (hit again before
        // its destroy, or hit back by a bomb it set off) scores no more.
        if (itemMakeObj.num < 1)
        {
            checkBomb();
            if (isRecive)
            {
                return;
            }
            cleanItem();
            gdk_game_manager.DispachEvent(EventID.GAME_SCORE_ADD);
        }
    }

    public void cleanItem()
    {
        // isRecive is set before the debris and pool steps, so a second call skips them; Destroy
        // still runs every time.
        if (!isRecive)
        {
            isRecive = true;
            AddAnimator();
            if (gameObject != null)
            {
                EnemyPool.GetInstance().RecycleObj(gameObject);
            }
        }

        Destroy(gameObject);

    }

    public void AddAnimator()
    {
        // type 1 with typeID 1 to 4, or with typeID 9, selects a specific debris prefab; any other
        // combination uses the fangkuai one.
        if (itemMakeObj.type == 1 && itemMakeObj.typeID == 1)
        {
            AddSui("sanjiao_suikuai01");
        }
        else if (itemMakeObj.type == 1 && itemMakeObj.typeID == 2)
        {
            AddSui("sanjiao_suikuai04");
        }
        else if (itemMakeObj.type == 1 && itemMakeObj.typeID == 3)
        {
            AddSui("sanjiao_suikuai02");
        }
        else if (itemMakeObj.type == 1 && itemMakeObj.typeID == 4)
        {
            AddSui("sanjiao_suikuai03");
        }
        else if (itemMakeObj.type == 1 && itemMakeObj.typeID == 9)
        {
            AddSui("zhadanbaozha");
        }
        else {
            AddSui("fangkuai");
        }

    }

    public void SetEffectTwo()
    {
        effectHitNum = 2;
    }

    public void ResetEffect()
    {
        effectHitNum = 1;
    }
    public GameObject AddSui(string filename)
    {
        string path = "Prefabs/effect/" + filename;

        var item = EnemyPool.GetInstance().GetObj(filename, path);

        Debug.Log(item);

        if (item)
        {
            item.SetActive(true);
            // Debris goes under this object's parent rather than under this object, because
            // Destroy on the obstacle would take its children with it.
            item.transform.SetParent(transform.parent.transform);//将方块的父类设置为预制体面板的子类
            item.transform.localScale = Vector3.one;
            // Copying localPosition works because the debris now shares the obstacle's parent, so
            // both positions are in the same space.
            item.transform.localPosition = this.transform.localPosition;//让碎块粘贴在预制体上的方块处

            gdk_runTime.setTimeOut(( ) =>
            {
                gdk_game_manager.log("回收资源!", 2f);

                // Unity's == null is true for a destroyed object, so debris already gone when the
                // delayed callback runs is not recycled.
                if (item != null)
                {
                    EnemyPool.GetInstance().RecycleObj(item);
                }
            },
                2.0f, item);
        }

        return item;
    }



    public GameObject AddOpenClose(string filename)
    {
        string path = "Prefabs/effect/" + filename;
        GameObject item = gdk_game_manager.loadPrefab(path);
        if(item)
        {
            // Unlike debris, these effects are children of the obstacle, placed at its origin, so
            // they move and disappear with it.
            item.transform.SetParent(transform);
            item.transform.localScale = Vector3.one;
            item.transform.localPosition = Vector3.zero;
        }
        return item;
    }

    public void OpenState() {
        itemMakeObj = gameObject.GetComponent<itemMake>();
        // typeID 5 keeps one animator object in openObject for both states. typeID 10 keeps
        // separate open and closed objects, shows one and hides the other, and creates each on
        // first need.
        if (itemMakeObj.type == 1 && itemMakeObj.typeID == 5) {
            if (openObject)
            {
                KaiheAnim kaihe = openObject.GetComponent<KaiheAnim>();
                kaihe.OpenAnim();
            }
            else {
                openObject = AddOpenClose("KaiheAnimator");
                KaiheAnim kaihe = openObject.GetComponent<KaiheAnim>();
                kaihe.OpenAnim();
            }
        }
        else if (itemMakeObj.type == 1 && itemMakeObj.typeID == 7)
        {
            itemMakeObj.OpenState();
        }
        else if (itemMakeObj.type == 1 && itemMakeObj.typeID == 10) {
            if (closeObject)
            {
                closeObject.SetActive(false);
            }
            if (openObject)
            {
                openObject.SetActive(true);
                return;
            }
            else {
                openObject = AddOpenClose("tanqiu_men02_zhang");
            }
        }
    }

    public void CloseState() {
        itemMakeObj = gameObject.GetComponent<itemMake>();
        if (itemMakeObj.type == 1 && itemMakeObj.typeID == 5)
        {
            if (openObject)
            {
                KaiheAnim kaihe = openObject.GetComponent<KaiheAnim>();
                kaihe.CloseAnim();
            }
            else {
                openObject = AddOpenClose("KaiheAnimator");
                KaiheAnim kaihe = openObject.GetComponent<KaiheAnim>();
                kaihe.CloseAnim();
            }
        }
        else if (itemMakeObj.type == 1 && itemMakeObj.typeID == 7)
        {
            itemMakeObj.CloseState();
        }
        else if (itemMakeObj.type == 1 && itemMakeObj.typeID == 10)
        {
            if (openObject)
            {
                openObject.SetActive(false);
            }
            if (closeObject)
            {
                closeObject.SetActive(true);
                return;
            }
            else {
                closeObject = AddOpenClose("tanqiu_men02_he");
            }
        }
    }

}
