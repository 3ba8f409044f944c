/*
 * Collects balls returning after a shot. The first ball back fixes the muzzle position for the
 * next shot, and each later ball is tweened to that spot. Every ball that comes to rest raises a
 * counter: at 80% of the balls sent out, game time runs at double speed, and once all are back,
 * time is reset and events start the next turn. Positions are shared through BallFindWayModule,
 * counts through BallBoxModule, and each ball's BallMove.state keeps a ball from being handled
 * twice.
 */
using UnityEngine;
using System.Collections;
using Assets.Scripts.GDK;
using static GDK;
using DG.Tweening;
using System.Collections.Generic;

public class BallFindWay : gdk_base_UI
{

    Vector2 curShootpos;

    public float boreSpeed = 0.2f;

    private int showIndex = 3;

    public int ballNum;
    /// <summary>
    /// Balls back at rest in the current round, compared against BallBoxModule.GetSendOut().
    /// </summary>
    public int addNum = 1;
    /// <summary>
    /// Set when the double-speed threshold is crossed, so timeScale and the GAME_QUICKBG 1 event
    /// change only once per round.
    /// </summary>
    bool bFast;


    /// <summary>
    /// Paired with UnLoad, which removes the same two listeners.
    /// </summary>
    public override void OnLoad()
    {
        gdk_game_manager.AddEventListener<int>(  EventID.GAME_QUICKBG ,OnQuick);
        gdk_game_manager.AddEventListener<Vector2>(EventID.GAME_BALL_FORCE, OnAddForce);
    }
    public override void UnLoad()
    {
        gdk_game_manager.RemoveEventListener<int>( EventID.GAME_QUICKBG, OnQuick);
        gdk_game_manager.RemoveEventListener<Vector2>(EventID.GAME_BALL_FORCE, OnAddForce);
    }

    /// <summary>
    /// Runs on each shot, so the round's count and speed-up flag start over.
    /// </summary>
    void OnAddForce(Vector2 pos) {
        addNum = 0;

        bFast = false;
    }

    void OnQuick(int index) {
        showIndex = index;
    }


    public override void OnStart()
    {
        // Until a ball returns, the muzzle world position is this object's own position.
        addNum = 0;

        ModuleManger.Module<BallFindWayModule>().SetWordShootPos(this.transform.position);
    }

    /// <summary>
    /// Called once for each ball that comes to rest, either from the first-ball path or when a
    /// tween finishes.
    /// </summary>
    void OnCount()
    {
        addNum += 1;
        var sendOut = ModuleManger.Module<BallBoxModule>().GetSendOut();
        // The 1.0f factor keeps the division in floating point. With 10 balls sent out, 8/10 = 0.8
        // switches to double speed on the eighth ball; integer division would give 0 until every
        // ball was back.
        if (!bFast && 1.0f * addNum / sendOut >= 0.8)
        {
            bFast = true;
            Time.timeScale = 2.0f;

            gdk_game_manager.DispachEvent(EventID.GAME_QUICKBG, 1);

        }

        // The event payload is a list whose first element is fixed at 3 and whose second is the
        // current count.
        var nums = new List<int>();
        nums.Add(3);
        nums.Add(addNum);

        gdk_game_manager.DispachEvent(EventID.GAME_BALL_NUM_CHANGE, nums);

        // Equality means this fires only when the count reaches exactly the number sent out; time
        // scale is restored before the next-turn events are sent.
        if (addNum == ModuleManger.Module<BallBoxModule>().GetSendOut())
        {
            Time.timeScale = 1;
            ModuleManger.Module<BallBoxModule>().SetBallBack(false);

            gdk_game_manager.DispachEvent(EventID.GAME_SHOOP_START);//游戏开始 

            gdk_game_manager.DispachEvent(EventID.SHOW_PLAY_MENU);

            gdk_game_manager.DispachEvent(EventID.GAME_QUICKBG, 2);
        }
    }

