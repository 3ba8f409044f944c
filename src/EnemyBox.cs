/*
 * Runs a level's block grid. initData loads a level config, takes each block from EnemyPool,
 * places it on a 64-pixel lattice and stores it in a 25-row by 11-column array whose lower indices
 * sit lower on screen. showEnemy activates rows below endL and hides the rest. From the second
 * GAME_SHOOP_START on, each dispatch widens the view to 12 rows, reveals the next row and moves
 * unblocked blocks down one row, raising danger or game-over events near the bottom. Skill events
 * hit or bomb cells by their EnemyArray row and column, and several then call OnSkillEnd, which
 * after half a second dispatches GAME_WIN once no type_1 or type_3 block is active and none waits
 * above the view.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using static GDK;
using Assets.Scripts.GDK;
using System;
using DG.Tweening;

public class EnemyBox : gdk_base_UI
{
    private LevelData curLevelCfg;
    private int curLevel = 1;   //当前关卡
    private int curShotTimes;   //当前发射的次数
    /// <summary>
    /// Rows with an index below endL are on screen; showEnemy activates them and hides rows endL
    /// through 20. It starts at 11 and becomes 12 from the second shot on.
    /// </summary>
    private int endL = 11;  //默认的行数
	private int maxLine = 25;   //最大的行数
    private LevelData _GameConfigData;
    /// <summary>
    /// Row 0 is the bottom: initData places a block of grid row r at local y = (r − 5) × 64, and
    /// downOneLine moves entries to lower indices.
    /// </summary>
    private GameObject[][] enemys;  //敌人的二位数组,因为4中type的敌人都差不多，可以放在一个数组里进行判断(挡板和道具除外)
    /// <summary>
    /// Set once GAME_WIN has been dispatched, so overlapping OnSkillEnd delays cannot dispatch it
    /// twice; onShowEvent clears it.
    /// </summary>
    private bool isGameEnd;
    public override void OnLoad()
    {
        // Each listener added here is paired with the same removal in UnLoad, so a new event needs
        // an entry in both.
        gdk_game_manager.AddEventListener(EventID.GAME_SHOOP_START, setCanShoting);
        gdk_game_manager.AddEventListener(EventID.DOWNMENUE_LIMATE20, onElimateTweenty);
        gdk_game_manager.AddEventListener(EventID.DOWNMENUE_LIMATELINE, onElimateBottom);
        gdk_game_manager.AddEventListener(EventID.FUHUO_BOMB3, onElimateBottomWith3);
        gdk_game_manager.AddEventListener(EventID.DOWNMENUE_ELIMATEEFF2, onEffectTwo);
        gdk_game_manager.AddEventListener<EnemyData>(EventID.GAME_DAOJU_SHEXIAN, onElimate);
    }

    public override void UnLoad()
    {
        gdk_game_manager.RemoveEventListener(EventID.GAME_SHOOP_START, setCanShoting);
        gdk_game_manager.RemoveEventListener(EventID.DOWNMENUE_LIMATE20, onElimateTweenty);
        gdk_game_manager.RemoveEventListener(EventID.DOWNMENUE_LIMATELINE, onElimateBottom);
        gdk_game_manager.RemoveEventListener(EventID.FUHUO_BOMB3, onElimateBottomWith3);
        gdk_game_manager.RemoveEventListener(EventID.DOWNMENUE_ELIMATEEFF2, onEffectTwo);
        gdk_game_manager.RemoveEventListener<EnemyData>(EventID.GAME_DAOJU_SHEXIAN, onElimate);
    }

    public override void OnStart()
    {
    }

	//不需要传设计的名字
	private void loadPreRes(int num,string filename,string pathName)
	{
		EnemyPool.GetInstance().CreateObj (num, filename, pathName, PoolPlayer.Instance.GetObj ());
	}

	//游戏开始初始化
	public void onShowEvent(int index)
	{
        isGameEnd = false;
        curLevel = index;
		endL = 11;
        curShotTimes = 0;
		initData (index);
		gameObject.SetActive(true);
        // With OnLoad's listener registered, this dispatch reaches setCanShoting and sets
        // curShotTimes to 1, so the grid does not drop at level start; the first drop comes on the
        // next dispatch.
        gdk_game_manager.DispachEvent(EventID.GAME_SHOOP_START);
        ModuleManger.Module<AdvansBoxMoudle>().PlayBanner();
    }

	public void onHideEvent()
	{
        gameObject.SetActive(false);
    }

	//删除所有没有被击中的子对象,并回收到对象池
	public void RemoveAllChild()
	{
		// Cells whose TiggerBox is triggered or whose ZhangAiWu reports GetRecive are only cleared
		// from the grid; every other block is handed back to EnemyPool.
		if (enemys != null && enemys.Length > 0)
        {
            for (int i = 0; i < enemys.Length; i++)
            {
                for (int j = 0; j < 11; j++)
                {
                    GameObject enemy = enemys[i][j];
                    if (enemy != null)
                    {
                        TiggerBox t = enemy.GetComponent<TiggerBox>();
                        if (t != null && t.isTrigger)
                        {
                            enemys[i][j] = null;
                        }
                        else
                        {
                            ZhangAiWu za = enemy.GetComponent<ZhangAiWu>();
                            if(za && za.GetRecive() == true)
                            {
                                enemys[i][j] = null;
                            }
                            else
                            {
                                EnemyPool.GetInstance().RecycleObj(enemy);
                                enemys[i][j] = null;
                            }
                        }
                    }
                }
            }
        }
    }

	//初始化敌人数据
	void initData(int index)
    {
		// The previous level's blocks are recycled before the grid is replaced; with a null config
		// the old, emptied grid is kept and only showEnemy runs.
		RemoveAllChild ();
		LevelData data = ModuleManger.Module<EnemyBoxModule>().loadGameConfigJson(index);
		if(data != null)
        {
			// Rebuilt on every load with 25 rows of 11 columns, all null until the items below
			// fill them.
			enemys = new GameObject[maxLine][];
			for (int i = 0; i < maxLine; i++)
            {
				enemys[i] = new GameObject[11];
			}
			// With this offset an item of itemRow r lands in grid row r + 5; ID 1 gives r = 18 and
			// grid row 23.
			int rowOffset = 11 - 5;
			_GameConfigData = data;		
			foreach (DataItem item in data.Stage)
            {
				string name = string.Empty;
				if (item.type == 3)
                {
					// Type 3 items reuse type 1 prefabs, choosing the variant by typeID % 5:
					// typeID 7 loads Prefabs/Type1/type_1_2.
					int colorType = item.typeID % 5 ;
					name = "Prefabs/Type" + 1 + "/type_" + 1 + "_" + colorType;
				}
                else
                {
					name = "Prefabs/Type" + item.type + "/" + "type_" + item.type + "_" + item.typeID;
				}
                if(item.type == 2 && item.typeID == 9)
                {
                    Debug.Log("dd");
                }
				GameObject go = EnemyPool.GetInstance().GetObj(name,name);
				if(go)
                {
					// The pool path becomes the object name, which later code tests with Contains
					// to tell block kinds apart.
					go.name = name;
                    // IDs run 11 per row starting from the top: ID 13 gives itemsId 12, itemRow 17
                    // and itemCol 2, so x = (−6 + 2) × 64 = −256, y = 17 × 64 = 1088, and the grid
                    // cell is [22][1].
                    int itemsId = item.ID - 1;
                    //行探索
                    int itemRow = 18 - itemsId / 11;
                    //列探索
                    int itemCol = itemsId % 11 + 1;
                    //挂到当前
                    go.transform.SetParent(gameObject.transform);
					go.transform.localScale = Vector3.one;
					float x = (-6 + itemCol) * 64;
					Vector3  pos = new Vector3(x, itemRow * 64 ,0);
					go.transform.localPosition = pos;
					// Types 1 and 3 pass item.num to both itemMake and ZhangAiWu, and OnReciev
					// runs after setNum.
					if (item.type == 1 || item.type == 3)
                    {
                        go.GetComponent<itemMake>().setNum(item.num);
                        go.GetComponent<itemMake>().initData(item.type,item.typeID);
                        go.GetComponent<ZhangAiWu>().setNum(item.num);
                        go.GetComponent<ZhangAiWu>().OnReciev();
                    }
					if (item.type == 3)
                    {
                        go.GetComponent<itemMake>().ResetImage();
                    }
					if (item.type == 2)
                    {
                        if (item.typeID == 2)
                        {
                            go.GetComponent<SheXianV>().OnRestart();
                        }
                        else if (item.typeID == 3)
                        {
                            go.GetComponent<SheXianH>().OnRestart();
                        }
                        else if (item.typeID == 5)
                        {
                            go.GetComponent<SheXianX>().OnRestart();
                        }
                        else if (item.typeID == 1)
                        {
                            go.GetComponent<Fangshe>().OnRestart();
                        }
                    }
                    //设置行列
					go.GetComponent<EnemyArray>().setData(itemCol - 1, itemRow - 1, pos);
					enemys[rowOffset + itemRow - 1][itemCol-1] = go;
					// Every block starts hidden; showEnemy activates only those in rows below
					// endL.
					go.SetActive(false);
					// Type 1 blocks with typeID 5, 7 or 10 get a LockLock opened from the inverse
					// of item.bOpen; typeID 7 also gets SetJiaJian.
					if (item.type == 1 )
                    {
						if(item.typeID == 5 || item.typeID == 7 || item.typeID == 10)
                        {
							go.GetComponent<LockLock>().SetCanChange(true);
							if(item.typeID == 7)
                            {
								go.GetComponent<LockLock>().SetJiaJian(true);
							}
							go.GetComponent<LockLock>().SetOpen(!item.bOpen);
						}
					}
				}
			}
        }
        //初始化第一个范围的
        showEnemy();

    }

    //显示敌人
    private void showEnemy()
    {
        // Only rows 0 to 20 are visited: rows below endL are shown, rows endL to 20 are hidden,
        // and rows 21 to 24 keep their current active state.
        for (int i = 0; i < 21; i++)
        {
            //删除超出的那部分，增加新的那一部分,默认是11
            if (i < endL)
            {
                for (int j = 0; j < 11; j++)
                {
                    //获取当前敌人
                    GameObject go = enemys[i][j];
                    if (go != null)
                    {
                        //设置初始化可见度，最初全是隐藏的状态
                        go.SetActive(true);
                        ZhangAiWu zhanWu = go.GetComponent<ZhangAiWu>();
                        if (zhanWu)
                        {
                            zhanWu.ResetEffect();
                            // A block reporting GetRecive is hidden and dropped from the grid
                            // without going back to the pool; a triggered TiggerBox below is
                            // handled the same way.
                            if (zhanWu.GetRecive())
                            {
                                go.SetActive(false);
                                enemys[i][j] = null;
                                continue;
                            }
                        }
                        TiggerBox tigger = go.GetComponent<TiggerBox>();
                        if (tigger != null && tigger.isTrigger == true)
                        {
                            //除去所有为true的值
                            enemys[i][j] = null;
                            go.SetActive(false);
                        }
                        else
                        {
                            LockLock lockLock = go.GetComponent<LockLock>();
                            if (lockLock)
                            {
                                // OnChangeState runs on every showEnemy pass before GetOpen is
                                // read, and the result is mirrored into ZhangAiWu's open or closed
                                // state.
                                lockLock.OnChangeState();
                                if (zhanWu)
                                {
                                    //挡板状态改变
                                    if (lockLock.GetOpen() == true)
                                    {
                                        zhanWu.OpenState();
                                    }
                                    else
                                    {
                                        zhanWu.CloseState();
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                for (int j = 0; j < 11; j++)
                {
                    GameObject go = enemys[i][j];
                    if (go != null)
                    {
                        go.SetActive(false);
						ZhangAiWu zhanWu = go.GetComponent<ZhangAiWu>();
						if (zhanWu)
                        {
							zhanWu.ResetEffect();
						}
					}
                }
            }
        }
    }

    //准备发射
    private void setCanShoting()
    {
        // Example: onShowEvent's dispatch makes this 1; the next dispatch makes it 2, sets endL to
        // 12, reveals rows 0 to 11 and drops the grid, and every later dispatch repeats that.
        curShotTimes++;
        if (curShotTimes >= 2)
        {
            endL = 12;
            showEnemy();
            downOneLine();
        }
    }

    private void downOneLine()
    {
        // Rows are scanned from the bottom up, so a block's lower neighbour has already moved or
        // stayed before the block checks it; a column slides as a unit and stacks on anything that
        // stays.
        bool reachedBottom = false;
        bool nearBottom= false;
        for (int i = 0; i < maxLine; i++)
        {
            for (int j = 0; j < 11; j++)
            {
                GameObject go = enemys[i][j];
                if (go != null)
                {
                    // Blocks named type_2_4 or type_1_6 stay put while inside the view; above the
                    // view they still move down.
                    if (i < endL && (go.name.Contains("type_2_4") || go.name.Contains("type_1_6")))
                    {
                        continue;
                    }
                    // A block with an occupied cell below stays where it is; one stuck in the top
                    // visible row, endL − 1, is hidden again.
                    if (!isEmpty(i - 1, j))
                    {
                        if (i == endL - 1)
						{
                            go.SetActive(false);
                        }
                        continue;
                    }
                    // The new spot is the EnemyArray aim y minus 64, not the current transform y,
                    // and it is stored back as the next aim.
                    float aimY = go.GetComponent<EnemyArray>().GetAimPos().y;
					Vector3  pos = new Vector3(go.transform.localPosition.x, aimY - 64 ,0);
					go.transform.localPosition = pos;
					go.GetComponent<EnemyArray>().SetAimPos(pos);
                    // From initData's layout, a block in grid row 0 sits at y = −320; because
                    // isEmpty treats row −1 as empty it keeps moving, to −384 (danger) and then
                    // −448 (game over).
                    if (go.transform.localPosition.y <= -384)
                    {
                        nearBottom = true;
                    }
                    if(go.transform.localPosition.y <= -448)
                    {
                        reachedBottom = true;
                    }
                    // Row 0 has no lower array slot, so its block stays at index 0 while its
                    // position keeps dropping.
                    if (i == 0)
					{
						continue;
					}
					enemys[i-1][j]  = go;		
					enemys[i][j] = null;
                }
            }
        }
        // Game over takes precedence over danger, and in that case OnSkillEnd is not scheduled, so
        // no win check follows this drop.
        if (reachedBottom == true)
        {
            gdk_game_manager.PlaySound(AudioID.fuhuo);
            gdk_game_manager.DispachEvent(EventID.GAME_OVER_DAOJU);
        }
        else
        {
            if (nearBottom == true)
            {
                gdk_game_manager.PlaySound(AudioID.danger);
                gdk_game_manager.DispachEvent(EventID.SHOW_PLAY_DANGER);
            }
            else
            {
                gdk_game_manager.DispachEvent(EventID.HIDE_PLAY_DANGER);
            }
            OnSkillEnd();
        }
    }


	private bool isEmpty(int row,int col)
	{
		// Anything below the grid counts as empty, which is what lets row-0 blocks keep sinking.
		if(row < 0) {
			return true;
		}
		bool empty = false;
		GameObject enemy = enemys [row][col];
		if (enemy == null) {
			empty = true;
        }
		return empty;
	}

	private bool checkOver()
    {
		// GetComponentsInChildren without includeInactive returns only active objects, so hidden
		// blocks above the view are not seen here; checkMore covers those. The method returns
		// false as soon as any active name contains type_1 or type_3.
		RectTransform[] rts = gameObject.GetComponentsInChildren<RectTransform>();
		bool over = false;
        foreach(RectTransform rt in rts)
        {
            if(rt.name.Contains("type_1") || rt.name.Contains("type_3"))
            {
                return over;
            }
        }
		over = true;
		return over;
	}

	/// <summary>
	/// True when any block still sits in rows endL and up, that is, waiting above the view.
	/// </summary>
	private bool checkMore()
    {
		bool more = false;
		for (int i = 0; i < maxLine; i++)
        {
            if (i >= endL)
            {
                for (int j = 0; j < 11; j++)
                {
                    GameObject go = enemys[i][j];
                    if (go != null)
                    {
                        more = true;
                        return more;
                    }
                }
            }
        }
        return more;
    }

    private void onElimate(EnemyData data)
    {
        // Type 0 hits a column, 1 a row, 2 both and 3 bombs around a cell; any other type does
        // nothing. None of these branches schedules OnSkillEnd.
        if(data.type == 0)
        {
            onElimateV(data.col);
            gdk_game_manager.PlaySheXianSound();
        }else if(data.type == 1)
        {
            onElimateH(data.row);
            gdk_game_manager.PlaySheXianSound();
        }else if(data.type == 2)
        {
            onElimateVH(data.row, data.col);
            gdk_game_manager.PlaySheXianSound();
        }
        else if(data.type == 3)
        {
            onBomb(data.row, data.col);
            gdk_game_manager.PlaySound(AudioID.bomb);
        }
    }

    //在一列进行爆炸
	private void onElimateV(int col)
    {
        // Only visible rows are scanned, and cells are matched by EnemyArray's stored column
        // rather than the grid index; only type_1 or type_3 names take a hit.
        for (int i = 0; i < maxLine; i++)
        {
            if (i < endL)
            {
                for (int j = 0; j < 11; j++)
                {
                    GameObject enemy = enemys[i][j];
                    if (enemy != null)
                    {
                        int enemyCol = enemys[i][j].GetComponent<EnemyArray>().getCol();
                        if (enemyCol == col)
                        {
                            if (enemy.name.Contains("type_1") || enemy.name.Contains("type_3"))
                            {
                                enemy.GetComponent<ZhangAiWu>().OnHitOnce();
                            }
                        }
                    }
                }
            }
        }
	}

    //在一行进行爆炸
	private void onElimateH(int row)
    {
		bool rowFound = false;
		for (int i = 0; i < maxLine; i++)
        {
            if (i < endL)
            {
                for (int j = 0; j < 11; j++)
                {
                    GameObject enemy = enemys[i][j];
                    if (enemy != null)
                    {
                        int enemyRow = enemys[i][j].GetComponent<EnemyArray>().getRow();
                        if (enemyRow == row)
                        {
                            rowFound = true;
                            if (enemy.name.Contains("type_1") || enemy.name.Contains("type_3"))
                            {
                                enemy.GetComponent<ZhangAiWu>().OnHitOnce();
                            }
                        }
                    }
                }
				// The scan stops after the first grid row, counted from the bottom, in which any
				// block reports the target row, so matching blocks in higher grid rows are not
				// hit.
				if (rowFound == true)
                {
					return;
				}
			}
		}
	}

    private void onElimateVH(int row, int col)
    {
        for (int i = 0; i < maxLine; i++)
        {
            if (i < endL)
            {
                for (int j = 0; j < 11; j++)
                {
                    GameObject enemy = enemys[i][j];
                    if (enemy != null)
                    {
                        int enemyCol = enemys[i][j].GetComponent<EnemyArray>().getCol();
                        int enemyRow = enemys[i][j].GetComponent<EnemyArray>().getRow();
                        // A block on the row or the column is hit once, so the block at the
                        // crossing takes one hit, not two.
                        if (enemyCol == col || enemyRow == row)
                        {
                            if (enemy.name.Contains("type_1") || enemy.name.Contains("type_3"))
                            {
                                enemy.GetComponent<ZhangAiWu>().OnHitOnce();
                            }
                        }
                    }
                }
            }
        }
    }

    private void onBomb(int row,int col)
    {
        for (int i = 0; i < maxLine; i++)
        {
            if (i < endL)
            {
                for (int j = 0; j < 11; j++)
                {
                    GameObject enemy = enemys[i][j];
                    if (enemy != null)
                    {
                        if (enemy.name.Contains("type_1") || enemy.name.Contains("type_3"))
                        {
                            int col1 = enemy.GetComponent<EnemyArray>().getCol();
                            int row1 = enemy.GetComponent<EnemyArray>().getRow();
                            // Covers the eight cells around (row, col) but not the centre: for (5,
                            // 4), columns 3 and 5 are hit at rows 4, 5 and 6, and column 4 only at
                            // rows 4 and 6.
                            if(col1 == col + 1)
                            {
                                if (row1 == row - 1 || row1 == row + 1 || row1 == row)
                                {
                                    enemy.GetComponent<ZhangAiWu>().OnBomb();
                                }
                                continue;
                            }
                            if (col1 == col)
                            {
                                if (row1 == row - 1 || row1 == row + 1)
                                {
                                    enemy.GetComponent<ZhangAiWu>().OnBomb();
                                }
                                continue;
                            }
                            if (col1 == col - 1)
                            {
                                if (row1 == row - 1 || row1 == row + 1 || row1 == row)
                                {
                                    enemy.GetComponent<ZhangAiWu>().OnBomb();
                                }
                            }
                        }
                    }
                }
            }
        }
    }
    //爆破最下面3行道具
    private void onElimateBottomWith3()
    {
        bool rowFound = false;
        int rowsAfter = 0;
        for (int i = 0; i < maxLine; i++)
        {
            if (i < endL)
            {
                // Once the lowest occupied visible row is found, rowsAfter counts each later row
                // and skips rows past the second; if the lowest occupied row is 2, rows 2, 3 and 4
                // are bombed even when 3 or 4 are empty.
                if(rowFound == true)
                {
                    rowsAfter++;
                    if(rowsAfter > 2)
                    {
                        continue;
                    }
                }
                for (int j = 0; j < 11; j++)
                {
                    GameObject enemy = enemys[i][j];
                    if (enemy != null)
                    {
                        if (enemy.name.Contains("type_1") || enemy.name.Contains("type_3"))
                        {
                            enemy.GetComponent<ZhangAiWu>().OnBomb();
                        }
                        // Any block, not only type_1 or type_3, marks its row as found.
                        rowFound = true;
                    }
                }
            }
        }
        hideDanger();
        OnSkillEnd();
    }

    //爆破最下面那一行
    private void onElimateBottom()
    {
        bool rowFound = false;
        for (int i = 0; i < maxLine; i++)
        {
            if (i < endL)
            {
                for (int j = 0; j < 11; j++)
                {
                    GameObject enemy = enemys[i][j];
                    if (enemy != null)
                    {
                        if (enemy.name.Contains("type_1") || enemy.name.Contains("type_3"))
                        {
                            enemy.GetComponent<ZhangAiWu>().OnBomb();
                        }
                        // A row holding only other kinds still counts as the lowest row; the scan
                        // ends there without bombing anything.
                        rowFound = true;
                    }
                }
                if(rowFound == true)
                {
                    hideDanger();
                    OnSkillEnd();
                    return;
                }
            }
        }
        // Reached only when no visible row holds a block; the danger event and the win check still
        // run.
        hideDanger();
        OnSkillEnd();
    }

    public void hideDanger()
    {
        gdk_game_manager.DispachEvent(EventID.HIDE_PLAY_DANGER);
    }

    public void OnSkillEnd()
    {
        // The tween animates nothing and only delays the win check by 0.5 seconds, and isGameEnd
        // lets overlapping delays dispatch GAME_WIN at most once per level.
        DOTween.To(() => 1, (x) =>
        {
            //值不用改变
        }, 0, 0.5f)
        .OnComplete(() => {
            //道具结束后检查是否通关
            if (checkOver() && !checkMore() && !isGameEnd)
            {
                isGameEnd = true;
                gdk_game_manager.DispachEvent(EventID.GAME_WIN);
            }
        });
    }

    //+20行伤害
    private void onElimateTweenty()
    {
        //还有震动音效
        gdk_game_manager.PlaySound(AudioID.dizhen);
        // Like the other area skills, this reaches only visible rows and then schedules the win
        // check.
        for (int i = 0; i < maxLine; i++)
        {
            if (i < endL)
            {
                for (int j = 0; j < 11; j++)
                {
                    GameObject enemy = enemys[i][j];
                    if (enemy != null)
                    {
                        if (enemy.name.Contains("type_1") || enemy.name.Contains("type_3"))
                        {
                            enemy.GetComponent<ZhangAiWu>().OnHitTweenty();
                        }
                    }
                }
            }
        }
        OnSkillEnd();
    }

    public void AddSheXianH(Vector2 pos)
    {
        string itemPath = "Prefabs/effect/zhixian_heng";
        GameObject item = gdk_game_manager.loadPrefab(itemPath);
        if (item)
        {
            item.transform.SetParent(this.gameObject.transform);
            item.transform.localScale = Vector3.one;
            item.transform.localPosition = pos;
            // The effect is deactivated, not destroyed, once YieldAniFinish sees the
            // tanqiu_zhixian state finish.
            StartCoroutine(YieldAniFinish(item.GetComponent<Animator>(), "tanqiu_zhixian", delegate ()
            {
                item.SetActive(false);

            }));
        }
    }
    public void AddSheXianV(Vector2 pos)
    {
        string itemPath = "Prefabs/effect/zhixian_shu";
        GameObject item = gdk_game_manager.loadPrefab(itemPath);
        if (item)
        {
            item.transform.SetParent(this.gameObject.transform);
            // The vertical effect is stretched 1.34 times along y, while the horizontal one keeps
            // unit scale.
            item.transform.localScale = new Vector3(1, 1.34f, 1);
            item.transform.localPosition = pos;
            StartCoroutine(YieldAniFinish(item.GetComponent<Animator>(), "tanqiu_zhixian", delegate ()
            {
                item.SetActive(false);
            }));
        }
    }
    public void AddMen(GameObject  itemfather)
    {
        string itemPath = "Prefabs/effect/tanqiu_men01_he";
        GameObject item = gdk_game_manager.loadPrefab(itemPath);
        if (item)
        {
            // Only the parent and the scale are set here; nothing hides or removes this effect.
            item.transform.SetParent(itemfather.transform);
            item.transform.localScale = Vector3.one;
        }
    }
    public IEnumerator YieldAniFinish(Animator ani, string aniName, UnityEngine.Events.UnityAction action)
    {
        // Each check waits one frame, and until layer 0 is in the aniName state with
        // normalizedTime past 1, the method starts itself again as a new coroutine; if that state
        // is never reached, the action never runs.
        yield return null;
        AnimatorStateInfo stateinfo = ani.GetCurrentAnimatorStateInfo(0);
        if (stateinfo.IsName(aniName) && stateinfo.normalizedTime > 1f)
        {
            action();
        }
        else
        {
            StartCoroutine(YieldAniFinish(ani, aniName, action));
        }
    }
    public void onEffectTwo()
    {
        // Unlike the other handlers, this visits all 25 rows, including hidden ones above the
        // view.
        for (int i = 0; i < maxLine; i++)
        {
            for (int j = 0; j < 11; j++)
            {
                GameObject enemy = enemys[i][j];
                if (enemy != null)
                {
                    ZhangAiWu za = enemy.GetComponent<ZhangAiWu>();
                    if (za)
                    {
                        za.SetEffectTwo();
                    }
                }
            }
        }
    }
}
