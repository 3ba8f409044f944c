// The level maker scene (issue 8), run as the host runs it: started in LevelMake.
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelMakeTests
{
    /// <summary>
    /// The text is set directly on the InputField found at that path.
    /// </summary>
    static void Type(string path, string text) { Engine.Find(path).GetComponent<InputField>().text = text; }

    // Cell (column c, row r) sits at screen 360 + 64 (c - 6), 1376 - 64 (r - 1): see LevelMake.view.
    static void Paint(float x, float y)
    {
        // The press on the "level" node and the release at the same point each get their own Step,
        // so they are handled in separate frames.
        Engine.Press("level", x, y); Engine.Step();
        Engine.Release(x, y); Engine.Step();
    }

    [Fact]
    public void PaintingTwoCellsAndSavingWritesThemWithTheStars()
    {
        Engine.Boot("LevelMake");
        Engine.Step();
        Engine.Tap("startBtn");                 // empty level box: a blank grid
        // The number is entered before brick_3 is chosen, so the painted cell takes num 7.
        Type("curChoose/intputField", "7");
        Engine.Tap("brick_3");
        // The grid has 11 columns, so ID = 11(r - 1) + c: column 6 in row 3 gives 22 + 6 = 28, and
        // x 424 gives column 7 in the same row, so ID 29.
        Paint(360, 1248);                       // cell 28 (column 6, row 3)
        // The number is cleared before the second cell, which is why that cell is saved with num
        // 0.
        Type("curChoose/intputField", "");
        // openBtn switches the next cell to closed, so cell 29 is saved with bOpen false.
        Engine.Tap("openBtn");                  // closed
        Engine.Tap("tool_2");
        Paint(424, 1248);                       // cell 29
        Type("intputFieldLevel", "9001");
        Type("intputFieldStar1", "10");
        Type("intputFieldStar2", "20");
        Type("intputFieldStar3", "30");

        // The output file name is built from the level number typed into intputFieldLevel.
        string path = Path.Combine(Application.streamingAssetsPath, "out/Level_9001_cfg.json");
        try
        {
            // The file is read right after the tap, so saving has to finish within the tap.
            Engine.Tap("saveBtn");
            var saved = JsonUtility.FromJson<LevelData>(File.ReadAllText(path));
            Assert.Equal("9001", saved.Level);
            Assert.Equal(new[] { 10, 20, 30 }, saved.Star);
            Assert.Equal(2, saved.Stage.Count);
            var a = saved.Stage[0]; var b = saved.Stage[1];
            Assert.Equal((28, 1, 3, 7, true), (a.ID, a.type, a.typeID, a.num, a.bOpen));
            Assert.Equal((29, 2, 2, 0, false), (b.ID, b.type, b.typeID, b.num, b.bOpen));
        }
        finally
        {
            // The output file is deleted even when an assertion fails.
            File.Delete(path);
        }
    }

    [Fact]
    public void LoadingALevelFillsTheGridFromItsFile()
    {
        Engine.Boot("LevelMake");
        Engine.Step();
        Type("intputFieldLevelIn", "3");
        Engine.Tap("startBtn");

        var file = JsonUtility.FromJson<LevelData>(File.ReadAllText(
            Path.Combine(Application.streamingAssetsPath, "Level/Level_3_cfg.json")));
        // items holds all 11 * 24 = 264 cells, indexed by ID - 1.
        var cells = Engine.Find("maker").GetComponent<LevelMake>().items;
        Assert.Equal(11 * 24, cells.Length);
        foreach (var d in file.Stage)
        {
            var c = cells[d.ID - 1];
            Assert.Equal((d.ID, d.type, d.typeID, d.num, d.bOpen), (c.ID, c.type, c.typeID, c.num, c.defaultOpen));
        }
        // Only the cells listed in the file are filled; every other cell keeps type 0.
        Assert.Equal(file.Stage.Count, System.Array.FindAll(cells, c => c.type != 0).Length);
        Assert.Equal(file.Star[2].ToString(), Engine.Find("intputFieldStar3").GetComponent<InputField>().text);
        Assert.False(cells[182 - 1].defaultOpen);

        // Reloading into the same cells: an empty level box clears them all, open; level 3 closes 182 again.
        Type("intputFieldLevelIn", "");
        Engine.Tap("startBtn");
        // An empty level box resets every cell to type 0 and open.
        Assert.True(System.Array.TrueForAll(cells, c => c.type == 0 && c.defaultOpen));
        Type("intputFieldLevelIn", "3");
        Engine.Tap("startBtn");
        Assert.False(cells[182 - 1].defaultOpen);
    }
}
