/*
 * Draws an aiming line from a pool of small dots placed at fixed spacing along a direction. One
 * big ball marks where the line first meets a side limit at x = ±360 or the top position, and the
 * remaining dots continue along the reflected direction. OnCreateBalls must run before Change,
 * because Change uses the pool and the big ball that it builds. HideAll hides all of them.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.GDK;
using static GDK;
public class LineManager : MonoBehaviour
{

    public Transform[] balls;
    public Transform smallBall;
    public Transform bigBall;
    public Transform bottompos;
    public Transform toppos;
    /// <summary>
    /// Pool size, so a line has at most 60 dots.
    /// </summary>
    private int ballnums = 60;
    /// <summary>
    /// Distance in local units between consecutive dots.
    /// </summary>
    private int ballSpacing = 25;
    private bool isInit;
    private Transform bigBallGO;
    public Image bigBallImg;
    public Sprite[]ballsSp;
    /// <summary>
    /// Indexes ballsSp with GameData.useBallIndex, so the array needs an entry for every index that
    /// can be chosen.
    /// </summary>
    public void changeBigBallBg(){
        if(bigBallImg!=null){
            bigBallImg.sprite = ballsSp[GameData.useBallIndex];
        }
    }

    public void OnCreateBalls(Vector2 formPos)
    {
        // The sprite refresh runs on every call, so a changed ball choice shows even after the
        // pool exists; the pool itself is built only once.
        changeBigBallBg();
        if (isInit)
        {
            return;
        }
        isInit = true;
        bigBallGO = Instantiate(bigBall);
        bigBallImg = bigBallGO.GetComponent<Image>();    
        balls = new Transform[ballnums];
        for (int i = 0; i < ballnums; i++)
        {
            Transform t = Instantiate(smallBall);
            t.SetParent(transform);
            t.localScale = Vector3.one;
            t.localPosition = formPos;
            t.gameObject.layer = 8;
            t.gameObject.SetActive(false);
            balls[i] = t;

        }
        bigBallGO.SetParent(transform);
        bigBallGO.gameObject.SetActive(false);
        // Called again because bigBallImg now points to the newly created big ball's Image.
        changeBigBallBg();
    }

    public void Change(Vector2 direction, Vector2 formPos)
    {

        bool changed = false;
        bigBallGO.gameObject.SetActive(false);
        Vector2 curTopdirect = direction;
        Vector2 curStartPos = formPos;
        int index = 0;
        for (int i = 0; i < balls.Length; i++)
        {

            if (changed)
            {
                // After a bounce, dots are counted from the bounce point, so the dot at index+1
                // sits 25 units from curStartPos along the new direction.
                balls[i].localPosition = new Vector2(curStartPos.x + curTopdirect.x * ballSpacing * (i - index),
                    curStartPos.y + curTopdirect.y * ballSpacing * (i - index));
            }
            else
            {
                balls[i].localPosition = new Vector2(formPos.x + direction.x * ballSpacing * i,
                    formPos.y + direction.y * ballSpacing * i);
            }
            // Crossing a limit hides this dot and the one before it. Only the first crossing
            // places the big ball and switches to the reflected direction; later crossings just
            // hide dots.
            if (balls[i].localPosition.x <= -360)
            {
                balls[i - 1].gameObject.SetActive(false);
                balls[i].gameObject.SetActive(false);
                if (!changed)
                {
                    bigBallGO.gameObject.SetActive(true);
                    // rh is the y where the aim line meets x = -360, and it is moved down by
                    // rh*9/360. With formPos (0,0) and direction (-0.6,0.8): rh = 480 and r = 12,
                    // so the big ball sits at (-351,468), and the new direction (351,468)
                    // normalizes to (0.6,0.8), with the x component mirrored.
                    float rh = formPos.y + direction.y * ((-360.0f - formPos.x) / direction.x);
                    float r = (rh * 9) / 360.0f;
                    curStartPos = new Vector2(-360f + 9.0f, rh - r);
                    index = i;
                    changed = true;
                    curTopdirect = new Vector2(formPos.x + 360.0f - 9, rh - r - formPos.y);
                    curTopdirect = curTopdirect.normalized;
                    bigBallGO.localPosition = curStartPos;
                }
                continue;
            }
            else if (balls[i].localPosition.x >= 360f)
            {
                balls[i - 1].gameObject.SetActive(false);
                balls[i].gameObject.SetActive(false);
                if (!changed)
                {
                    bigBallGO.gameObject.SetActive(true);
                    // Mirror of the left-wall case at x = 360, placing the big ball at x = 351 and
                    // flipping the x sign of the direction.
                    float rh = formPos.y + direction.y * (360.0f - formPos.x) / direction.x;
                    float r = (rh * 9) / 360.0f;
                    curStartPos = new Vector2(360.0f - 9, rh - r);
                    index = i;
                    changed = true;
                    curTopdirect = new Vector2(formPos.x - 360.0f + 9, rh - r - formPos.y);
                    curTopdirect = curTopdirect.normalized;
                    bigBallGO.localPosition = curStartPos;
                }
                continue;
            }

            if (balls[i].localPosition.y >= toppos.localPosition.y)
            {
                balls[i - 1].gameObject.SetActive(false);
                balls[i].gameObject.SetActive(false);
                if (!changed)
                {
                    bigBallGO.gameObject.SetActive(true);
                    // rw is the x offset where the line reaches the top position. The new
                    // direction keeps the x sign and flips y, so the line reflects downward.
                    float rw = direction.x * (toppos.localPosition.y - formPos.y) / direction.y;
                    curStartPos = new Vector2(rw + formPos.x, toppos.localPosition.y);

                    index = i;
                    changed = true;
                    curTopdirect = new Vector2(curStartPos.x - formPos.x, formPos.y - curStartPos.y);
                    curTopdirect = curTopdirect.normalized;
                    bigBallGO.localPosition = curStartPos;
                }
                continue;

            }
            else       if (balls[i].localPosition.y <= bottompos.localPosition.y)
            {
                // Below the bottom position, dots are only hidden; there is no bounce there.
                balls[i].gameObject.SetActive(false);
                continue;
            }
            // Dots inside all limits are shown, which also brings back dots hidden by an earlier
            // call.
            balls[i].gameObject.SetActive(true);
        }
    }

    public void HideAll()
    {
        for (int i = 0; i < balls.Length; i++)
        {
            balls[i].gameObject.SetActive(false);
        }
        if (bigBallGO)
        {
            bigBallGO.gameObject.SetActive(false);
        }
    }


}
