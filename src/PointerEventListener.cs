/*
 * Lets Lua attach pointer-event handlers by assigning a LuaFunction to write-only properties, each
 * of which reuses or adds the matching listener component on this GameObject and stores the
 * function on it.
 */
using UnityEngine;

using LuaInterface;


public class PointerEventListener : MonoBehaviour
{
    

    private void SetEventListener<T>(LuaFunction func) where T : BaseEventListener
    {
        T comp = gameObject.GetComponent<T>();
        if (comp == null)
        {
            comp = gameObject.AddComponent<T>();
        }
        // A second assignment to the same property replaces the earlier function, because
        // GetComponent returns the component that is already there.
        comp.func = func;
    }

    public LuaFunction onClick {
        set { SetEventListener<OnClickFunc>(value); }
    }
    public LuaFunction onDown {
        set { SetEventListener<OnDownFunc>(value); }
    }
    public LuaFunction onUp {
        set { SetEventListener<OnUpFunc>(value); }
    }
    public LuaFunction onDrag {
        set { SetEventListener<OnDragFunc>(value); }
    }
    public LuaFunction onBeginDrag {
        set { SetEventListener<OnBeginDragFunc>(value); }
    }
    public LuaFunction onEndDrag {
        set { SetEventListener<OnEndDragFunc>(value); }
    }
    public LuaFunction onMove {
        set { SetEventListener<OnMoveFunc>(value); }
    }
}
