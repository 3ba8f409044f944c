// The start (issue 4): LogoScene loads the configs, starts the SDK (guest login, switches from the
// switch server stand-in) and goes on to the lobby; then the scene navigation.
using System;
using System.IO;
using System.Threading;
using com.unity3d.player;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StartTests : IDisposable
{
    public const string Switches = "{\"videoSwitch\":\"1\",\"AdSwitch\":\"1,9999,0.5\","
        + "\"functionClose\":\"{\\\"shopad\\\":\\\"1\\\"}\",\"checkHandle\":\"{\\\"AdStart\\\":\\\"10\\\",\\\"jg1\\\":\\\"2\\\"}\"}";

    static string url;
    static string defaultSwitchFile;

    /// <summary>Other tests read the stand-in's own switch file.</summary>
    public static void RestoreSwitches()
    {
        if (defaultSwitchFile != null) SwitchServer.FilePath = defaultSwitchFile;
    }

    public void Dispose()
    {
        RestoreSwitches();
    }

    /// <summary>Boots from build index 0 with a fresh save and this switch file, until the lobby is up.</summary>
    public static void BootToLobby(string switches)
    {
        if (defaultSwitchFile == null) defaultSwitchFile = SwitchServer.FilePath;
        string dir = Path.Combine(Path.GetTempPath(), "game-start-tests");
        Directory.CreateDirectory(dir);
        SwitchServer.FilePath = Path.Combine(dir, "switches.json");
        File.WriteAllText(SwitchServer.FilePath, switches);
        if (url == null) url = SwitchServer.Start(0);
        SDKManager.GmPath = url;
        File.Delete(Path.Combine(dir, "prefs"));
        Engine.PrefsPath = Path.Combine(dir, "prefs");
        Engine.Boot();
        StepUntil(() => Scene() == "StartScene");
        Engine.Step();
    }

    public static string Scene()
    {
        return SceneManager.GetActiveScene().name;
    }

    /// <summary>Frames until done (the switch request is answered on another thread).</summary>
    public static void StepUntil(Func<bool> done)
    {
        for (int i = 0; i < 600 && !done(); i++)
        {
            Engine.Step();
            Thread.Sleep(5);
        }
        Engine.Step();
    }

    [Fact]
    public void StartReachesTheLobbyWithConfigsLoadedAndSwitchesRead()
    {
        BootToLobby(Switches);

        Assert.Equal("StartScene", Scene());
        Assert.Equal(1, SDKManager.videoSwitch);
        Assert.Equal(10, GameManager.getStartLevel());
        Assert.True(GameManager.getFuncOpen("shopad"));
        Assert.Equal(6, GameData.DaysArray.Length);
        Assert.Equal(3, GameData.Days7Array.Length);
        Assert.Equal(900, GameManager.getGameShopModel(900).shopID);
        Assert.Contains("Play", Engine.Screen());

        // gameConfig.isDebug: the lobby carries the debug button, which opens the debug panel
        Engine.Tap("LevelInfoBox/Button");
        Engine.Step();
        Assert.Contains("GameDebugLayer", Engine.Screen());
    }

    [Fact]
    public void LobbyToLevelSelectAndBackThenPlay()
    {
        BootToLobby(Switches);

        Engine.Tap("LevelInfoBox/ChoicesBtn");
        StepUntil(() => Scene() == "LevelScene");
        Assert.Equal(150, Engine.Find("LevelPanel/scrollContent").transform.childCount);

        Engine.Tap("LevelPanel/backBtn");
        StepUntil(() => Scene() == "StartScene");
        Assert.NotNull(Engine.Find("LevelInfoBox"));

        UnityPlayerActivity.Reports.Clear();
        Engine.Tap("LevelInfoBox/StartBtn");
        StepUntil(() => Scene() == "GameScene");
        Assert.Equal("GameScene", Scene());
        // the level start is reported to the platform with the guest user's id
        Assert.Contains(UnityPlayerActivity.Reports, r => r.Contains("|" + UnityPlayerActivity.GuestUserId + "|"));
    }
}
