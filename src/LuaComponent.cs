/*
 * Binds Lua instance tables to Unity GameObjects and routes calls between C# and Lua.
 * LuaComponent.Init asks Lua, through LuaManager.Call with "Component" and "New", to create an
 * instance for a module name and stores it in inst. It then forwards _Awake, _Start and _OnDestroy
 * to that instance through "ClassCall". The extension methods reuse an existing LuaComponent or
 * add one. CallLua forwards up to six arguments to a method of the bound instance. LuaCallback
 * passes its transform and a state string to a stored Lua function.
 */
using System;
using UnityEngine;
using LuaInterface;

public class LuaCallback : MonoBehaviour
{
    /// <summary>
    /// Call does nothing until this is assigned.
    /// </summary>
    public LuaFunction func = null;

    public void Call(string state)
    {
        if (func != null)
        {
            // The Lua function receives the transform first and the state string second.
            func.Call(new object[] {transform,state});
        }
    }
}

public static class LuaExtend
{
    /// <summary>
    /// With the default null name, a newly added component binds to the generic "Component" module.
    /// </summary>
    public static LuaTable Bind(this GameObject go, string moduleName = null)
    {
        return LuaComponent.Bind(go, moduleName);
    }

    /// <summary>
    /// Unlike Bind, this returns an existing component as it is, without calling Init. The default
    /// empty name makes Init use the GameObject's name without its "(Clone)" suffix.
    /// </summary>
    public static LuaComponent AddLuaComponent(this MonoBehaviour behaviour, string moduleName = "")
    {
        LuaComponent comp = behaviour.gameObject.GetComponent<LuaComponent>();

        if (comp == null)
        {
            comp = behaviour.gameObject.AddComponent<LuaComponent>();
            comp.moduleName = moduleName;
            comp.Init();
        }

        return comp;
    }

    //调用lua组件上的方法
    public static object[] CallLua(this MonoBehaviour behaviour, string funcName, params object[] args)
    {
        LuaComponent comp = behaviour.GetComponent<LuaComponent>();
        // Returns null when there is no component, no instance, or no field named funcName on the
        // instance.
        if (comp != null && comp.inst != null && comp.inst[funcName] != null)
        {
            int paramLen = args.Length;
            // Arguments are spread out one by one, so Lua gets them as separate parameters after
            // the instance and the function name. More than six arguments only logs an error and
            // returns null.
            if (paramLen == 0)
            {
                return LuaManager.Call("ClassCall", comp.inst, funcName);
            }
            else if (paramLen == 1)
            {
                return LuaManager.Call("ClassCall", comp.inst, funcName, args[0]);
            }
            else if (paramLen == 2)
            {
                return LuaManager.Call("ClassCall", comp.inst, funcName, args[0], args[1]);
            }
            else if (paramLen == 3)
            {
                return LuaManager.Call("ClassCall", comp.inst, funcName, args[0], args[1], args[2]);
            }
            else if (paramLen == 4)
            {
                return LuaManager.Call("ClassCall", comp.inst, funcName, args[0], args[1], args[2], args[3]);
            }
            else if (paramLen == 5)
            {
                return LuaManager.Call("ClassCall", comp.inst, funcName, args[0], args[1], args[2], args[3], args[4]);
            }
            else if (paramLen == 6)
            {
                return LuaManager.Call("ClassCall", comp.inst, funcName, args[0], args[1], args[2], args[3], args[4], args[5]);
            }
            else
            {
                Debug.LogError("CallLua args error!");
            }
        }

        return null;
    }
}

/// <summary>
/// Lua组件绑定
/// </summary>
[AddComponentMenu("Lua/LuaComponent")]
public class LuaComponent : MonoBehaviour
{
    /// <summary>
    /// This is null until Init succeeds, and Call skips every Lua call while it is null.
    /// </summary>
    public LuaTable inst;
    public string moduleName;
    
    /// <summary>
    /// If a component already exists, its stored moduleName wins over the argument. Init then
    /// returns the instance it already has, if there is one.
    /// </summary>
    public static LuaTable Bind(GameObject go, string moduleName = null)
    {
        LuaComponent comp = go.GetComponent<LuaComponent>();
        if (comp == null)
        {
            comp = go.AddComponent<LuaComponent>();
            comp.moduleName = moduleName;
        }
        return comp.Init();
    }

