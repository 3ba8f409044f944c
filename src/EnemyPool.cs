using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Assets.Scripts.GDK;

/// <summary>
/// 对象池: blocks, items and effects by key (the block's prefab path, or the effect's file name).
/// A recycled object is hidden, moved under PoolPlayer's object and handed out again from the
/// next frame on, and only if it still exists: callers that recycle and then destroy an object
/// in the same frame never get it back.
/// </summary>
public class EnemyPool
{
    private static EnemyPool _instance;
    private Dictionary<string, List<GameObject>> pool = new Dictionary<string, List<GameObject>>();

    public static EnemyPool GetInstance()
    {
        if (_instance == null)
        {
            _instance = new EnemyPool();
        }
        return _instance;
    }

    /// <summary>
    /// 取出: a pooled object of that key, else a new one loaded from path. It is named after the
    /// key, so RecycleObj files it under the same key.
    /// </summary>
    public GameObject GetObj(string key, string path)
    {
        List<GameObject> list = getList(key);
        GameObject go = null;
        while (list.Count > 0 && go == null)
        {
            go = list[0];
            list.RemoveAt(0);
        }
        if (go == null)
        {
            go = gdk_game_manager.loadPrefab(path);
        }
        if (go != null)
        {
            go.name = key;
        }
        return go;
    }

    /// <summary>
    /// 回收
    /// </summary>
    public void RecycleObj(GameObject go)
    {
        if (go == null)
        {
            return;
        }
        go.SetActive(false);
        if (PoolPlayer.Instance != null)
        {
            go.transform.SetParent(PoolPlayer.Instance.GetObj().transform);
            PoolPlayer.Instance.StartCoroutine(putBack(go.name, go));
        }
    }

    IEnumerator putBack(string key, GameObject go)
    {
        yield return null;
        List<GameObject> list = getList(key);
        if (go != null && !go.activeSelf && !list.Contains(go))
        {
            list.Add(go);
        }
    }

    /// <summary>
    /// 预加载: num objects of that key, hidden under parent.
    /// </summary>
    public void CreateObj(int num, string key, string path, GameObject parent)
    {
        List<GameObject> list = getList(key);
        for (int i = 0; i < num; i++)
        {
            GameObject go = gdk_game_manager.loadPrefab(path);
            go.name = key;
            go.SetActive(false);
            go.transform.SetParent(parent.transform);
            list.Add(go);
        }
    }

    List<GameObject> getList(string key)
    {
        List<GameObject> list;
        if (!pool.TryGetValue(key, out list))
        {
            list = new List<GameObject>();
            pool[key] = list;
        }
        return list;
    }
}