	/// <summary>
	/// Stay runs every physics step while a ball overlaps, so a ball that turns BACK while already
	/// inside the area is still picked up. The state checks stop it from being handled again.
	/// </summary>
	void OnTriggerStay2D(Collider2D ball)//碰撞进行
	{
        if (!ball.CompareTag("Ball"))
        {
            return;
        }
        // The ball's collider stops being a trigger as soon as it touches this object, whatever
        // its state.
        ball.GetComponent<CircleCollider2D>().isTrigger = false;
        var state = ball.GetComponent<BallMove>().state;

        if (state == BallState.SLEEP)
        {
            return;
        }

        if (state == BallState.Bore
            || state == BallState.Battle)
        {

            return;
        }

        if (state == BallState.BACK)
        {
            var rig = ball.GetComponent<Rigidbody2D>();
            rig.velocity = new Vector2(0, 0);
            // The first returning ball after a shot becomes the reference. It keeps its x and
            // takes this object's y, and both its world and local positions are stored before the
            // muzzle is marked as set.
            if (!ModuleManger.Module<BallFindWayModule>().IsShoot())
            {
                //第一个球是基准
                curShootpos = ball.GetComponent<Transform>().position;
                Vector2 wordPos = transform.position;
                curShootpos.y = wordPos.y;
                ball.GetComponent<Transform>().position = curShootpos;

                ModuleManger.Module<BallFindWayModule>().SetWordShootPos(curShootpos);

                Vector2 localShootPos = ball.GetComponent<Transform>().localPosition;
                // SetShootPos must come before SetShoot(true), because the module ignores new
                // local positions once the flag is set.
                ModuleManger.Module<BallFindWayModule>().SetShootPos(localShootPos);
                ModuleManger.Module<BallFindWayModule>().SetShoot(true);
                ball.GetComponent<BallMove>().state = BallState.SLEEP;

                OnCount();

                //设置第一个球的具体位置
                gdk_game_manager.DispachEvent<Vector2>(EventID.GAME_BALL_POS_CHANGE, curShootpos);


            }
            else
            {
                // StartCoroutine runs MoveToMuzzle up to its first yield at once, so the ball is
                // already Bore before the next trigger callback and is not tweened twice.
                StartCoroutine(MoveToMuzzle(ball.transform, curShootpos));
            }


        }
	}

    /// <summary>
    /// As in OnTriggerStay2D, balls in flight (Battle), resting (SLEEP) or already tweening (Bore)
    /// are skipped here, so each ball sent out is counted once.
    /// </summary>
    void OnTriggerEnter2D(Collider2D ball)//碰撞进行
    {
        if (!ball.CompareTag("Ball"))
        {
            return;
        }
        ball.GetComponent<CircleCollider2D>().isTrigger = false;
        var state = ball.GetComponent<BallMove>().state;

        //若是球 返回的过程中碰撞了 墙体 
        if (state == BallState.Battle || state == BallState.SLEEP || state == BallState.Bore)
        {
            return;
        }

        var rig = ball.GetComponent<Rigidbody2D>();
        rig.velocity = new Vector2(0, 0);
        // Same split between the first ball and later balls as in OnTriggerStay2D.
        if (!ModuleManger.Module<BallFindWayModule>().IsShoot())
        {
            //第一个球是基准
            curShootpos = ball.GetComponent<Transform>().position;
            Vector2 wordPos = transform.position;
            curShootpos.y = wordPos.y;
            ball.GetComponent<Transform>().position = curShootpos;

            ModuleManger.Module<BallFindWayModule>().SetWordShootPos(curShootpos);

            Vector2 localShootPos = ball.GetComponent<Transform>().localPosition;
            ModuleManger.Module<BallFindWayModule>().SetShootPos(localShootPos);
            ModuleManger.Module<BallFindWayModule>().SetShoot(true);
            ball.GetComponent<BallMove>().state = BallState.SLEEP;

            OnCount();

            //设置第一个球的具体位置
            gdk_game_manager.DispachEvent<Vector2>(EventID.GAME_BALL_POS_CHANGE, curShootpos);


        }
        else
        {
            //还没有达到目标点

            StartCoroutine(MoveToMuzzle(ball.transform, curShootpos));
        }

    }

    int getBallBackSpeed()
    {

        return ModuleManger.Module<BallBoxModule>().getBallBackSpeed();
    }

    Vector2 getMuzzle()
    {
        return ModuleManger.Module<BallFindWayModule>().getShootPos();

    }
    /// <summary>
    /// Moves the rigidbody to the muzzle at a constant speed taken from BallBoxModule. The duration
    /// is distance over speed, so 3 units at speed 6 takes 0.5 s, and speed must be nonzero. The
    /// tween does the moving; the coroutine only waits one fixed step after starting it.
    /// </summary>
    public IEnumerator MoveToMuzzle(Transform ball, Vector2 muzzle)
    {

        ball.GetComponent<BallMove>().state = BallState.Bore;

        Vector2 rpos = ball.GetComponent<Rigidbody2D>().position;
        int speed = getBallBackSpeed();

        float dis = (rpos - muzzle).magnitude;

        float sptime = dis / speed;

        // On completion the ball rests and is counted, so OnCount runs when each tween ends, not
        // when the ball enters.
        DOTween.To(() => { return rpos; }, x => ball.GetComponent<Rigidbody2D>().position = x, muzzle, sptime).OnComplete(() =>
            {
                ball.GetComponent<CircleCollider2D>().isTrigger = false;
                ball.GetComponent<BallMove>().state = BallState.SLEEP;

                OnCount();

            });

        yield return new WaitForFixedUpdate();

    }


}
