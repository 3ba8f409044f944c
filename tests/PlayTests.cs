// Playing a level (issue 5): start from the lobby, fire, contacts break blocks, balls come back and
// the rows move down; win (GamePass, stars, next level), lose (revive or give up); then the rules
// behind it: the tool stock and the best stars kept.
using System;
using Assets.Scripts.GDK;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayTests
{
    // Fresh progress, then the lobby; optionally with progress at that level.
    static void BootToLobby(int index = 1)
    {
        Game.Lobby();
        GameData.index = index;
    }

    // The lobby's Play button: GameScene with the level of GameData.index.
    static void Play()
    {
        Engine.Tap("StartBtn");
        Engine.Wait(1);
        Assert.NotNull(Engine.Find("EnemyBox"));
    }

    static int Balls()
    {
        return GDK.ModuleManger.Module<BallFindWayModule>().GetAllBallNums();
    }

    // Aim by pressing on the play field, dragging upwards and releasing; then all balls have left.
    static void Fire()
    {
        Engine.Press("SelectPoint", 360, 700);
        Engine.Step();
        Engine.Move(400, 1000);
        Engine.Step();
        Engine.Release(400, 1000);
        Engine.Step();
        Engine.Wait(5);
    }

    // Every ball bounces off the top wall and lands on the launcher; then the turn ends.
    static void LandAll(int count)
    {
        for (int i = 1; i <= count; i++)
        {
            Engine.Contact("ball_" + i, "TopWall");
            Engine.Contact("ball_" + i, "BallFindWay");
        }
        Engine.Wait(12);
    }

    static string Num(GameObject block)
    {
        return block.GetComponent<itemMake>().text.text;
    }

    [Fact]
    public void PlayAndPassLevelOne()
    {
        BootToLobby();
        Play();
        Assert.Contains("LV1", Engine.Screen());
        GameObject[] blocks = Array.ConvertAll(Engine.Find("EnemyBox").GetComponentsInChildren<itemMake>(), m => m.gameObject);
        Assert.Equal(3, blocks.Length);
        Assert.Equal(new[] { "1", "1", "2" }, Array.ConvertAll(blocks, Num));

        Fire();
        Assert.True(Engine.Find("ball_1").GetComponent<Rigidbody2D>().velocity.y > 0);
        string block = "EnemyBox/" + blocks[0].name;
        Engine.Contact("ball_1", block);
        Engine.Step();
        Assert.True(blocks[0] == null);
        Assert.Equal(10, Engine.Find("ScoreBox").GetComponent<ScoreBox>().curScores);
        Engine.Contact("ball_2", block);
        Engine.Contact("ball_3", block);
        Assert.Equal("1", Num(blocks[2]));
        Engine.Contact("ball_3", block);
        Engine.Step();
        Assert.Equal(60, Engine.Find("ScoreBox").GetComponent<ScoreBox>().curScores);

        LandAll(Balls());
        Engine.Wait(1);
        Assert.NotNull(Engine.Find("GamePass(Clone)"));
        Assert.Contains("Level:1", Engine.Screen());
        Assert.Equal(2, GameData.index);
        Assert.Equal(3, GDK.ModuleManger.Module<LevelSceneModule>().GetLevelStars(1));
        Assert.Equal(3, GameData.stars);
    }

    [Fact]
    public void EveryLevelShipsAndLevelFiveIsPlayedToThePass()
    {
        BootToLobby(5);
        var module = GDK.ModuleManger.Module<EnemyBoxModule>();
        for (int n = 1; n <= GameManager.getMaxLevelNum(); n++)
        {
            LevelData data = module.loadGameConfigJson(n);
            Assert.Equal(n.ToString(), data.Level);
            Assert.True(data.Star[0] < data.Star[1] && data.Star[1] < data.Star[2], "level " + n);
            Assert.True(data.Stage.TrueForAll(d => d.ID >= 34 && d.ID <= 264), "level " + n);
        }

        Play();
        Assert.Contains("LV5", Engine.Screen());
        itemMake[] blocks = Engine.Find("EnemyBox").GetComponentsInChildren<itemMake>();
        int hits = 0;
        foreach (itemMake block in blocks) hits += block.num;
        Fire();
        for (int i = 0; i < hits; i++) Engine.Contact("ball_1", "EnemyBox/" + blocks[0].name);
        Engine.Step();
        Assert.Empty(Engine.Find("EnemyBox").GetComponentsInChildren<itemMake>());

        LandAll(Balls());
        Engine.Wait(1);
        Assert.Contains("Level:5", Engine.Screen());
        Assert.Equal(3, GDK.ModuleManger.Module<LevelSceneModule>().GetLevelStars(5));
    }

    [Fact]
    public void TurnsMoveRowsDownAndTheBottomOpensRevive()
    {
        BootToLobby(4);
        Play();
        Transform low = Engine.Find("EnemyBox").GetComponentsInChildren<itemMake>()[0].transform;
        Assert.Equal(-320f, low.localPosition.y);

        // A ball resting at the muzzle that touches the launcher again is not counted twice: the
        // turn ends with the last ball, not before it.
        Fire();
        LandAll(Balls() - 1);
        Engine.Contact("ball_1", "BallFindWay");
        Engine.Wait(1);
        Assert.Equal(-320f, low.localPosition.y);
        Engine.Contact("ball_" + Balls(), "TopWall");
        Engine.Contact("ball_" + Balls(), "BallFindWay");
        Engine.Wait(12);
        Assert.Equal(-384f, low.localPosition.y);
        Assert.NotNull(Engine.Find("DangerBox"));

        Fire();
        LandAll(Balls());
        Assert.NotNull(Engine.Find("UserDaojuLayer(Clone)"));

        // The revive bombs the bottom three rows: the blocks at the bottom (row 0) go, those three
        // rows up (row 3) and above stay.
        Engine.Tap("fuhuoBtn");
        Engine.Wait(2);
        Assert.Null(Engine.Find("UserDaojuLayer(Clone)"));
        Assert.Null(Engine.Find("DangerBox"));
        Assert.Equal(6, Engine.Find("EnemyBox").GetComponentsInChildren<itemMake>().Length);
        Assert.Null(Engine.Find("GamePass(Clone)"));
    }

    [Fact]
    public void GivingUpOpensGameEnd()
    {
        BootToLobby(4);
        Play();
        Fire();
        LandAll(Balls());
        Fire();
        LandAll(Balls());
        Engine.Tap("giveUpBtn");
        Engine.Step();
        Assert.NotNull(Engine.Find("GameEndLayer(Clone)"));
    }

    [Fact]
    public void ToolsComeFromTheStockFirstThenCostCoins()
    {
        BootToLobby();
        GDK.ModuleManger.Module<GameSceneModule>().OnGainTools(3, 1);
        GDK.ModuleManger.Module<GameSceneModule>().OnGainTools(2, 150);
        Play();
        Assert.Contains("x1", Engine.Screen());

        Engine.Tap("addBallBtn");
        Assert.Equal(0, GDK.ModuleManger.Module<GameSceneModule>().getToolsNum(3).num);
        Assert.Equal(150, GameData.coin);
        Assert.NotNull(Engine.Find("ball_60"));

        Engine.Tap("addBallBtn");
        Assert.Equal(50, GameData.coin);
        Assert.NotNull(Engine.Find("ball_70"));

        Engine.Tap("addBallBtn");
        Assert.Equal(50, GameData.coin);
        Assert.Null(Engine.Find("ball_71"));
    }

    [Fact]
    public void AWorsePassKeepsTheBestStars()
    {
        BootToLobby();
        Play();
        GDK.ModuleManger.Module<LevelSceneModule>().OnLevelStar(1, 3);
        GDK.ModuleManger.Module<ScoreBoxModule>().setStarLevel(1);
        gdk_game_manager.showPanel(PanelID.GAMEPASS);
        Engine.Step();
        Assert.Equal(3, GDK.ModuleManger.Module<LevelSceneModule>().GetLevelStars(1));
        Assert.Equal(0, GameData.stars);
    }

    [Fact]
    public void ARecycledAndDestroyedObjectIsNotHandedOutAgain()
    {
        BootToLobby();
        Play();
        GameObject go = EnemyPool.GetInstance().GetObj("Prefabs/effect/fangkuai", "Prefabs/effect/fangkuai");
        EnemyPool.GetInstance().RecycleObj(go);
        UnityEngine.Object.Destroy(go);
        Assert.NotSame(go, EnemyPool.GetInstance().GetObj("Prefabs/effect/fangkuai", "Prefabs/effect/fangkuai"));
        Engine.Step();
        Engine.Step();
        Assert.NotSame(go, EnemyPool.GetInstance().GetObj("Prefabs/effect/fangkuai", "Prefabs/effect/fangkuai"));
    }

    // Level 3: a block (ID 175, 2) broken and then hit by the cross beam in its row in the same
    // frame scores once; the door block (ID 182), shut at the start, shows only its open door after
    // the turn.
    [Fact]
    public void ABrokenBlockScoresOnceAndTheDoorShowsOneState()
    {
        BootToLobby(3);
        Play();
        Transform door = Engine.Find("EnemyBox/Prefabs/Type1/type_1_10").transform;
        Fire();
        Engine.Contact("ball_1", "EnemyBox/Prefabs/Type1/type_1_0");
        Engine.Contact("ball_1", "EnemyBox/Prefabs/Type1/type_1_0");
        Engine.Contact("ball_2", "EnemyBox/Prefabs/Type2/type_2_5");
        Engine.Step();
        Assert.Equal(10, Engine.Find("ScoreBox").GetComponent<ScoreBox>().curScores);

        LandAll(Balls());
        Assert.True(door.Find("tanqiu_men02_zhang(Clone)").gameObject.activeSelf);
        Assert.False(door.Find("tanqiu_men02_he(Clone)").gameObject.activeSelf);
    }

    // A level from the level maker with a block in its top row (ID 1, above the view) and two bombs
    // side by side in view: breaking one breaks both, each scored once (10 + 20); the top block
    // moves down each turn, and the level is not won while it waits above the view.
    [Fact]
    public void BombsScoreOnceAndBlocksAboveTheViewMoveDownAndKeepTheLevelOpen()
    {
        string path = System.IO.Path.Combine(Application.streamingAssetsPath, "Level/Level_9101_cfg.json");
        System.IO.File.WriteAllText(path, "{\"Level\":\"9101\",\"Star\":[10,20,30],\"Stage\":["
            + "{\"ID\":1,\"type\":1,\"typeID\":0,\"num\":1,\"bOpen\":true},{\"ID\":181,\"type\":1,\"typeID\":9,\"num\":1,\"bOpen\":true},"
            + "{\"ID\":182,\"type\":1,\"typeID\":9,\"num\":1,\"bOpen\":true}]}");
        try
        {
            BootToLobby(9101);
            Play();
            Transform top = Engine.Find("EnemyBox").GetComponentsInChildren<itemMake>(true)[0].transform;
            Assert.Equal(1152f, top.localPosition.y);
            Fire();
            Engine.Contact("ball_1", "EnemyBox/Prefabs/Type1/type_1_9");
            Engine.Step();
            Assert.Equal(30, Engine.Find("ScoreBox").GetComponent<ScoreBox>().curScores);
            LandAll(Balls());
            Assert.Equal(1088f, top.localPosition.y);
            Assert.Null(Engine.Find("GamePass(Clone)"));
        }
        finally
        {
            System.IO.File.Delete(path);
        }
    }

    // Aiming from the muzzle (y -420) at either side wall: the guide bounces as the aim's x-mirror.
    [Fact]
    public void TheGuideBouncesOffEachWallAsTheMirrorOfTheAim()
    {
        BootToLobby();
        Play();
        LineManager guide = Engine.Find("LineManager").GetComponent<LineManager>();
        Engine.Press("SelectPoint", 360, 700);
        foreach (float x in new[] { 60f, 660f })
        {
            Engine.Move(x, 500);
            Engine.Step();
            Vector2 aim = ((Vector2)(guide.balls[1].localPosition - guide.balls[0].localPosition)).normalized;
            Vector2 bounce = ((Vector2)(guide.balls[59].localPosition - Engine.Find("bigBall(Clone)").transform.localPosition)).normalized;
            Assert.True(Vector2.Distance(new Vector2(-aim.x, aim.y), bounce) < 0.05f, aim + " " + bounce);
        }
    }

    // Beam items hit by two balls at once, three times: each direction loads two beams, no more, and
    // its idle list holds each once. A vertical item recycled, then handed out on a restart, is
    // recycled again after its next hit.
    [Fact]
    public void BeamItemsReuseTheirBeamsAndComeBackToThePool()
    {
        foreach (var (level, names) in new[] { (3, new[] { "type_2_5" }), (2, new[] { "type_2_3", "type_2_2" }) })
        {
            BootToLobby(level);
            Play();
            Fire();
            for (int round = 0; round < 3; round++)
            {
                foreach (string n in names)
                {
                    Engine.Contact("ball_1", "EnemyBox/Prefabs/Type2/" + n);
                    Engine.Contact("ball_2", "EnemyBox/Prefabs/Type2/" + n);
                }
                Engine.Wait(2);
            }
            foreach (string n in names)
            {
                GameObject item = Engine.Find("EnemyBox/Prefabs/Type2/" + n);
                var idle = new System.Collections.Generic.List<Animator>();
                int lists = 0;
                foreach (MonoBehaviour c in item.GetComponentsInChildren<MonoBehaviour>(true))
                    foreach (var f in c.GetType().GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance))
                        if (f.GetValue(c) is System.Collections.Generic.List<Animator> l) { idle.AddRange(l); lists++; }
                Assert.Equal(2 * lists, item.GetComponentsInChildren<Animator>(true).Length);
                Assert.Equal(2 * lists, idle.Count);
                Assert.Equal(2 * lists, new System.Collections.Generic.HashSet<Animator>(idle).Count);
            }
        }

        GameObject v = Engine.Find("EnemyBox/Prefabs/Type2/type_2_2");
        LandAll(Balls());
        Engine.Tap("stopBtn");
        Engine.Wait(1);
        Engine.Tap("StopLayer(Clone)/restartBtn");
        Engine.Wait(2);
        Engine.Tap("YuLan(Clone)/startBtn");
        Engine.Wait(2);
        Assert.Same(v, Engine.Find("EnemyBox/Prefabs/Type2/type_2_2"));
        Fire();
        Engine.Contact("ball_1", "EnemyBox/Prefabs/Type2/type_2_2");
        LandAll(Balls());
        Assert.Same(PoolPlayer.Instance.transform, v.transform.parent);
    }
}
