using UnityEngine;

namespace Assets.Scripts.GDK
{
    /// <summary>
    /// 资源加载
    /// </summary>
    public class gdk_load
    {
        //加载预制体并实例化 itemID/Path (Resources 下的路径)
        public static GameObject loadPrefab(string path)
        {
            // The instance starts at the scene root; the layer managers then move it onto their
            // layer node.
            GameObject prefab = Resources.Load(path) as GameObject;
            return GameObject.Instantiate(prefab);
        }
    }
}
