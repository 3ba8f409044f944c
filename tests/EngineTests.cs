// The engine stand-in's own rules that the game rests on: Unity's message order with Destroy at the
// end of the frame, and a plain view whose fields are bound by name and whose button calls its script.
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Recorder logs each message it receives, so one frame's order and the deferred Destroy can be
/// compared as a single list. ViewPanel is the script of a view file that the test writes to a
/// temporary Resources folder, loads as a prefab and instantiates twice.
/// </summary>
public class EngineTests
{
    public class Recorder : MonoBehaviour
    {
        public List<string> calls = new List<string>();
        void Awake() { calls.Add("Awake"); }
        void OnEnable() { calls.Add("OnEnable"); }
        void Start() { calls.Add("Start"); }
        /// <summary>
        /// Update and LateUpdate are logged once each, so the expected list holds however many
        /// frames run.
        /// </summary>
        void Update() { if (!calls.Contains("Update")) calls.Add("Update"); }
        void LateUpdate() { if (!calls.Contains("LateUpdate")) calls.Add("LateUpdate"); }
        void OnDisable() { calls.Add("OnDisable"); }
        void OnDestroy() { calls.Add("OnDestroy"); }
    }

    public class ViewPanel : MonoBehaviour
    {
        public Text title;
        public GameObject[] row;
        public int clicks;
        void OnOk() { clicks++; title.text = "clicked " + clicks; }
    }

    [Fact]
    public void MessagesComeInUnityOrderAndDestroyWaitsForTheFrameEnd()
    {
        var go = new GameObject("recorder");
        var r = go.AddComponent<Recorder>();
        Assert.Equal(new[] { "Awake", "OnEnable" }, r.calls);
        Engine.Step();
        Object.Destroy(go);
        // Destroy waits for the frame's end, and until then the object still compares unequal to
        // null.
        Assert.True(go != null);
        Engine.Step();
        Assert.True(go == null);
        Assert.Equal(new[] { "Awake", "OnEnable", "Start", "Update", "LateUpdate", "OnDisable", "OnDestroy" }, r.calls);
    }

    [Fact]
    public void ViewBindsFieldsByNameAndWiresOnClickInEachCopy()
    {
        string saved = Engine.AssetsPath;
        string dir = Path.Combine(Path.GetTempPath(), "engine-tests-" + System.Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Path.Combine(dir, "Resources"));
        File.WriteAllText(Path.Combine(dir, "Resources", "TestPanel.view"),
            "TestPanel: ViewPanel\n  title: Text text=\"Hi\"\n  row:\n  row:\n  ok: Image Button onClick=ViewPanel.OnOk\n");
        try
        {
            Engine.AssetsPath = dir;
            var prefab = Resources.Load<GameObject>("TestPanel");
            var a = Object.Instantiate(prefab); a.name = "PanelA";
            var b = Object.Instantiate(prefab); b.name = "PanelB";
            Engine.Tap("PanelB/ok");
            var pb = b.GetComponent<ViewPanel>();
            Assert.Equal(2, pb.row.Length);
            Assert.Equal("clicked 1", pb.title.text);
            // Tapping PanelB leaves PanelA untouched, so each copy's button calls its own script.
            Assert.Equal(0, a.GetComponent<ViewPanel>().clicks);
            Assert.Equal("Hi", a.GetComponent<ViewPanel>().title.text);
        }
        finally
        {
            Engine.AssetsPath = saved;
            Directory.Delete(dir, true);
        }
    }
}
