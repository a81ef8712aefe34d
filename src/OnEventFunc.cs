/*
 * Components that forward Unity pointer events to the Lua function in func, passing the
 * component's transform and the event data; each subclass handles one event type. OnClickFunc
 * drops clicks that end a drag or that hit a disabled or non-interactable Selectable, and
 * OnMoveFunc also moves the object with the pointer.
 */
using LuaInterface;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class BaseEventListener : MonoBehaviour
{
    public LuaFunction func;
    public void OnFunc(PointerEventData eventData)
    {
        if (func != null)
        {
            func.Call(transform, eventData);
        }
    }
}
public class OnClickFunc : BaseEventListener, IPointerClickHandler
{
    /// <summary>
    /// Null when the object has no Selectable; then every non-drag click is forwarded.
    /// </summary>
    Selectable selectable;

    void Awake()
    {
        selectable = GetComponent<Selectable>();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (!eventData.dragging)
        {
            if (selectable == null || (selectable.enabled && selectable.interactable))
            {
                OnFunc(eventData);
            }
        }
    }
}
public class OnDownFunc : BaseEventListener, IPointerDownHandler
{
    public void OnPointerDown(PointerEventData eventData)
    {
        OnFunc(eventData);
    }
}
public class OnUpFunc : BaseEventListener, IPointerUpHandler
{
    public void OnPointerUp(PointerEventData eventData)
    {
        OnFunc(eventData);
    }
}
public class OnDragFunc : BaseEventListener, IDragHandler
{
    public void OnDrag(PointerEventData eventData)
    {
        OnFunc(eventData);
    }
}
public class OnBeginDragFunc : BaseEventListener, IBeginDragHandler, IDragHandler
{
    public void OnBeginDrag(PointerEventData eventData)
    {
        OnFunc(eventData);
    }
    /// <summary>
    /// Needed although empty: Unity's event system delivers begin-drag only to an object that also
    /// handles drag.
    /// </summary>
    public void OnDrag(PointerEventData eventData)
    {
    }
}
public class OnEndDragFunc : BaseEventListener, IEndDragHandler
{
    public void OnEndDrag(PointerEventData eventData)
    {
        OnFunc(eventData);
    }
}
public class OnMoveFunc : BaseEventListener, IDragHandler
{
    public void OnDrag(PointerEventData eventData)
    {
        // Both screen points go through the press camera, so the object shifts by the world
        // distance the pointer moved; this needs a non-null press camera.
        var prePos = eventData.pressEventCamera.ScreenToWorldPoint(eventData.position - eventData.delta);
        var pos = eventData.pressEventCamera.ScreenToWorldPoint(eventData.position);
        transform.position += pos - prePos;
        OnFunc(eventData);
    }
}
