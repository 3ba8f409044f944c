// Boots the game as the host does: the switch server stand-in on loopback, a save file, build index 0
// (LogoScene: configs, guest login, switches) on to the lobby.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public static class Game
{
    static readonly string url = SwitchServer.Start(0);
    static readonly string defaultSwitches = SwitchServer.FilePath;
    static string prefs;

    /// <summary>To the lobby with a fresh save (or the last one), served these switches (or the stand-in's own file).</summary>
    public static void Lobby(string switches = null, bool keepSave = false)
    {
        SwitchServer.FilePath = defaultSwitches;
        if (switches != null)
        {
            SwitchServer.FilePath = Path.Combine(Path.GetTempPath(), "game-tests-switches.json");
            File.WriteAllText(SwitchServer.FilePath, switches);
        }
        if (!keepSave) prefs = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N") + ".prefs");
        Engine.PrefsPath = prefs;
        com.unity3d.player.UnityPlayerActivity.PayAnswersPaid = false;
        SDKManager.GmPath = url;
        Engine.Boot();
        StepUntil(() => Scene() == SceneID.START);
        Engine.Step();
    }

    /// <summary>The platform's answer to an action (an advert event), sent as the Java side sends it.</summary>
    public static void PlatformAnswers(int code, string data)
    {
        GameObject.Find("GameSDK").SendMessage("OnCallBack", LitJson.JsonMapper.ToJson(new Dictionary<string, object> { { "methodName", "action" },
            { "callbackId", 0 }, { "errorCode", code.ToString() }, { "data", data } }));
    }

    public static string Scene()
    {
        return SceneManager.GetActiveScene().name;
    }

    /// <summary>Frames until done: the SDK's answers come from other threads, so real time passes too.</summary>
    public static void StepUntil(Func<bool> done)
    {
        for (int i = 0; i < 1000 && !done(); i++)
        {
            Engine.Step();
            Thread.Sleep(10);
        }
        Assert.True(done(), Engine.Screen());
        Engine.Step();
    }
}
