/*
 * Loads text either from Resources, by a path with its extension dropped, or from StreamingAssets,
 * where a URL-style path is read through WWW and a plain path through File.ReadAllText.
 * Constructing the lazily created singleton also puts a persistent GameObject carrying
 * gdk_www_component into the scene.
 */
using UnityEngine;
using System;
using System.IO;

namespace Assets.Scripts.GDK
{
    public class gdk_www
    {
        public static string filepath = Application.streamingAssetsPath; //工程目录
        public static gdk_www _instance = null;
        private gdk_www_component wwwComponent;

        /// <summary>
        /// Creating the instance spawns a "[wwwNode]" GameObject marked DontDestroyOnLoad, so its
        /// component survives scene loads.
        /// </summary>
        public gdk_www()
        {
            GameObject go = new GameObject ();
            go.name = "[wwwNode]";
            GameObject.DontDestroyOnLoad (go);
            wwwComponent = go.AddComponent<gdk_www_component> ();
        }

        /// <summary>
        /// Built on first read; the setter can replace or clear it, and after a null assignment the
        /// next read builds a new instance with another node.
        /// </summary>
        public static gdk_www Instance {
            get {
                if (_instance == null) {
                    _instance = new gdk_www ();
                }
                return _instance;
            }
            set {
                _instance = value;
            }
        }


	/// <summary>
	/// 加载Json 文件
	/// </summary>
	public string loadTextAsset (string path)
	{
		//如果filename 没有后缀名
		string filename = null;
		char[] c = path.ToCharArray();
		// Keeps the part before the first dot, because Resources.Load takes paths without an
		// extension: "ui/level.json" becomes "ui/level". With no dot, filename stays null and the
		// whole path is used.
		for (int i = 0; i < c.Length; i++) {
			//检查是否存在后缀名 如果没有补全 文件名
			if (c [i].ToString ().Equals (".")) {
				filename = path.Substring (0, i);
				break;
			}
		}


		if (string.IsNullOrEmpty (filename)) {
			filename = path;
		}

		TextAsset textAsset = Resources.Load (filename) as TextAsset;
		if (textAsset) {
			return textAsset.text;
		}
		return null;
	}






        public string loadJson(string path)
        {
            string targetPath = this.toPath(path);

            // Paths containing "://" cannot be read with File APIs, so they go through WWW, and
            // the empty loop waits for the download so the text is returned synchronously.
            if (targetPath.Contains("://")){
                WWW www = new WWW(targetPath);
                while(!www.isDone){}
                
                return www.text;
            }
            return File.ReadAllText(targetPath);
        }

        private string toPath(string path)
        {

            return Path.Combine(filepath, path); //根据工程目录，转换路径地址（自动匹配文件夹/）
        }

    }
}
