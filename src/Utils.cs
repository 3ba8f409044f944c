/*
 * Adds static helpers on top of gdk_utils: a debug button builder, angle and circle-position
 * maths, zero-padding of level numbers, placing a loaded prefab into a parent, and comparing grid
 * positions. The methods share no state.
 */
using LitJson;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Assets.Scripts.GDK;
using System.IO.Compression;


public class Utils : gdk_utils
{

    public static RectTransform addDebugBtn(Action callback)
    {
        RectTransform obj = gdk_utils.NewButton(null);
        Text tg = gdk_utils.NewText();
        obj.sizeDelta = new Vector2(80, 80);
        tg.transform.SetParent(obj);
        tg.text = "DEBUG";
        tg.fontSize = 20;
        // Half of getSceneSize() minus the 80x80 size on each axis. If x ends up above 360, the
        // button moves to x 280 and another 80 lower. For example, a 1080x1920 size gives
        // (460,880), which then becomes (280,800).
        obj.position = getSceneSize() * new Vector2(0.5f, 0.5f) - obj.sizeDelta;
        if (obj.position.x > 360)
        {
            obj.position = new Vector2(280, obj.position.y - 80);
        }
        obj.gameObject.GetComponent<Button>().onClick.AddListener(() =>
        {
            callback();
        });
        return obj;
    }

    //PS:circlular代表又一次绕圆心周围的环绕运动
    //变化角,三角恒等式,第一象限斜边计算
    public static double[] hypotenuse(double _long, double _angle)
    {
        double[] _ret = new double[2];
        // The factor is π/180, so degrees become radians. Sine gives x and cosine gives y, so 0°
        // points along +y and angles turn clockwise; for example, 90° with length 148 gives about
        // (148,0).
        double hudu = 0.017453292519943295 * _angle;//角在X领域绕圆周时的弧度
        _ret[0] = System.Math.Sin(hudu) * _long;//弧度正弦x长度=X
        _ret[1] = System.Math.Cos(hudu) * _long;//弧度余弦x长度=Y
        return _ret;
    }

    public static float TanAngle(Vector2 from, Vector2 to)
    {
        float x = to.x - from.x;
        float y = to.y - from.y;
        // Atan2 measures counterclockwise from +x and returns −180 to 180 degrees, which is a
        // different reference from hypotenuse. For example, (0,0) to (0,1) gives 90.
        float radians = Mathf.Atan2(y, x);//Mathf.Atan2求得的是弧度
        return radians * Mathf.Rad2Deg;
    }

    /// <summary>
    /// 设置圆
    /// </summary>
    /// <param name="length"></param>
    /// <returns></returns>
    public static List<Vector2> getPosList(int length)
    {
        List<Vector2> posList = new List<Vector2>();
        posList.Clear();
        // Spreads length points evenly on a circle of radius 148, starting at the top. For
        // example, 4 gives about (0,148), (148,0), (0,−148) and (−148,0); a length of 0 or less
        // yields an empty list.
        double angle = 360.0 / length;
        int index = 0;
        for (int i = 0; i < length; i++)
        {
            double[] pos = hypotenuse(148, angle * index);
            index++;
            float x = (float)pos[0];
            float y = (float)pos[1];
            posList.Add(new Vector2(x, y));
        }
        return posList;
    }

    /// <summary>
    /// 将单个整数转化成 "000" 格式的三位字符 
    /// 此方法用于 关卡前边得数字字符 
    /// "0" + toLevelIndex()  = 关卡名字 
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public static string toLevelIndex(int index)
    {

        string ret = index.ToString();
        // The two checks run in order, so a one-digit result padded to three characters no longer
        // has length 2 and is not padded again. For example, 5 becomes 005, 42 becomes 042, and
        // 123 or longer stays unchanged.
        if (ret.Length == 1)
        {
            ret = "00" + ret;
        }
        if (ret.Length == 2)
        {
            ret = "0" + ret;
        }

        return ret;
    }





    /// <summary>
    /// 通用添加XIB的方法
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="box"></param>
    /// <param name="itemUrl"></param>
    /// <returns></returns>
    public static T AddXibItem<T>(RectTransform box, string itemUrl)
    {
        GameObject itemGo = gdk_game_manager.loadPrefab(itemUrl);
        T ret = itemGo.GetComponent<T>();
        // SetParent keeps the world transform, so local position and scale are reset afterwards to
        // place the item at the box origin at unit size.
        itemGo.transform.SetParent(box);
        itemGo.GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);
        itemGo.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
        return ret;
    }


    #region 业务解析

    /// <summary>
    /// 检查某个位置是否重复
    /// </summary>
    /// <param name="vector2ModelList"></param>
    /// <param name="vector2Model"></param>
    /// <returns></returns>
    public static bool ContainsVector2Model(List<Vector2Model> vector2ModelList , Vector2Model vector2Model)
    {
        // A linear scan that compares by value through EqualsVector2Model, so a different instance
        // with the same x and y counts as present. An empty list returns false.
        for (int i = 0; i < vector2ModelList.Count; i++)
        {
            Vector2Model selectVector2 = vector2ModelList[i];
            if (EqualsVector2Model(selectVector2, vector2Model))
            {
                return true;
            }
        }
        return false;
    }

    public static bool EqualsVector2Model(Vector2Model vector2ModelA, Vector2Model vector2ModelB)
    {
        return (vector2ModelA.x == vector2ModelB.x && vector2ModelA.y == vector2ModelB.y);
    }

    #endregion

}
