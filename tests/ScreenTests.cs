// Issue 7: the screens. Each test boots the game to the lobby, opens a screen from its button and
// taps the screen's buttons, as a player would.
using System;
using System.Collections.Generic;
using Assets.Scripts.GDK;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScreenTests
{
    /// <summary>
    /// The Step after the tap lets the button's handler take effect before the test checks
    /// anything.
    /// </summary>
    static void Tap(string path)
    {
        Engine.Tap(path);
        Engine.Step();
    }

    /// <summary>
    /// A screen counts as closed whether it was removed or only made inactive.
    /// </summary>
    static bool Open(string path)
    {
        return Engine.Find(path) != null && Engine.Find(path).activeInHierarchy;
    }

    static Button Btn(string path)
    {
        return Engine.Find(path).GetComponent<Button>();
    }

    [Fact]
    public void DailySignGivesDayOneOnceAndTheButtonStaysOffThatDay()
    {
        Game.Lobby();
        int coins = GameData.coin;
        Tap("DaysBtn");
        // On the first open of a day, the sign button is enabled.
        Assert.True(Btn("DailyLayer(Clone)/signButton").interactable);
        Tap("DailyLayer(Clone)/signButton");
        // Day one pays 50 coins and shows the same amount in the reward alert.
        Assert.Equal(coins + 50, GameData.coin);
        Assert.Contains("x50", Engine.Find("RewardCoinAlert(Clone)/valueText").GetComponent<Text>().text);
        Assert.False(Btn("DailyLayer(Clone)/signButton").interactable);
        Tap("RewardCoinAlert(Clone)/okBtn");
        Tap("DailyLayer(Clone)/closeBtn");
        Assert.False(Open("DailyLayer(Clone)"));

        // Reopening the panel on the same day keeps the button off, so that state comes from the
        // saved record and not from the panel instance.
        Tap("DaysBtn");
        Assert.False(Btn("DailyLayer(Clone)/signButton").interactable);

        // Signed yesterday: today signs day 2, not day 1 again.
        Game.Lobby();
        // The record is set to a list holding yesterday's day of the year; on day 100 it reads
        // "[99]".
        GameData.dailyRecod = "[" + (DateTime.Today.DayOfYear - 1) + "]";
        coins = GameData.coin;
        Tap("DaysBtn");
        Tap("DailyLayer(Clone)/signButton");
        // The day-two sign leaves the coin total unchanged, and the record now lists two days.
        Assert.Equal(coins, GameData.coin);
        Assert.Equal(2, GameManager.GetSignDays().Count);
    }

    [Fact]
    public void ShopCoinPackGivesCoinsOnlyOncePaid()
    {
        Game.Lobby();
        Tap("ShopBtn");
        int coins = GameData.coin;
        // Without a paid answer from the platform, the pack gives nothing.
        Tap("content/ShopPanelItem(Clone)/btn");   // the first pack: 100 coins
        Engine.Wait(1);
        Assert.Equal(coins, GameData.coin);

        // With this flag set, the pay call answers that the payment went through.
        com.unity3d.player.UnityPlayerActivity.PayAnswersPaid = true;
        Tap("content/ShopPanelItem(Clone)/btn");
        Engine.Wait(1);
        Assert.Equal(coins + 100, GameData.coin);
        // The store's coin text shows the new total as well.
        Assert.Equal((coins + 100).ToString(), Engine.Find("StoreLayer(Clone)/coinText").GetComponent<Text>().text);

        Tap("content/ShopPanelItem(Clone)/btn#4");   // 3000 coins and no ads: the no-ad row shows it bought
        Engine.Wait(1);
        Assert.Equal("Purchased", Engine.Find("noAdItem/MoneyText").GetComponent<Text>().text);
        Assert.False(Btn("noAdItem/btn").interactable);
    }

    [Fact]
    public void ShopFreeCoinsForAVideoFiveTimes()
    {
        Game.Lobby();
        Tap("ShopBtn");
        int coins = GameData.coin;
        // Each video tap is followed by a 1 s wait, so its reward arrives before the next tap: 5 ×
        // 50 = 250 coins.
        for (int i = 0; i < 5; i++)
        {
            Tap("adItem/btn");
            Engine.Wait(1);
        }
        Assert.Equal(coins + 5 * 50, GameData.coin);
        Assert.False(Btn("adItem/btn").interactable);
        Assert.Equal("next day", Engine.Find("adItem/MoneyText").GetComponent<Text>().text);

        // Five a day: a start on the same day keeps the count, a start on a new day resets it.
        Game.Lobby(keepSave: true);
        // keepSave: true reboots on the same save, so the count of 5 is kept.
        Assert.Equal(5, GameData.dayLookAd);
        var yesterday = gdk_utils.getTimeModel();
        // DayOfYear is held as a string, so it is parsed, lowered by one and written back ("120"
        // becomes "119"). The next boot then sees a new day and resets the count.
        yesterday.DayOfYear = (int.Parse(yesterday.DayOfYear) - 1).ToString();
        gdk_localStorage.setString("gdk_lastTime", SimpleJson.SimpleJson.SerializeObject(yesterday));
        Game.Lobby(keepSave: true);
        Tap("ShopBtn");
        Assert.True(Btn("adItem/btn").interactable);
        coins = GameData.coin;
        Tap("adItem/btn");
        Engine.Wait(1);
        Assert.Equal(coins + 50, GameData.coin);
        // After the reset, the first video of the new day counts as 1.
        Assert.Equal(1, GameData.dayLookAd);
    }

    [Fact]
    public void TheDebugPanelsLogEntryShowsTheConsoleOfTheGamesLog()
    {
        Game.Lobby();
        // No log console is on screen before the debug panel is used.
        Assert.DoesNotContain("logText", Engine.Screen());
        Tap("LevelInfoBox/Button");
        foreach (Text text in Engine.Find("GameDebugLayer(Clone)/boxContent").GetComponentsInChildren<Text>())
        {
            // Every text in the debug panel is checked, and the button labelled LOG is invoked.
            if (text.text == "LOG") text.GetComponent<Button>().onClick.Invoke();
        }
        Engine.Step();
        string log = Engine.Find("console/logText").GetComponent<Text>().text;
        // The console shows lines the game has already logged, such as the user id and
        // LevelInfoBox's start message.
        Assert.Contains("userId:10001", log);
        Assert.Contains("LevelInfoBox OnStart!", log);
        Assert.Contains("logText", Engine.Screen());
    }

    [Fact]
    public void SettingsSoundOffIsKeptAndTurnsBackOn()
    {
        Game.Lobby();
        Tap("SettingBtn");
        Tap("SettingPanel(Clone)/MusicBox/musicBtn");
        // One tap on the music button sets the sound volume to 0.
        Assert.Equal(0, gdk_music.Instance.GetSoundVolume());
        Tap("SettingPanel(Clone)/closeBtn");
        Assert.False(Open("SettingPanel(Clone)"));

        Game.Lobby(keepSave: true);
        Tap("SettingBtn");
        // After a reboot on the same save, the panel reads the stored volume of 0.
        Assert.Equal(0, Engine.Find("SettingPanel(Clone)/MusicBox").GetComponent<MusicBox>().soundVolume);
        Tap("SettingPanel(Clone)/MusicBox/musicBtn");
        // A second tap turns the volume back to 1.
        Assert.Equal(1, gdk_music.Instance.GetSoundVolume());
    }

    static void Play()
    {
        Game.Lobby();
        Tap("StartBtn");
        // StepUntil keeps stepping until the scene change to PLAY has gone through.
        Game.StepUntil(() => Game.Scene() == SceneID.PLAY);
    }

    [Fact]
    public void PauseResumesRestartsOrGoesToTheLobby()
    {
        Play();
        Tap("stopBtn");
        // closeBtn resumes the game: the pause layer goes and the level stays.
        Tap("StopLayer(Clone)/closeBtn");
        Assert.False(Open("StopLayer(Clone)"));

        Tap("stopBtn");
        Tap("StopLayer(Clone)/restartBtn");
        // restartBtn closes the pause layer and shows YuLan.
        Game.StepUntil(() => !Open("StopLayer(Clone)") && Open("YuLan(Clone)"));

        Tap("stopBtn");
        Tap("StopLayer(Clone)/lobbyBtn");
        Game.StepUntil(() => Game.Scene() == SceneID.START);
    }

    [Theory]
    [InlineData("GamePass", "300023")]       // Advans.XPGGREPLAY
    [InlineData("GameEndLayer", "300024")]   // Advans.XPSBREPLAY
    public void PassAndEndPanelsRestartTheLevelAlsoWhenTheirAdvertFails(string panel, string placement)
    {
        Game.Lobby(AdvertTests.AdDue);
        Tap("StartBtn");
        Game.StepUntil(() => Game.Scene() == SceneID.PLAY);
        gdk_game_manager.showPanel("Prefabs/Panels/" + panel);
        Engine.Step();
        Tap(panel + "(Clone)/restartBtn");   // the advert is created; the platform answers that it failed
        // The failure answer names the same placement that the panel's restart asked for.
        string data = "{\"ret\":6,\"placementId\":\"" + placement + "\"}";
        Game.PlatformAnswers((int)SDK.Scripts.Plat.platActionID.event_ShowAdvert, data);
        Engine.Step();
        // Even when the advert fails, the level restarts in PLAY.
        Assert.True(Open("YuLan(Clone)"));
        Assert.Equal(SceneID.PLAY, Game.Scene());
    }

    [Fact]
    public void TheQuickMarkerBlinksWhileTheBallsHurryBack()
    {
        Play();
        // Sending GAME_QUICKBG with 1 starts the marker blinking.
        gdk_game_manager.DispachEvent(EventID.GAME_QUICKBG, 1);
        GameObject rower = Engine.Find("QuickBox").GetComponent<QuickPanel>().rower;
        // On a linear run, 0.75 s gives about 37, which is on; 1.25 s gives about 62, which is
        // off; 1.85 s gives about 91, which is on again.
        Engine.Wait(0.75f);   // the tween's 1..99 over 2 s: off below 30, on from 30, off from 60, on from 90
        Assert.True(rower.activeSelf);
        Engine.Wait(0.5f);
        Assert.False(rower.activeSelf);
        Engine.Wait(0.6f);
        Assert.True(rower.activeSelf);
    }

    [Fact]
    public void WelcomeRewardIsGivenAndCloses()
    {
        Game.Lobby();
        Tap("LevelInfoBox/Button");
        int coins = GameData.coin;
        foreach (Text text in Engine.Find("GameDebugLayer(Clone)/boxContent").GetComponentsInChildren<Text>())
        {
            // The debug entry with this label opens WelcomeRewardAlert.
            if (text.text == "显示每日奖励alert") text.GetComponent<Button>().onClick.Invoke();
        }
        Engine.Step();
        Assert.Equal("x25", Engine.Find("WelcomeRewardAlert(Clone)/valueText").GetComponent<Text>().text);
        // addBtn2 adds the 25 coins and closes the alert.
        Tap("WelcomeRewardAlert(Clone)/addBtn2");
        Assert.Equal(coins + 25, GameData.coin);
        Assert.False(Open("WelcomeRewardAlert(Clone)"));
    }

    [Fact]
    public void WordInfoPagesTurnWithTheirDots()
    {
        Game.Lobby();
        // The alert gets two pages, with the keys ADS and COIN.
        gdk_game_manager.showAlert(AlertID.WORD_INFO_ALERT, node =>
            node.GetComponent<WordInfoAlert>().OnData(new List<string> { "ADS", "COIN" }));
        Engine.Step();
        Func<string> key = () => Engine.Find("wordInfoAlertItem/keyText").GetComponent<Text>().text;
        // Dot i counts as on when its first child is active.
        Func<int, bool> dotOn = i => Engine.Find("WordInfoAlert(Clone)/wordInfoPointsContent").GetComponent<WordInfoAlertPoints>().itemList[i].GetChild(0).gameObject.activeSelf;
        Assert.Equal("ADS", key());
        Assert.True(dotOn(0) && !dotOn(1));
        Tap("wordInfoCtolContent/rightBtn");
        Assert.Equal("COIN", key());
        Assert.True(dotOn(1) && !dotOn(0));
        // Pressing right on the last page stays on COIN, so the pages do not wrap.
        Tap("wordInfoCtolContent/rightBtn");
        Assert.Equal("COIN", key());
        Tap("wordInfoCtolContent/leftBtn");
        Assert.Equal("ADS", key());
    }
}
