using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.GDK;
using static GDK;

/// <summary>
/// 球盒: the balls of the level. It places them at the muzzle when a level starts, launches them
/// one after another along the fired direction, counts those sent out, adds balls, recalls them and
/// shows the ball count at the muzzle. The balls are children of MuzzuleBox, so their local position
/// is the muzzle position that MuzzuleBox and LineManager read.
/// </summary>
public class BallBoxModule : gdk_base_Imodule
{
    public static string BALL_PATH = "Prefabs/Ball/ball";

    List<BallMove> balls = new List<BallMove>();
    Transform ballParent;
    Text ballNumText;

    int sendOut;
    bool isBallBack;
    int ballBackSpeed = 1200;
    int shootSpeed = 1200;
    float shootSpace = 0.08f;
    int testType;

    public BallBoxModule()
    {
        gdk_game_manager.AddEventListener<Vector2>(EventID.GAME_BALL_FORCE, OnBallForce);
        gdk_game_manager.AddEventListener<int>(EventID.GAME_ADD_BALL, OnAddBall);
        gdk_game_manager.AddEventListener<int>(EventID.GAME_LIT_ADD_BALL, OnAddBall);
        gdk_game_manager.AddEventListener(EventID.GAME_ALLBALL_BACK, OnAllBallBack);
        gdk_game_manager.AddEventListener<List<int>>(EventID.GAME_BALL_NUM_CHANGE, OnBallNumChange);
        gdk_game_manager.AddEventListener<Vector2>(EventID.GAME_BALL_POS_CHANGE, OnBallPosChange);
    }

    /// <summary>
    /// 开局: clears the last balls and puts GetAllBallNums() new ones at the launcher's centre.
    /// </summary>
    public void OnPlayStart()
    {
        foreach (BallMove b in balls)
        {
            if (b != null)
            {
                b.CancelShoot();
                Object.Destroy(b.gameObject);
            }
        }
        balls.Clear();
        sendOut = 0;
        isBallBack = false;
        Time.timeScale = 1;

        ballParent = Object.FindObjectOfType<MuzzuleBox>().transform;
        ballNumText = ballParent.Find("ballNumText").GetComponent<Text>();
        Vector2 wordPos = Object.FindObjectOfType<BallFindWay>().transform.position;

        BallFindWayModule way = ModuleManger.Module<BallFindWayModule>();
        way.SetShoot(false);
        way.SetWordShootPos(wordPos);
        AddBalls(way.GetAllBallNums(), wordPos);
        way.SetShootPos(balls[0].transform.localPosition);
        OnBallPosChange(wordPos);
        showNum(balls.Count);
    }

    void AddBalls(int num, Vector2 wordPos)
    {
        for (int i = 0; i < num; i++)
        {
            GameObject go = gdk_game_manager.loadPrefab(BALL_PATH);
            go.name = "ball_" + (balls.Count + 1);
            go.transform.SetParent(ballParent);
            go.transform.localScale = Vector3.one;
            go.transform.position = wordPos;
            BallMove ball = go.GetComponent<BallMove>();
            ball.state = BallState.SLEEP;
            balls.Add(ball);
        }
    }

    /// <summary>
    /// 发射: every ball at the muzzle leaves along the fired direction, shootSpace seconds apart.
    /// </summary>
    void OnBallForce(Vector2 dis)
    {
        sendOut = 0;
        isBallBack = true;
        Vector2 velocity = dis.normalized * shootSpeed;
        for (int i = 0; i < balls.Count; i++)
        {
            balls[i].Shoot(velocity, i * shootSpace);
        }
    }

    /// <summary>
    /// Called by a ball as it leaves the muzzle.
    /// </summary>
    public void OnSendOut()
    {
        sendOut++;
        var nums = new List<int>();
        nums.Add(2);
        nums.Add(balls.Count - sendOut);
        gdk_game_manager.DispachEvent(EventID.GAME_BALL_NUM_CHANGE, nums);
    }

    /// <summary>
    /// 加球 (the tool adds 10, a +1 item adds 1): the new balls wait at the muzzle.
    /// </summary>
    void OnAddBall(int num)
    {
        AddBalls(num, ModuleManger.Module<BallFindWayModule>().GetWordShootPos());
        if (!isBallBack)
        {
            showNum(balls.Count);
        }
    }

    /// <summary>
    /// 召回: balls still waiting stay at the muzzle; balls in flight fall back to the launcher.
    /// </summary>
    void OnAllBallBack()
    {
        if (!isBallBack)
        {
            return;
        }
        foreach (BallMove b in balls)
        {
            b.CancelShoot();
            b.Recall(ballBackSpeed);
        }
    }

    /// <summary>
    /// [2, left to launch] while firing, [3, returned] while coming back: shows the balls at the
    /// muzzle.
    /// </summary>
    void OnBallNumChange(List<int> nums)
    {
        if (nums[0] == 3)
        {
            showNum(nums[1] + balls.Count - sendOut);
        }
        else
        {
            showNum(nums[1]);
        }
    }

    /// <summary>
    /// The new muzzle: the count moves there, and balls resting at the muzzle join it.
    /// </summary>
    void OnBallPosChange(Vector2 pos)
    {
        foreach (BallMove b in balls)
        {
            if (b.state == BallState.SLEEP)
            {
                b.transform.position = pos;
            }
        }
        ballNumText.transform.position = pos + new Vector2(0, 40);
    }

    void showNum(int num)
    {
        ballNumText.text = "x" + num;
    }

    public int GetSendOut()
    {
        return sendOut;
    }

    public void SetBallBack(bool bBack)
    {
        isBallBack = bBack;
    }

    public int getBallBackSpeed()
    {
        return ballBackSpeed;
    }

    public int getTestType()
    {
        return testType;
    }

    public void AddTestType()
    {
        testType++;
    }
}
