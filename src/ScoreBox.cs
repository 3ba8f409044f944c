/*
 * Keeps the run's score, stars and progress bar. Each GAME_SCORE_ADD adds a growing combo value
 * that resets to 10 at every shot start. Each change recomputes the stars through EnemyBoxModule,
 * updates the three star objects and the bar, and stores the count in ScoreBoxModule for
 * analytics. GAME_PLAY_START zeroes the score.
 */
using UnityEngine;
using Assets.Scripts.GDK;
using static GDK;
using UnityEngine.UI;
public class ScoreBox : gdk_base_UI
{
    public Text text;
    public Scrollbar sbar;
    /// <summary>
    /// Overwritten in showBar with the threshold of the next star.
    /// </summary>
    public int maxScore = 1000;
    public int curScores;
    public GameObject[] stars;
    /// <summary>
    /// Points for the next hit. Hits within one shot score 10, 20, 30 and so on, so three hits add
    /// 60.
    /// </summary>
    public int curLeiJia = 10;

    /// <summary>
    /// Last star count shown. The starup sound plays only when it rises. Game start resets it
    /// indirectly by recomputing stars for a score of 0.
    /// </summary>
    int curStarLevel;

    public override void OnLoad()
    {
        gdk_game_manager.AddEventListener<int>(EventID.GAME_PLAY_START, OnGameStart);
        gdk_game_manager.AddEventListener(EventID.GAME_SHOOP_START, OnShotStart);
        gdk_game_manager.AddEventListener(EventID.GAME_SCORE_ADD, OnScoreAdd);
    }
    public override void UnLoad()
    {
        gdk_game_manager.RemoveEventListener<int>(EventID.GAME_PLAY_START, OnGameStart);
        gdk_game_manager.RemoveEventListener(EventID.GAME_SHOOP_START, OnShotStart);
        gdk_game_manager.RemoveEventListener(EventID.GAME_SCORE_ADD, OnScoreAdd);
    }
    public override void OnStart()
    {
        hideStars();
        showScore();
    }

    void OnShotStart()
    {
        curLeiJia = 10;
    }

    void OnGameStart(int level)
    {
        curScores = 0;
        showScore();
        showStar();
    }

    void OnScoreAdd()
    {
        curScores += curLeiJia;
        curLeiJia += 10;
        showScore();
        showStar();
    }

    void showScore()
    {
        text.text = curScores.ToString();
    }

    void hideStars()
    {
        // Assumes stars has at least three entries.
        stars[0].SetActive(false);
        stars[1].SetActive(false);
        stars[2].SetActive(false);
    }

    void showStar()
    {
        hideStars();
        int star = getStar(curScores);
        if (star > curStarLevel)
        {
            gdk_game_manager.PlaySound(AudioID.starup);
        }
        curStarLevel = star;
        // Only 1 to 3 light stars. Any other count leaves all three hidden.
        switch (star)
        {
            case 3:
                {
                    stars[0].SetActive(true);
                    stars[1].SetActive(true);
                    stars[2].SetActive(true);
                    break;
                }
            case 2:
                {
                    stars[0].SetActive(true);
                    stars[1].SetActive(true);
                    break;
                }
            case 1:
                {
                    stars[0].SetActive(true);
                    break;
                }
        }
        showBar(curScores, star);
        ModuleManger.Module<ScoreBoxModule>().setStarLevel(curStarLevel);
    }

    int getStar(int score)
    {
        return ModuleManger.Module<EnemyBoxModule>().getStar(score);
    }

    /// <summary>
    /// The bar is split into segments: 0 to 0.23 toward the first star, 0.23 to 0.85 toward the
    /// second, and 0.85 to 1 toward the third. For thresholds 100, 300 and 600, a score of 200 (one
    /// star) gives progress 0.5 and a size of 0.62*0.5+0.23 = 0.54.
    /// </summary>
    void showBar(int score, int star)
    {
        if (star == 0)
        {
            maxScore = ModuleManger.Module<EnemyBoxModule>().getStarLevel(1);
            // With no first-star threshold the division is skipped and the first segment shows
            // full.
            if (maxScore == 0)
            {
                sbar.size = 0.23f;
                return;
            }
            float progress = score * 1f / maxScore;
            sbar.size = progress * 0.23f;
            return;
        }
        if (star == 1)
        {
            maxScore = ModuleManger.Module<EnemyBoxModule>().getStarLevel(2);
            int minScore = ModuleManger.Module<EnemyBoxModule>().getStarLevel(1);
            float progress = (score - minScore) * 1f / (maxScore - minScore);
            sbar.size = 0.62f * progress + 0.23f;
            return;
        }
        if (star == 2)
        {
            maxScore = ModuleManger.Module<EnemyBoxModule>().getStarLevel(3);
            int minScore = ModuleManger.Module<EnemyBoxModule>().getStarLevel(2);
            float progress = (score - minScore) * 1f / (maxScore - minScore);
            sbar.size = progress * 0.15f + 0.85f;
            return;
        }
        // Three stars or more, or any count not handled above, fills the bar.
        sbar.size = 1;
    }
}
