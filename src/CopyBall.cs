/*
 * Runs a one-time pickup when something enters this object's trigger. The shared TiggerBox flag
 * and the local isRecive flag both gate it, and OnEnable clears both so a pooled instance can fire
 * again. On the first entry it plays a sound and moves itself to y -430. A coroutine then waits
 * 1.1 seconds, dispatches GAME_LIT_ADD_BALL with 1, returns the object to EnemyPool and destroys
 * it.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.GDK;
using UnityEngine;

public class CopyBall : MonoBehaviour 
{
    public TiggerBox trigger;
    bool isRecive = false;
    public bool GetTrigger()
    {
        return trigger.isTrigger;
    }
    void OnEnable()
    {
        trigger.isTrigger = false;
        isRecive = false;
    }

	void OnCollisionEnter2D(Collision2D collision)
    {
        
    }
    
    void OnTriggerEnter2D(Collider2D other)
    {
        Debug.Log("Triger ");

        if (!trigger.isTrigger && !isRecive)
        {
            isRecive = true;
            gdk_game_manager.PlaySound(AudioID.balladdone);
            trigger.isTrigger = true;
            Vector3 pos = gameObject.transform.localPosition;
            // Keeps the current x and sets y to -430 and z to 0 in local space.
            gameObject.transform.localPosition = new Vector3(pos.x, -430, 0);
            StartCoroutine(LineLaunch(gameObject.transform));
        }

    }

    IEnumerator LineLaunch(Transform other)
    {
        yield return new WaitForSeconds(1.1f);
        gdk_game_manager.DispachEvent(EventID.GAME_LIT_ADD_BALL, 1);
        EnemyPool.GetInstance().RecycleObj(gameObject);
        Object.Destroy(gameObject);
    }
}
