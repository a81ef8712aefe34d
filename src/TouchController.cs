/*
 * Two-pad touch input: a press where the UI x is below 0 shows the left pad for moving, and any
 * other press shows the right pad for aiming. Each pad keeps its own PointerEventData, so OnDrag
 * and OnPointerUp can tell two fingers apart. While the left pad is held, OnMove is sent to Lua.
 * While the right pad is held, OnDrop repeats every autoDropTime seconds, and a release before the
 * first repeat sends a single OnDrop. All input is ignored while Time.timeScale is 0.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.EventSystems;

public class TouchController : MonoBehaviour,IDragHandler, IPointerDownHandler, IPointerUpHandler {
    public static float autoDropTime = 0.7f;

    Transform leftTouch;
    Transform rightTouch;
    Transform leftImage;
    Transform rightImage;
    Transform weapon;
    PointerEventData leftTouchData;
    PointerEventData rightTouchData;
    bool isMove;
    bool isDrop;
    float dropTime = 0.0f;
    Vector3 movePos = Vector3.right;
    Vector3 dropPos = Vector3.right;
    Vector3 angle = Vector3.zero;
    void Awake()
    {
        leftTouch = transform.Find("../leftTouch");
        rightTouch = transform.Find("../rightTouch");
        leftImage = leftTouch.Find("Image");
        rightImage = rightTouch.Find("Image");
        weapon = transform.Find("player/weapon");
        SetWeaponDir(dropPos);
    }

    /// <summary>
    /// Expects a unit vector and rotates the weapon by z = acos(y), negated for x &gt; 0. For
    /// example, (1,0) gives -90 degrees and (0,-1) gives 180.
    /// </summary>
    void SetWeaponDir(Vector3 pos) {
        dropPos = pos;
        angle.z = Mathf.Acos(pos.y) * Mathf.Rad2Deg;
        if (pos.x > 0) {
            angle.z = -angle.z;
        }
        weapon.eulerAngles = angle;
    }

    /// <summary>
    /// Sends OnMove at most every 0.1 s, and only after a press or drag has cleared isMove, so a
    /// finger that does not move sends once.
    /// </summary>
    IEnumerator OnAutoMove()
    {
        while (true)
        {
            if (!isMove)
            {
                isMove = true;
                this.CallLua("OnMove", movePos);
            }
            yield return new WaitForSeconds(0.1f);
            
        }
    }

    /// <summary>
    /// Waits before the first call, so the first OnDrop comes autoDropTime (0.7 s by default) after
    /// the press; isDrop then tells OnPointerUp that a drop already went out.
    /// </summary>
    IEnumerator OnAutoDrop()
    {
        while (true)
        {
            yield return new WaitForSeconds(autoDropTime);
            this.CallLua("OnDrop", dropPos);
            this.isDrop = true;
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (Time.timeScale == 0)
        {
            return;
        }

        Vector2 screenPos = Util.ScreenToUIPoint(eventData.pressPosition);
        if (screenPos.x < 0)
        {
            isMove = false;
            leftTouchData = eventData;
            leftTouch.transform.localPosition = screenPos;
            leftImage.transform.localPosition = Vector3.zero;
            leftTouch.gameObject.SetActive(true);
            // Stopping by name first means an earlier press never leaves a second loop running.
            StopCoroutine("OnAutoMove");
            StartCoroutine("OnAutoMove");
        }
        else
        {
            isDrop = false;
            rightTouchData = eventData;
            rightTouch.transform.localPosition = screenPos;
            rightImage.transform.localPosition = Vector3.zero;
            rightTouch.gameObject.SetActive(true);
            StopCoroutine("OnAutoDrop");
            StartCoroutine("OnAutoDrop");

            // On press, aims along the current move direction before any drag on the right pad.
            SetWeaponDir(movePos);
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (Time.timeScale == 0)
        {
            return;
        }
        // The direction is normalized, so a pad image sits 115 units out however far the finger
        // has dragged.
        Vector2 pos = (eventData.position - eventData.pressPosition).normalized;
        if (leftTouchData == eventData) {
            this.isMove = false;
            movePos = pos;
            leftImage.transform.localPosition = pos * 115;
            // Moving steers the weapon only while the right pad is up and more than 0.5 s have
            // passed since the last OnDrop sent on release.
            if (rightTouchData == null && Time.time > (dropTime + 0.5)) {
                SetWeaponDir(movePos);
            }
        } else if (rightTouchData == eventData) {
            SetWeaponDir(pos);
            rightImage.transform.localPosition = pos * 115;
            if (leftTouchData == null) {
                // With no left touch, aiming also sets the direction the next right-pad press will
                // aim along.
                movePos = pos;
            }
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (Time.timeScale == 0)
        {
            return;
        }

        if (leftTouchData == eventData)
        {
            leftTouchData = null;
            leftTouch.gameObject.SetActive(false);
            StopCoroutine("OnAutoMove");
            this.CallLua("OnMove");
        }
        else if (rightTouchData == eventData)
        {
            rightTouchData = null;
            rightTouch.gameObject.SetActive(false);
            StopCoroutine("OnAutoDrop");
            // Sends one OnDrop only if the repeating loop had not fired yet, so a quick tap still
            // drops once.
            if (!isDrop)
            {
                this.CallLua("OnDrop", dropPos);
                this.dropTime = Time.time;
            }
        }
    }

    /// <summary>
    /// Releases any held pad as if the finger lifted, including the final OnMove and OnDrop calls;
    /// does nothing while timeScale is 0.
    /// </summary>
    public void CancelPointer()
    {
        if (leftTouchData != null) { OnPointerUp(leftTouchData); }
        if (rightTouchData != null) { OnPointerUp(rightTouchData); }
    }
}
