// Issue 3: the GDK framework core (layers, toasts, saved data, timers) on the engine stand-in.
using System.IO;
using Assets.Scripts.GDK;
using UnityEngine;
using Xunit;

public class GdkTests
{
    /// <summary>
    /// Each call makes a new prefs file in the temp directory with a GUID in its name, so no saved
    /// data carries over between tests. The path is returned so a test can point Engine.PrefsPath
    /// back at it and boot again, which acts as a later run of the game.
    /// </summary>
    static string NewPrefs()
    {
        string path = Path.Combine(Path.GetTempPath(), "gdk-tests-" + System.Guid.NewGuid().ToString("N") + ".prefs");
        Engine.PrefsPath = path;
        return path;
    }

    /// <summary>
    /// The single Step after Boot lets the start scene's start-up code run, which puts the layers
    /// under the canvas before any test looks for them.
    /// </summary>
    static void BootStart()
    {
        NewPrefs();
        Engine.Boot(SceneID.START);
        Engine.Step();
    }

    static GameObject LayerNode(string name)
    {
        return Engine.Find("Canvas/layer/" + name);
    }

    // The one item shown on a layer (the layer's mask, when it has one, is not counted).
    static GameObject ItemOn(GameObject layer)
    {
        // The loop returns the first child whose name does not end in "[mask]", or null when the
        // layer holds only its mask or nothing at all.
        foreach (Transform child in layer.transform)
        {
            if (!child.name.EndsWith("[mask]")) return child.gameObject;
        }
        return null;
    }

    /// <summary>
    /// A mask sits directly under its layer and is named after it, for example
    /// "panelLayer/panelLayer[mask]".
    /// </summary>
    static GameObject MaskOf(GameObject layer)
    {
        return Engine.Find("Canvas/layer/" + layer.name + "/" + layer.name + "[mask]");
    }

    [Fact]
    public void SceneRootWithGdkBaseSceneRegistersItsLayers()
    {
        BootStart();
        Assert.NotNull(gdk_scene_manager.getScene());
        Assert.Equal("StartScene", gdk_scene_manager.getScene().name);
        // These are the layer nodes a start scene is expected to register under Canvas/layer;
        // gdk_info is checked at the same level.
        foreach (string name in new[] { "floorLayer", "menuLayer", "panelLayer", "popMenuLayer", "settingLayer",
            "alertLayer", "messageLayer", "guideLayer", "tipLayer", "waitingLayer", "loadingLayer",
            "systemPopLayer", "debugLayer", "logLayer", "gdk_info" })
        {
            Assert.NotNull(LayerNode(name));
        }
        Assert.NotNull(Engine.Find("Canvas").GetComponent<gdk_canvas>());
    }

    [Fact]
    public void PanelAlertAndSettingOpenWithTheMaskAndCloseThroughClose()
    {
        BootStart();
        // Each case pairs a layer with the call that opens something on it, so the same
        // open-and-close check runs once for each kind of layer.
        var cases = new[]
        {
            new { layer = "panelLayer", open = (System.Action)(() => gdk_game_manager.showPanel(PanelID.SETTING)) },
            new { layer = "alertLayer", open = (System.Action)(() => gdk_game_manager.showAlert("Prefabs/Alerts/CloseADAlert", go => { })) },
            new { layer = "settingLayer", open = (System.Action)(() => gdk_game_manager.showSetting(SettingID.SETTING)) },
        };
        foreach (var c in cases)
        {
            GameObject layer = LayerNode(c.layer);
            // The mask starts hidden while the layer is empty.
            Assert.False(MaskOf(layer).activeSelf);

            c.open();
            // One Step is needed before looking, so the opened prefab is in the tree.
            Engine.Step();
            GameObject item = ItemOn(layer);
            Assert.NotNull(item);
            Assert.True(MaskOf(layer).activeSelf);

            // The close button's path is built from the item's run-time name, since the clone's
            // name is only known once it has been created.
            Engine.Tap("Canvas/layer/" + c.layer + "/" + item.name + "/closeBtn");
            Engine.Step();
            // This uses == instead of Assert.Null because a destroyed Unity object compares equal
            // to null while the C# reference is still set.
            Assert.True(item == null);
            // The mask is hidden again once the layer has no item left.
            Assert.False(MaskOf(layer).activeSelf);
        }
    }

