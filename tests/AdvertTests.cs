// Adverts (issue 6): AdvansBoxMoudle paces the interstitials by the remote switches and shows the
// banner in play; the adverts go through the platform stand-in.
using System;
using System.Collections.Generic;
using Assets.Scripts.GDK;
using com.unity3d.player;
using SDK.Scripts.App;
using SDK.Scripts.Plat;
using UnityEngine;
using Xunit;

/// <summary>
/// Plays a level to its pass panel and back to the lobby under given remote switches, then checks
/// which advert calls went out. OnPlat records each create or show answer from the platform
/// together with the scene at that moment, while UnityPlayerActivity.Adverts holds the advert
/// requests as strings. Dispose unhooks OnPlat, so the next test's boot starts without it.
/// </summary>
public class AdvertTests : IDisposable
{
    // an interstitial is due on every level from level 1 on, with odds 1 and no time gap
    public const string AdDue = "{\"videoSwitch\":\"1\",\"AdSwitch\":\"1,9999,1\",\"checkHandle\":"
        + "\"{\\\"AdStart\\\":\\\"1\\\",\\\"jg1\\\":\\\"1\\\",\\\"timejg\\\":\\\"0\\\",\\\"Adgl\\\":\\\"[100,0,0]\\\"}\"}";
    /// <summary>
    /// These are the same switches as AdDue, except that videoSwitch is 0 and the Adgl odds are
    /// left out. The theory pairs them with no ads bought, to show that the switch alone stops the
    /// adverts.
    /// </summary>
    const string AdOff = "{\"videoSwitch\":\"0\",\"AdSwitch\":\"1,9999,1\",\"checkHandle\":"
        + "\"{\\\"AdStart\\\":\\\"1\\\",\\\"jg1\\\":\\\"1\\\",\\\"timejg\\\":\\\"0\\\"}\"}";

    // platform answers to adverts: "145|146 <scene at that moment> <data>"
    readonly List<string> answers = new List<string>();

    void OnPlat(string method, int code, string data)
    {
        if (method == "action" && (code == (int)platActionID.event_CreateAdvert || code == (int)platActionID.event_ShowAdvert))
        {
            // Recording the scene lets a test tell whether the interstitial was answered before
            // the level was left.
            answers.Add(code + " " + Game.Scene() + " " + data);
        }
    }

    /// <summary>From the lobby into a level (Play), then the pass panel as a passed level shows it.</summary>
    void PlayAndPass(string switches, bool noAdsBought)
    {
        Game.Lobby(switches);
        // Set after Lobby's boot and before the level starts.
        GameData.closeAD = noAdsBought;
        GameSDK.GamePlat.gamePlatEvent += OnPlat;
        // Emptied here so that only the requests made from the level on are checked.
        UnityPlayerActivity.Adverts.Clear();
        Engine.Tap("LevelInfoBox/StartBtn");
        Game.StepUntil(() => Game.Scene() == "GameScene");
        Engine.Wait(1);
        // Opens the pass panel directly, as a passed level would, and the Step lets it come up.
        gdk_game_manager.showPanel(PanelID.GAMEPASS);
        Engine.Step();
    }

    public void Dispose()
    {
        GameSDK.GamePlat.gamePlatEvent -= OnPlat;
    }

    [Fact]
    public void LeavingAPassedLevelPlaysAnInterstitialFirstAndTheBannerComesAndGoes()
    {
        PlayAndPass(AdDue, false);
        Assert.Contains(UnityPlayerActivity.Adverts, a => a.StartsWith("create") && a.Contains(Advans.GAMEBANNER));

        UnityEngine.Object.FindObjectOfType<GamePassPanel>().OnLobbyClick();
        // One frame after the click the game is still in GameScene, because the interstitial holds
        // back the change of scene.
        Engine.Step();
        Assert.Equal("GameScene", Game.Scene());
        Game.StepUntil(() => Game.Scene() == "StartScene");

        // The show answer for the interstitial was recorded while GameScene was still active, so
        // the advert came before the lobby.
        Assert.Contains(answers, a => a.StartsWith("146 GameScene") && a.Contains(Advans.XPGGBACK));
        Assert.Equal("StartScene", Game.Scene());
        Assert.Contains(UnityPlayerActivity.Adverts, a => a.StartsWith("remove") && a.Contains(Advans.GAMEBANNER));
    }

    [Fact]
    public void ACreateReplyWithoutItsOptionalExtraStillReachesItsCallback()
    {
        Game.Lobby();
        var adverts = GameSDK.ModuleMgr.Module<FrameWork.Scripts.Module.GFW_Advert>();
        var got = new List<string>();
        // The callback writes "none" when extra is null, so the expected line shows that the
        // reply's missing extra arrived as null.
        adverts.CreateAdvert("300010", (ret, id, type, extra, o) => got.Add(ret + " " + id + " " + (extra ?? "none")), "1");
        string data = "{\"ret\":1,\"placementId\":\"300010\",\"adId\":\"300010\",\"adType\":\"1\",\"companyId\":\"0\",\"rawData\":\"\"}";
        Game.PlatformAnswers((int)platActionID.event_CreateAdvert, data);
        Assert.Equal(new[] { "True 300010 none" }, got);
        // Once its reply has been handled, the advert no longer stays in the pending list.
        Assert.False(adverts._adVertList.ContainsKey("300010"));
    }

    [Theory]
    [InlineData(true, AdDue)]
    [InlineData(false, AdOff)]
    public void NoAdvertWithNoAdsBoughtOrTheSwitchOff(bool noAdsBought, string switches)
    {
        PlayAndPass(switches, noAdsBought);

        UnityEngine.Object.FindObjectOfType<GamePassPanel>().OnLobbyClick();
        Engine.Step();
        // Here a single Step is enough to reach the lobby, because no interstitial holds the
        // change of scene.
        Assert.Equal("StartScene", Game.Scene());
        Assert.Empty(answers);
        // Only removals may appear, such as the banner being taken down as the level is left.
        Assert.DoesNotContain(UnityPlayerActivity.Adverts, a => !a.StartsWith("remove"));
    }
}