    private string GetDefaultName()
    {
        string name = gameObject.name;
        // For example, "Enemy(Clone)" becomes "Enemy"; a name without the suffix is returned
        // unchanged.
        int index = name.LastIndexOf("(Clone)");
        return index >= 0 ? name.Substring(0, index) : name; 
    }

    public LuaTable Init()
    {
        // Once inst is set, Init only returns it, so repeated Bind calls never create a second Lua
        // instance.
        if (inst == null)
        {
            // A null name selects the generic "Component" module. An empty name or "DEFAULT"
            // selects the module named after the GameObject.
            if (moduleName == null)
            {
                moduleName = "Component";
            }
            else if (moduleName.Equals(String.Empty) || moduleName.Equals("DEFAULT"))
            {
                moduleName = GetDefaultName();
            }
            object[] objs = LuaManager.Call("Component", "New", moduleName,this);

            // When MainCall returns nothing, including when no LuaManager exists, the component
            // destroys itself. A first result that is not a table leaves inst null and keeps the
            // component.
            if (objs != null && objs.Length > 0)
            {
                inst = objs[0] as LuaTable;
                if (inst != null)
                {
                    Call("_Awake");
                }
            }
            else
            {
                Destroy(this);
            }
        }

        return inst;
    }

    public Component SubGet(string name)
    {
        return SubGet(this, name);
    }

    public Component SubGet(string child, string name)
    {
        Transform trans = transform.Find(child);
        return SubGet(trans, name);
    }

    /// <summary>
    /// If child is missing or destroyed, this uses its own transform. A missing component is
    /// resolved by .NET type name first, then through Lua's ClassType, and added. Null is returned
    /// if neither lookup finds a type.
    /// </summary>
    public Component SubGet(Component child, string name)
    {
        if (!child)
        {
            child = transform;
        }
        Component comp = child.GetComponent(name);

        if (comp == null)
        {
            Type type = Type.GetType(name);

            if (type == null)
            {
                type = LuaManager.Call("ClassType", name)[0] as Type;
            }
            if (type != null)
            {
                comp = child.gameObject.AddComponent(type);
            }
        }

        return comp;
    }

    public LuaTable GetChild(string name, string moduleName = "")
    {
        Transform child = transform.Find(name);
        if (child != null)
        {
            return Bind(child.gameObject, moduleName);
        }
        return null;
    }

    public LuaTable GetChildRecursive(string name, string moduleName = "")
    {
        GameObject child = RecursiveFindChild(transform, name);
        if (child != null)
        {
            return Bind(child.gameObject, moduleName);
        }
        return null;
    }

    GameObject RecursiveFindChild(Transform parent, string childName)
    {
        GameObject child = null;
        // This is a depth-first search. Each child is compared case-insensitively and then
        // searched before its next sibling, so a deep match under an earlier child beats a later
        // direct child.
        foreach (Transform x in parent)
        {
            if (x.name.Equals(childName,StringComparison.OrdinalIgnoreCase))
            {
                return x.gameObject;
            }

            child = RecursiveFindChild(x, childName);
            if (child != null)
            {
                break;
            }
        }
        return child;
    }

    void Awake()
    {
        // A component that awakens before the manager finds the "LuaManager" object and
        // initializes it, so MainCall exists before Init runs.
        if (null == LuaManager.inst)
        {
            GameObject.Find("LuaManager").GetComponent<LuaManager>().Init();
        }
        // Binding happens here only when a module name is already set. Otherwise it waits for Bind
        // or AddLuaComponent to call Init.
        if (moduleName != null && inst == null)
        {
            Init();
        } 
    }

    void Start()
    {
        Call("_Start");
    }

    void OnDestroy()
    {
        Call("_OnDestroy");
    }

    public void Call(string funcName)
    {
        if (inst != null)
        {
            LuaManager.Call("ClassCall", inst, funcName);
        }
    }
}

public class LuaComponentWithLateUpdate : LuaComponent
{
    private void LateUpdate()
    {
        // This hook name has no leading underscore, unlike _Awake, _Start and _OnDestroy.
        this.Call("LateUpdate");
    }
}
