/*
 * Spine-animated player whose local position is corrected in each LateUpdate: it is pushed out of
 * any wall rectangle it overlaps and then clamped to the edge box. Triggers tagged "wall_area" add
 * and remove rectangles in two parallel lists, and other triggers are passed to Lua. It also
 * places an indicator, first, pointing toward firstPlayer within a box set by first's starting
 * position.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerMoveController : SpineAnim
{
    /// <summary>
    /// x and y are the left and bottom limits as positive distances, which the code negates; z and
    /// w are the right and top limits.
    /// </summary>
    public Vector4 edge;
    public Transform first;
    public Transform firstPlayer;
    public Transform body;

    Vector3 lastPos;
    Vector3 firstPos;
    Transform firstName;
    Transform firstArrow;

    /// <summary>
    /// Parallel to walls: index i in each list refers to the same trigger, with the newest at index
    /// 0.
    /// </summary>
    List<Rect> rects = new List<Rect>();
    List<Collider2D> walls = new List<Collider2D>();
    void Awake()
    {
        body = transform.Find("anim");
        anim = body.GetComponent<Spine.Unity.SkeletonAnimation>();
        if (first)
        {
            firstPos = first.localPosition;
            firstArrow = first.Find("arrow");
            firstName = firstArrow.Find("name");
        }
    }
    public void SetBody(string name){
        body.gameObject.SetActive(false);
        body = transform.Find(name);
        anim = body.GetComponent<Spine.Unity.SkeletonAnimation>();
        body.gameObject.SetActive(true);
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "wall_area")
        {
            var pos = collision.transform.localPosition;
            var size = collision.transform.GetComponent<BoxCollider2D>().size;
            walls.Insert(0, collision);
            rects.Insert(0, new Rect(pos.x, pos.y, size.x, size.y));
        }
        else
        {
            this.CallLua("OnTriggerEnter2D", collision.gameObject.Bind(), collision.tag);
        }
    }
    void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "wall_area")
        {
            // The rect is removed using the collider's index before the collider itself is
            // removed, so the two lists stay aligned.
            rects.RemoveAt(walls.IndexOf(collision));
            walls.Remove(collision);
        }
        else
        {
            this.CallLua("OnTriggerExit2D", collision.gameObject.Bind(), collision.tag);
        }
    }

    void UpdateFirstPlayer()
    {
        if (!firstPlayer || !first)
            return;
        var delta = firstPlayer.position - transform.position;
        var pos = delta;
        if (delta.x < firstPos.x)
        {
            pos.x = firstPos.x;
        }
        else if (delta.x > -firstPos.x)
        {
            pos.x = -firstPos.x;
        }
        if (delta.y < -firstPos.y)
        {
            pos.y = -firstPos.y;
        }
        else if (delta.y > firstPos.y)
        {
            pos.y = firstPos.y;
        }
        if (pos.x != delta.x || pos.y != delta.y)
        {
            //求出箭头朝向
            var ang = Mathf.Atan(pos.y / pos.x) * Mathf.Rad2Deg;
            if (delta.x < 0)
            {
                ang = 180 + ang;
            }

            first.localPosition = pos;
            firstArrow.eulerAngles = new Vector3(0, 0, ang);
            firstName.rotation = Quaternion.identity;
        }
        else
        {
            first.localPosition = new Vector3(0, 0, 10000);
        }
    }

    void LateUpdate()
    {
        UpdateFirstPlayer();
        var pos = transform.localPosition;
        if (pos == lastPos)
            return;

        // Each rect grows by the player's x scale less 0.01 in both dimensions, half of that on
        // each side: a 2 by 2 wall with scale 1 spans 2.99.
        var playerBound = transform.localScale.x - .01f;
        for (var i = walls.Count - 1; i >= 0; i--)
        {
            var size = rects[i].size;
            size.x += playerBound;
            size.y += playerBound;

            var y = rects[i].position.y - size.y / 2;
            var top = y + size.y;

            var x = rects[i].position.x - size.x / 2;
            var right = x + size.x;

            var topDif = pos.y - y;
            var bottomDif = top - pos.y;

            var leftDif = pos.x - x;
            var rightDif = right - pos.x;

            //当玩家在面积范围内，纠正玩家位置
            if (topDif > 0 && bottomDif > 0 && leftDif > 0 && rightDif > 0)
            {
                // tx points from the new position back to the last one, and oxy is its slope. The
                // vertical change along that back-path up to the wall side decides whether the
                // player entered through the bottom edge, the top edge or the side, and the player
                // is snapped to that edge. A purely vertical move makes oxy infinite, so it snaps
                // to the bottom or top.
                var tx = (lastPos - transform.localPosition).normalized;
                var oxy = tx.y / tx.x;
                if (tx.x < 0)
                {
                    var dif = (x - pos.x) * oxy;
                    if (dif < -topDif)
                    {
                        pos.y = y;
                    }
                    else if (dif > bottomDif)
                    {
                        pos.y = top;
                    }
                    else
                    {
                        pos.x = x;
                    }
                }
                else
                {
                    var dif = (right - pos.x) * oxy;
                    if (dif > bottomDif)
                    {
                        pos.y = top;
                    }
                    else if (dif < -topDif)
                    {
                        pos.y = y;
                    }
                    else
                    {
                        pos.x = right;
                    }
                }
            }
        }

        // Edge clamping runs after the wall correction, so the edge box takes precedence.
        if (pos.x < -edge.x)
        {
            pos.x = -edge.x;
        }
        else if (pos.x > edge.z)
        {
            pos.x = edge.z;
        }
        if (pos.y < -edge.y)
        {
            pos.y = -edge.y;
        }
        else if (pos.y > edge.w)
        {
            pos.y = edge.w;
        }
        transform.localPosition = pos;
        lastPos = pos;
    }
}
