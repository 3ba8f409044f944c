// The start (issue 4): LogoScene loads the configs, starts the SDK (guest login, switches from the
// switch server stand-in) and goes on to the lobby; then the scene navigation.
using com.unity3d.player;
using UnityEngine;
using Xunit;

public class StartTests
{
    public const string Switches = "{\"videoSwitch\":\"1\",\"AdSwitch\":\"1,9999,0.5\","
        + "\"functionClose\":\"{\\\"shopad\\\":\\\"1\\\"}\",\"checkHandle\":\"{\\\"AdStart\\\":\\\"10\\\",\\\"jg1\\\":\\\"2\\\"}\"}";

    [Fact]
    public void StartReachesTheLobbyWithConfigsLoadedAndSwitchesRead()
    {
        Game.Lobby(Switches);

        Assert.Equal("StartScene", Game.Scene());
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
        Game.Lobby(Switches);

        Engine.Tap("LevelInfoBox/ChoicesBtn");
        Game.StepUntil(() => Game.Scene() == "LevelScene");
        Assert.Equal(150, Engine.Find("LevelPanel/scrollContent").transform.childCount);

        Engine.Tap("LevelPanel/backBtn");
        Game.StepUntil(() => Game.Scene() == "StartScene");
        Assert.NotNull(Engine.Find("LevelInfoBox"));

        UnityPlayerActivity.Reports.Clear();
        Engine.Tap("LevelInfoBox/StartBtn");
        Game.StepUntil(() => Game.Scene() == "GameScene");
        // the level start is reported to the platform with the guest user's id
        Assert.Contains(UnityPlayerActivity.Reports, r => r.Contains("|" + UnityPlayerActivity.GuestUserId + "|"));
    }
}
