using System.Collections.Generic;
using Assets.Scripts.GDK;

/// <summary>
/// 选关模块: each level's best stars, kept in GameData.levelNote as a JSON list of LevelNoteModel.
/// </summary>
public class LevelSceneModule : gdk_base_Imodule
{
    List<LevelNoteModel> getNotes()
    {
        if (GameData.levelNote == string.Empty)
        {
            return new List<LevelNoteModel>();
        }
        return SimpleJson.SimpleJson.DeserializeObject<List<LevelNoteModel>>(GameData.levelNote);
    }

    public int GetLevelStars(int index)
    {
        foreach (LevelNoteModel note in getNotes())
        {
            if (note.index == index)
            {
                return note.stars;
            }
        }
        return 0;
    }

    /// <summary>
    /// Keeps the stars of that level (GamePassPanel calls it only with a better count).
    /// </summary>
    public void OnLevelStar(int index, int stars)
    {
        List<LevelNoteModel> notes = getNotes();
        LevelNoteModel note = notes.Find(n => n.index == index);
        if (note == null)
        {
            note = new LevelNoteModel();
            note.index = index;
            notes.Add(note);
        }
        note.stars = stars;
        GameData.levelNote = SimpleJson.SimpleJson.SerializeObject(notes);
    }

    /// <summary>
    /// 彩虹关: a level with colour bricks (type 3).
    /// </summary>
    public bool isColorLevel(int index)
    {
        LevelData data = gdk_game_manager.loadJsonS<LevelData>("Level/Level_" + index + "_cfg.json");
        if (data == null)
        {
            return false;
        }
        return data.Stage.Exists(item => item.type == 3);
    }
}
