/*
 * Lets the player aim and launch a ball with the mouse: holding the button draws a debug ray
 * toward the cursor each frame, and releasing pushes the body toward the release point.
 */
using UnityEngine;

public class Ball : MonoBehaviour
{
    Rigidbody2D _rigidbody2D;
    public bool _startMove;

    public float ForceSize = 360f;
    // Use this for initialization
    void Start()
    {
        _rigidbody2D = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            _startMove = true;
        }

        if (_startMove)
        {
            //画线
            var worldPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            //方向
            var dir = (Vector2)worldPos - (Vector2)transform.position;
            Debug.DrawRay(transform.position, dir, Color.red, 1.0f);
        }
        if (Input.GetMouseButtonUp(0))
        {
            _startMove = false;
            //运动方向
            var worldPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

            Debug.LogFormat("鼠标点击坐标:{0}", worldPos);
            Debug.LogFormat("当前坐标:{0}", transform.position);

            // Force grows with distance: a release 2 units right and 1 up gives dir (2, 1), and at
            // the default ForceSize of 360 a force of (720, 360). The Vector2 casts drop the
            // camera-depth z.
            var dir = (Vector2)worldPos - (Vector2)transform.position;
            Debug.Log(dir);
            _rigidbody2D.AddForce(dir * ForceSize);
        }
    }

    private void OnCollisionEnter2D(Collision2D col)
    {
    }

    private void OnCollisionExit2D(Collision2D c)
    {
    }

    private void OnCollisionStay2D(Collision2D c)
    {
    }

    private void OnTriggerEnter2D(Collider2D c)
    {
        Debug.Log("Trigger...");
    }


}
