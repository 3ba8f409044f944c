/*
 * Builds analytics events and hands them to SDKManager.SendEvent with fixed event ids for entering
 * a level, play time and custom events. startGameEvent starts a shared Stopwatch and endGameEvent
 * stops it and reports elapsed milliseconds, so the two calls should pair in that order. A
 * Stopwatch keeps accumulating until it is reset, so a reported time includes earlier start–stop
 * spans.
 */
using System.Collections.Generic;
using UnityEngine;
using FrameWork.Scripts;
using Assets.Scripts.GDK;
using SimpleJson;
using SDK.Scripts;


public class SDKSendEventManager
{
	public SDKSendEventManager()
	{

	}

    public static void unlockLevelEvent(int level,float score)
    {
	}

    /// <summary>
    /// 记录用户玩游戏的时长埋点
    /// </summary>
    /// <param name="time">时长，单位：毫秒</param>
    public static void sendPlayGameEvent(string time)
    {
        int eventId = 1021;
        SDKManager.SendEvent(eventId, time);
    }

    public static System.Diagnostics.Stopwatch startTime = new System.Diagnostics.Stopwatch();

    /// <summary>
    /// 进入游戏的埋点
    /// </summary>
    /// <param name="level"></param>
    public static void startGameEvent(int level)
    {
        startTime.Start();
        int eventId = 1009;
        SDKManager.SendEvent(eventId, level.ToString());
    }

    /// <summary>
    /// 退出游戏的埋点
    /// </summary>
    /// <param name="level"></param>
    public static void endGameEvent(int level)
    {
        startTime.Stop();
        sendPlayGameEvent(startTime.ElapsedMilliseconds.ToString());
    }
    /// <summary>
    /// 自定义事件埋点
    /// </summary>
    public static void sendCustomEvent(string module, string mevent, int step, string value)
    {
        int eventId = 1017;

        // These six values follow the base fields in this order, with 0 and "null" filling two
        // fixed slots.
        List<string> data = new List<string>
        {
            module,
            mevent,
            step.ToString(),
            0.ToString(),
            "null",
            value

        };
        SDKManager.SendEvent(eventId, data);
    }
}
