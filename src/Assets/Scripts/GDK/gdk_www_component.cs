/*
 * Hosts coroutines for code that is not a MonoBehaviour, and reads text from Resources or
 * StreamingAssets while logging what it reads. The StreamingAssets reader only logs the content
 * and returns nothing.
 */
using UnityEngine;
          using System.Collections;
          using System;
          using System.IO;
          using System.Collections.Generic;
          
          namespace Assets.Scripts.GDK{
          public class gdk_www_component : MonoBehaviour {

    /// <summary>
    /// Lets callers holding this component run coroutines on its GameObject.
    /// </summary>
    public void startCoroutine(IEnumerator routine)
    {
        base.StartCoroutine(routine);
    }

    /// <summary>
    /// 读取Resources  AssertBundle
    /// </summary>
    /// <returns>The resource.</returns>
    public TextAsset readResources(string fileName)
    {
        // The as-cast gives null when nothing, or a non-text asset, is at that path, and the log
        // then prints null.
        TextAsset textAsset = Resources.Load(fileName) as TextAsset;
        Debug.Log("Resource:" + (textAsset ? textAsset.text : null));

        return textAsset;
    }

    /// <summary>
    ///读取SteamingAssets  里文件
    /// </summary>
    public void readStreamingAssets(string fileName)
    {
        string filePath = Path.Combine(Application.streamingAssetsPath, fileName);
        //android、ios、是只读zip包里的文件，只能通过www  ；pc可以直接读到文件进行操作
        if (filePath.Contains("://"))
        {
            Debug.Log("Android Path" + filePath);
            // URL-style paths are read asynchronously by readMessage, which logs the text once the
            // request completes.
            StartCoroutine(readMessage(filePath));
        }
        else
        {
            string content = File.ReadAllText(filePath);
            Debug.Log("PC / ios Path：" + filePath);
            Debug.Log("PC / ios StreamingAssets" + content);
        }
    }

    IEnumerator readMessage(string path)
    {
        WWW www = new WWW(path);
        // Yielding the WWW suspends the coroutine until the download is done.
        yield return www;
        Debug.Log("Android StreamAssets:" +  www.text);
    }
}
}
