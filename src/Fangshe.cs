/*
 * Deflects balls and removes itself at the next shot start once it has been touched. OnLoad and
 * UnLoad add and remove the GAME_SHOOP_START listener, and that listener calls OnShoot. OnShoot
 * recycles and destroys the object only when the shared trigger flag is set and it has not yet
 * been received. Any collider entering the trigger sets that flag. A non-trigger circle with a
 * Rigidbody2D also gets a new upward velocity.
 */
using Assets.Scripts.GDK;
using UnityEngine;

public class Fangshe : gdk_base_UI
{
    public TiggerBox trigger;

    bool isTrigger = false;
    bool isRecive = false;
    public override void OnLoad()
    {
        gdk_game_manager.AddEventListener(EventID.GAME_SHOOP_START, OnShotStart);
    }

    public override void UnLoad()
    {
        gdk_game_manager.RemoveEventListener(EventID.GAME_SHOOP_START, OnShotStart);
    }
    /// <summary>
    /// 复位
    /// </summary>
    public void OnRestart()
    {
        // Clears both guards so OnShoot can remove this object again after a later hit.
        trigger.isTrigger = false;
        isRecive = false;
    }
    void OnShotStart()
    {
        OnShoot();
    }

    public void OnShoot()
    {
        if (trigger.isTrigger && !isRecive)
        {
            isRecive = true;
            EnemyPool.GetInstance().RecycleObj(gameObject);
            Object.Destroy(gameObject);
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // Set before the Rigidbody2D check, so colliders without a body still arm the removal on
        // the next shot.
        trigger.isTrigger = true;

        Rigidbody2D _rigidbody = other.GetComponent<Rigidbody2D>();

        if (_rigidbody == null)
            return;

        CircleCollider2D _circle = other.GetComponent<CircleCollider2D>();

        if (_circle.isTrigger)
            return;

        //轨迹泉转方向
        Vector2 velocity = _rigidbody.velocity;
        Vector2 direction = new Vector2(0, 1);
        // Random.Range with int bounds excludes the maximum, so it yields 0, 1 or 2, one case
        // each.
        switch (Random.Range(0, 3))
        {
            case 0:
                direction = new Vector2(0, 1);
                break;
            case 1:
                direction = new Vector2(1, 1);
                break;
            case 2:
                direction = new Vector2(-1, 1);
                break;
        }

        // The direction is not normalized: (0,1) gives a speed of 1000, while (1,1) gives
        // (1000,1000), a speed of about 1414.
        velocity = direction * 1000;

        if (velocity != Vector2.zero)
        {
            _rigidbody.velocity = velocity;
        }
    }
}