    [Fact]
    public void ToastShowsItsTextAndGoesAfterItsTime()
    {
        BootStart();
        gdk_game_manager.message("level un locked!");
        Engine.Step();
        Assert.Contains("level un locked!", Engine.Screen());

        // At 0.5 s the toast is still well inside its display time.
        Engine.Wait(0.5f);
        Assert.Contains("level un locked!", Engine.Screen());

        // Shown for 1 s, then a 0.5 s fade before it is removed.
        Engine.Wait(1.5f);
        // At 2 s in total, both the display time and the fade have passed.
        Assert.DoesNotContain("level un locked!", Engine.Screen());
        // The item is removed from messageLayer, not only its text hidden.
        Assert.Null(ItemOn(LayerNode("messageLayer")));
    }

    [Fact]
    public void CoinWrittenInOneRunIsReadBackInTheNext()
    {
        string prefs = NewPrefs();
        Engine.Boot(SceneID.START);
        // A new prefs file starts at 0 coins.
        Assert.Equal(0, GameData.coin);
        GameManager.addCoin(120);
        // A negative amount subtracts, so 120 - 20 leaves 100.
        GameManager.addCoin(-20);

        // Booting again on the same file reads back the 100 that was written.
        Engine.PrefsPath = prefs;
        Engine.Boot(SceneID.START);
        Assert.Equal(100, GameData.coin);

        // A fresh file gives 0 again, which shows the 100 came from the file and not from memory
        // left over from the earlier boot.
        NewPrefs();
        Engine.Boot(SceneID.START);
        Assert.Equal(0, GameData.coin);
    }

    [Fact]
    public void TimerFiresOnceAfterItsSecondsAndNotWhenCleared()
    {
        BootStart();
        int fired = 0;
        gdk_runTime.setTimeOut(() => fired++, 1f);
        // At 0.9 s the timer has not fired, at 1.1 s it has fired once, and at 3.1 s it is still
        // once, so it does not repeat.
        Engine.Wait(0.9f);
        Assert.Equal(0, fired);
        Engine.Wait(0.2f);
        Assert.Equal(1, fired);
        Engine.Wait(2f);
        Assert.Equal(1, fired);

        int cleared = 0;
        // setTimeOut returns the handle that clear takes.
        var ie = gdk_runTime.setTimeOut(() => cleared++, 1f);
        Engine.Wait(0.5f);
        // The timer is cleared halfway through its 1 s.
        gdk_runTime.clear(ie);
        Engine.Wait(2f);
        Assert.Equal(0, cleared);
    }

    [Fact]
    public void TimerWithAnOwnerDoesNotFireOnceTheOwnerIsDestroyed()
    {
        BootStart();
        int fired = 0;
        GameObject owner = new GameObject("owner");
        // The third argument ties the timer to owner, and owner is destroyed before the timer is
        // due.
        gdk_runTime.setTimeOut(() => fired++, 1f, owner);
        Object.Destroy(owner);
        Engine.Wait(2f);
        Assert.Equal(0, fired);
    }

    [Fact]
    public void EventBusCallsTheListenersOfThatEventUntilRemoved()
    {
        BootStart();
        int got = 0;
        global::Callback<int> onCoin = v => got = v;
        // This event is sent before any listener exists; the test only needs that not to throw.
        gdk_game_manager.DispachEvent(EventID.UPDATA_COIN, 5);
        gdk_game_manager.AddEventListener(EventID.UPDATA_COIN, onCoin);
        // With fresh prefs the coin total starts at 0, so the listener receives 7 whether the
        // event carries the amount added or the new total.
        GameManager.addCoin(7);
        Assert.Equal(7, got);
        // Removal is by the same delegate instance, which is why onCoin is held in a variable.
        gdk_game_manager.RemoveEventListener(EventID.UPDATA_COIN, onCoin);
        GameManager.addCoin(1);
        Assert.Equal(7, got);
    }

    [Fact]
    public void ModuleManagerKeepsOneInstancePerModuleType()
    {
        // No boot is needed here. The page set on the first instance is read back through a later
        // call, which shows the same object is returned.
        var a = GDK.ModuleManger.Module<ShopPanelModule>();
        a.SetPage(1);
        Assert.Same(a, GDK.ModuleManger.Module<ShopPanelModule>());
        Assert.Equal(1, GDK.ModuleManger.Module<ShopPanelModule>().GetPage());
    }
}
