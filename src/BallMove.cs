using UnityEngine;
using Assets.Scripts.GDK;
using static GDK;

/// <summary>
/// 球的移动: the ball's own component. state follows BallState: SLEEP while it rests at the muzzle,
/// Battle (the in-flight state BallFindWay calls NORMAL) from its launch until its first contact,
/// BACK once it has bounced (or is recalled), Bore while BallFindWay tweens it to the muzzle.
/// </summary>
public class BallMove : MonoBehaviour
{
    public BallState state = BallState.SLEEP;

    Rigidbody2D rig;
    bool waitShoot;
    float shootDelay;
    Vector2 shootVelocity;

    void Awake()
    {
        rig = GetComponent<Rigidbody2D>();
    }

    /// <summary>
    /// 发射: the ball leaves the muzzle after delay seconds with this velocity.
    /// </summary>
    public void Shoot(Vector2 velocity, float delay)
    {
        shootVelocity = velocity;
        shootDelay = delay;
        waitShoot = true;
    }

    /// <summary>
    /// A ball still waiting for its turn stays at the muzzle; true when it was waiting.
    /// </summary>
    public bool CancelShoot()
    {
        bool was = waitShoot;
        waitShoot = false;
        return was;
    }

    /// <summary>
    /// 召回: a ball in flight turns BACK, passes through the blocks and falls to the launcher.
    /// </summary>
    public void Recall(int speed)
    {
        if (state != BallState.Battle && state != BallState.BACK)
        {
            return;
        }
        state = BallState.BACK;
        GetComponent<CircleCollider2D>().isTrigger = true;
        rig.velocity = new Vector2(0, -speed);
    }

    void Update()
    {
        if (waitShoot)
        {
            shootDelay -= Time.deltaTime;
            if (shootDelay > 0)
            {
                return;
            }
            waitShoot = false;
            state = BallState.Battle;
            rig.velocity = shootVelocity;
            ModuleManger.Module<BallBoxModule>().OnSendOut();
        }
    }

    /// <summary>
    /// The first bounce lets the launcher take the ball back.
    /// </summary>
    void OnCollisionEnter2D(Collision2D c)
    {
        if (state == BallState.Battle)
        {
            state = BallState.BACK;
        }
    }
}
