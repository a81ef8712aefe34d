/*
 * Exposes Unity objects to Lua through ToLua in two ways: hand-written helpers on Transform and
 * Component, and reflection-built classes created on demand when Lua reads a member of the global
 * Cs table. Register must run first, because it stores the LuaState that BeginClass, RegFunction,
 * RegVar and RegisterClass use. Each handler reads self and arguments through the V readers and
 * the Transform_ helpers, and returns a value through Out. Reflection handlers turn Lua arguments
 * into an object array with LuaToParams, where paramMap lets Lua tag a value with a C# type, and
 * resolve type names through the cached GetType.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Reflection;
using System.Collections.Generic;
using LuaInterface;

public class ManualWrap
{
    /// <summary>
    /// Generic ToLua.CheckObjectArray, found by reflection on the first "[]" marker and reused for
    /// every later one.
    /// </summary>
    private static System.Reflection.MethodInfo CheckObjectArray = null;
    /// <summary>
    /// Converters for typed Lua arguments, keyed by the marker in the first slot of a {marker,
    /// value} table; each reads the value LuaToParams has just pushed at -1. Numeric entries cast
    /// the Lua double, so {"int", 3.7} becomes 3. The "()" entry strips "()" from the marker and
    /// calls the DelegateFactory method of that name with the Lua function.
    /// </summary>
    private static Dictionary<string, LuaToParamFunc> paramMap = new Dictionary<string, LuaToParamFunc>()
    {
        {"int", (L)=>{ return (int)LuaDLL.lua_tonumber(L, -1); }},
        {"uint", (L)=>{ return (uint)LuaDLL.lua_tonumber(L, -1); }},
        {"double", (L)=>{ return LuaDLL.lua_tonumber(L, -1); }},
        {"float", (L)=>{ return (float)LuaDLL.lua_tonumber(L, -1); }},
        {"short", (L)=>{ return (short)LuaDLL.lua_tonumber(L, -1); }},
        {"ushort", (L)=>{ return (ushort)LuaDLL.lua_tonumber(L, -1); }},
        {"long", (L)=>{ return (long)LuaDLL.lua_tonumber(L, -1); }},
        {"ulong", (L)=>{ return (ulong)LuaDLL.lua_tonumber(L, -1); }},
        {"byte", (L)=>{ return (byte)LuaDLL.lua_tonumber(L, -1); }},
        {"byteBuffer", (L)=>{ return ToLua.CheckByteBuffer(L, -1); }},
        {"charBuffer", (L)=>{ return ToLua.CheckCharBuffer(L, -1); }},
        {"stringArray", (L)=>{ return ToLua.CheckStringArray(L, -1); }},
        {"LuaByteBuffer", (L)=>{ return new LuaInterface.LuaByteBuffer(ToLua.CheckByteBuffer(L, -1)); }},
        {"()", (L)=>{ string name = LuaDLL.lua_tostring(L, -2); name = name.Remove(name.Length - 2); return typeof(DelegateFactory).GetMethod(name).Invoke(null, new object[]{ToLua.ToLuaFunction(L, -1), null, false}); }},
        {"[]", (L)=>{
            // Searches ToLua's public declared methods once and keeps the first generic one named
            // CheckObjectArray.
            if (CheckObjectArray == null)
            {
                BindingFlags flag = BindingFlags.Static | BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly;
                MethodInfo[] methods = typeof(ToLua).GetMethods(flag);
                foreach (MethodInfo e in methods)
                {
                    if (e.IsGenericMethod && e.Name == "CheckObjectArray")
                    {
                        CheckObjectArray = e;
                        break;
                    }
                }
            }
            // The full marker sits at -2 below the value; dropping "[]" leaves the element type
            // name, e.g. "UnityEngine.Vector3[]" gives "UnityEngine.Vector3", which GetType
            // resolves to close the generic method.
            string name = LuaDLL.lua_tostring(L, -2); name = name.Remove(name.Length - 2);
            MethodInfo generic = CheckObjectArray.MakeGenericMethod(GetType(name));
            return generic.Invoke(null, new object[]{ L, -1 });
        }},
    };

    /// <summary>
    /// Referenced assemblies of the executing assembly, loaded once on the first name Type.GetType
    /// cannot resolve.
    /// </summary>
    static List<System.Reflection.Assembly> list = new List<System.Reflection.Assembly>();
    /// <summary>
    /// Cache for GetType; unresolved names are stored as null, so a failed name is never searched
    /// again.
    /// </summary>
    static Dictionary<string, Type> map = new Dictionary<string, Type>();
    /// <summary>
    /// Set by Register; BeginClass, RegFunction, RegVar and RegisterClass all use it, so Register
    /// must run before any of them.
    /// </summary>
    static LuaState lua = null;

    /// <summary>
    /// Pushes obj through ToLua.Push and sets TryCatch.ret to 1; getters and value-returning
    /// functions end with this call, while setters and actions leave ret alone.
    /// </summary>
    public static void Out(object obj)
    {
        ToLua.Push(TryCatch.L, obj);
        TryCatch.ret = 1;
    }

    /// <summary>
    /// Takes slot 1 as T; if the cast throws, treats slot 1 as a Component and returns the T on the
    /// same GameObject, so Self&lt;Graphic&gt;() on a Transform yields that object's Graphic, or
    /// null if it has none. A nil slot 1 with a reference T casts to null without reaching the
    /// fallback.
    /// </summary>
    public static T Self<T>()
    {
        object obj = Vobject();
        try { return (T)obj; }
        catch (Exception) { return ((Component)obj).GetComponent<T>(); }
    }

    public static object Vobject(int pos = 1)
    {
        return ToLua.ToObject(TryCatch.L, pos);
    }

    /// <summary>
    /// These readers use the checking ToLua and LuaDLL calls, so a value of the wrong Lua type
    /// raises a Lua error instead of converting; negative positions count from the top, -1 being
    /// the last argument.
    /// </summary>
    public static string Vstring(int pos)
    {
        return ToLua.CheckString(TryCatch.L, pos);
    }

    public static bool Vbool(int pos)
    {
        return LuaDLL.luaL_checkboolean(TryCatch.L, pos);
    }

    public static int Vint(int pos)
    {
        return LuaDLL.luaL_checkinteger(TryCatch.L, pos);
    }

    public static float Vfloat(int pos)
    {
        return (float)LuaDLL.luaL_checknumber(TryCatch.L, pos);
    }

    public static LuaFunction Vfunction(int pos)
    {
        return ToLua.CheckLuaFunction(TryCatch.L, pos);
    }

    /// <summary>
    /// Counts every value on the stack, self included, so t:Hide("Icon") gives 2.
    /// </summary>
    public static int ArgsCount()
    {
        return LuaDLL.lua_gettop(TryCatch.L);
    }

    /// <summary>
    /// Opens t on the stored LuaState and records it in TryCatch.classType; the RegFunction and
    /// RegVar calls that follow belong to it until lua.EndClass.
    /// </summary>
    public static void BeginClass(System.Type t, System.Type baseType, string name = null)
    {
        lua.BeginClass(t, baseType, name);
        TryCatch.classType = t;
    }

    /// <summary>
    /// Wraps func in a new TryCatch carrying its name and static flag and registers that wrapper's
    /// luaCsFunc under name.
    /// </summary>
    public static void RegFunction(string name, ManualFunction func, bool isStatic = false)
    {
        lua.RegFunction(name, new TryCatch(func, name, isStatic).luaCsFunc);
    }

    /// <summary>
    /// A null getter or setter stays null, giving a write-only or read-only member.
    /// </summary>
    public static void RegVar(string name, ManualFunction getFunc, ManualFunction setFunc, bool isStatic = false)
    {
        lua.RegVar(name,
            getFunc == null ? null : new TryCatch(getFunc, name, isStatic).luaCsFunc,
            setFunc == null ? null : new TryCatch(setFunc, name, isStatic).luaCsFunc
        );
    }

    /// <summary>
    /// The first BeginModule(null) stays open around the UnityEngine module, which is why EndModule
    /// is called twice at the end.
    /// </summary>
    public static void Register(LuaState luaState)
    {
        lua = luaState;
        lua.BeginModule(null);
        BeginClass(typeof(ManualWrap), null, "Cs");
        // Runs when Lua reads a key missing from Cs, e.g. Cs.UnityEngine_GameObject: the class is
        // registered as the global Cs_UnityEngine_GameObject and then fetched.
        RegFunction("__index", (T) =>
        {
            string name = Vstring(2);
            RegisterClass(name);

            // The stack becomes table, key, class; copying key and class and raw-setting them into
            // slot 1 caches the class on Cs, so later reads skip this handler. The class left at
            // slot 3 is the return value.
            LuaDLL.lua_getglobal(TryCatch.L, "Cs_" + name);
            LuaDLL.lua_pushvalue(TryCatch.L, 2);
            LuaDLL.lua_pushvalue(TryCatch.L, 3);
            LuaDLL.lua_rawset(TryCatch.L, 1);
            TryCatch.ret = 1;
        });
        lua.EndClass();
        

        lua.BeginModule("UnityEngine");
        // The braces only group code; the RegVar calls after them still belong to Transform until
        // the EndClass below.
        BeginClass(typeof(Transform), typeof(Component), null); {
            // Functions using Transform_Child take their value last and an optional child path in
            // slot 2: t:SetActive(true) targets t, t:SetActive("Panel/Icon", true) targets that
            // child.
            RegFunction("SetActive", (T) => {
                Transform_Child.gameObject.SetActive(Vbool(-1));
            });
            RegFunction("AddComponent", (T) => {
                // The name is first tried as an existing component; only when none is found is it
                // resolved through GetType and added, so repeated calls return the same component.
                string type = ToLua.ToString(TryCatch.L, -1);
                Component component = Transform_Child.gameObject.GetComponent(type);
                if (component == null) { component = Transform_Child.gameObject.AddComponent(GetType(type)); }
                Out(component);
            });
            RegFunction("SubGet", (T) =>
            {
                Out(Transform_Child.GetComponent(Vstring(-1)));
            });
            // 隐藏
            RegFunction("Hide", (T) => {
                // Transform_Child_Param() expects no value argument, so any second argument is the
                // child path: t:Hide() hides t, t:Hide("Icon") hides the child.
                Transform_Child_Param().gameObject.SetActive(false);
            });
            // 显示
            RegFunction("Show", (T) => {
                Transform_Child_Param().gameObject.SetActive(true);
            });

            RegFunction("SetText", (T) =>
            {
                Transform_Text(Vstring(-1));
            });
            // The last argument is a Texture2D or an asset key in the "image" group. A loaded
            // Sprite is assigned as is; a texture is wrapped in a new Sprite covering its whole
            // area with a centred pivot. A SpriteRenderer on the target takes priority over a UI
            // Image.
            RegFunction("SetImage", (T) =>
            {
                // 第一个参数为路径
                Texture2D tex = Vobject(-1) as Texture2D;
                SpriteRenderer sr = Transform_Child.GetComponent<SpriteRenderer>();
                if (tex == null)
                {
                    string key = ToLua.ToString(TryCatch.L, -1);
                    if (key != null && key != string.Empty)
                    {
                        UnityEngine.Object loadedAsset = ResourceManager.LoadAsset<UnityEngine.Object>("image", key);
                        if (loadedAsset is Sprite)
                        {
                            if (sr)
                            {
                                sr.sprite = loadedAsset as Sprite;
                            }
                            else
                            {
                                Transform_Child.GetComponent<Image>().sprite = loadedAsset as Sprite;
                            }
                            return;
                        }
                        else
                        {
                            tex = loadedAsset as Texture2D;
                        }
                    }
                }
                if (sr)
                {
                    sr.sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
                }
                else
                {
                    Transform_Child.GetComponent<Image>().sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
                }
            });

        }
        RegVar("text", (T) => {
            Out(Transform_Text());
        }, (T) => {
            Transform_Text(Vstring(-1));
        });
        // The getter returns 0 when no UILanguage is present; the setter adds one if needed,
        // stores the id and calls Reset.
        RegVar("text_id", (T) => {
            UILanguage language = Self<Transform>().GetComponent<UILanguage>();
            Out(language ? language.id : 0);
        }, (T) => {
            UILanguage language = Self<Transform>().GetComponent<UILanguage>();
            if (!language) { language = Self<Transform>().gameObject.AddComponent<UILanguage>();}
            language.id = Vint(-1);
            language.Reset();
        });
        RegVar("interactable", (T) =>
        {
            Out(Self<Transform>().GetComponent<Selectable>().interactable);
        }, (T) =>
        {
            Self<Transform>().GetComponent<Selectable>().interactable = Vbool(-1);
        });
        // localPosition returns a copy, so each setter edits one axis of a local Vector3 and
        // assigns it back; assigning the axis on the property itself would not compile.
        RegVar("x", (T) =>
        {
            Out(Self<Transform>().localPosition.x);
        }, (T) =>
        {
            Transform transform = Self<Transform>();
            Vector3 v = transform.localPosition; v.x = Vfloat(-1);
            transform.localPosition = v;
        });
        RegVar("y", (T) =>
        {
            Out(Self<Transform>().localPosition.y);
        }, (T) =>
        {
            Transform transform = Self<Transform>();
            Vector3 v = transform.localPosition; v.y = Vfloat(-1);
            transform.localPosition = v;
        });
        RegVar("z", (T) =>
        {
            Out(Self<Transform>().localPosition.z);
        }, (T) =>
        {
            Transform transform = Self<Transform>();
            Vector3 v = transform.localPosition; v.z = Vfloat(-1);
            transform.localPosition = v;
        });
        // width and height read and write sizeDelta, which matches the rect's size only when the
        // anchors coincide; rect gives the laid-out size.
        RegVar("width", (T) =>
        {
            Out(Self<RectTransform>().sizeDelta.x);
        }, (T) =>
        {
            RectTransform transform = Self<RectTransform>();
            transform.sizeDelta = new Vector2(Vfloat(-1), transform.sizeDelta.y);
        });
        RegVar("height", (T) =>
        {
            Out(Self<RectTransform>().sizeDelta.y);
        }, (T) =>
        {
            RectTransform transform = Self<RectTransform>();
            transform.sizeDelta = new Vector2(transform.sizeDelta.x, Vfloat(-1));
        });
        RegVar("size", (T) =>
        {
            Out(Self<RectTransform>().sizeDelta);
        }, (T) =>
        {
            RectTransform transform = Self<RectTransform>();
            transform.sizeDelta = ToLua.ToVector2(TryCatch.L, 2);
        });
        RegVar("rect", (T) =>
        {
            Out(Self<RectTransform>().rect);
        }, null);
        // Reads only x. The setter writes a uniform scale, e.g. t.scale = 2 gives (2, 2, 1),
        // copies it to every ParticleSystem under t including t itself, and does nothing when the
        // value is unchanged.
        RegVar("scale", (T) =>
        {
            Out(Self<Transform>().localScale.x);
        }, (T) =>
        {
            Transform transform = Self<Transform>();
            Vector3 v = Vector3.one * Vfloat(-1); v.z = 1.0f;
            if (v != transform.localScale)
            {
                transform.localScale = v;
                ParticleSystem[] particles = transform.GetComponentsInChildren<ParticleSystem>();
                for (int i = 0; i < particles.Length; ++i)
                {
                    particles[i].transform.localScale = v;
                }
            }
        });
        lua.EndClass();

        // These versions act on the component's own GameObject and take no child path.
        BeginClass(typeof(Component), typeof(UnityEngine.Object), null); {
            RegFunction("SetActive", (T) => {
                Self<Component>().gameObject.SetActive(Vbool(-1));
            });
            // 隐藏
            RegFunction("Hide", (T) => {
                Self<Component>().gameObject.SetActive(false);
            });
            // 显示
            RegFunction("Show", (T) => {
                Self<Component>().gameObject.SetActive(true);
            });
        }
        RegVar("activeSelf", (T) =>
        {
            Out(Self<Component>().gameObject.activeSelf);
        }, null);
        // Event members are write-only; each stores a Lua function on the object's
        // PointerEventListener.
        RegVar("onClick", null, (T) =>
        {
            Transform_PointerEventListener.onClick = Vfunction(-1);
        });
        RegVar("onDown", null, (T) =>
        {
            Transform_PointerEventListener.onDown = Vfunction(-1);
        });
        RegVar("onUp", null, (T) =>
        {
            Transform_PointerEventListener.onUp = Vfunction(-1);
        });
        RegVar("onBeginDrag", null, (T) =>
        {
            Transform_PointerEventListener.onBeginDrag = Vfunction(-1);
        });
        RegVar("onDrag", null, (T) =>
        {
            Transform_PointerEventListener.onDrag = Vfunction(-1);
        });
        RegVar("onEndDrag", null, (T) =>
        {
            Transform_PointerEventListener.onEndDrag = Vfunction(-1);
        });
        RegVar("onMove", null, (T) =>
        {
            // Also accepts a boolean: true clears the stored function, false destroys the
            // OnMoveFunc component on the same object.
            LuaTypes types = LuaDLL.lua_type(TryCatch.L, -1);
            if (types == LuaTypes.LUA_TBOOLEAN)
            {
                if (Vbool(-1)) { Transform_PointerEventListener.onMove = null; }
                else { UnityEngine.Object.Destroy(Self<Transform>().GetComponent<OnMoveFunc>()); }
            }
            else
            {
                Transform_PointerEventListener.onMove = Vfunction(-1);
            }
        });
        RegVar("callback", null, (T) =>
        {
            Self<Component>().GetComponent<LuaCallback>().func = Vfunction(2);
        });
        RegVar("material", (T) =>
        {
            Out(Self<Graphic>().material);
        }, (T) =>
        {
            // A Material in slot 2 is used directly; otherwise the last argument is an asset name
            // in the "material" group, and a nil or empty name assigns null.
            Material m = Vobject(2) as Material;
            if (m) { Self<Graphic>().material = m; return; }
            string v = ToLua.ToString(TryCatch.L, -1);
            if (!string.IsNullOrEmpty(v))
            {
                m = ResourceManager.LoadAsset<Material>("material", v);
            }
            Self<Graphic>().material = m;
        });
        // Getter and setter try SpriteRenderer, then TextMesh, then Graphic; the first component
        // found decides.
        RegVar("color", (T) =>
        {
            SpriteRenderer sr = Self<SpriteRenderer>();
            if (sr)
            {
                Out(sr.color);
                return;
            }
            TextMesh text = Self<TextMesh>();
            if (text)
            {
                Out(text.color);
                return;
            }
            Out(Self<Graphic>().color);
        }, (T) =>
        {
            SpriteRenderer sr = Self<SpriteRenderer>();
            if (sr)
            {
                sr.color = ToLua.ToColor(TryCatch.L, 2);
                return;
            }
            TextMesh text = Self<TextMesh>();
            if (text)
            {
                text.color = ToLua.ToColor(TryCatch.L, 2);
                return;
            }
            Self<Graphic>().color = ToLua.ToColor(TryCatch.L, 2);
        });

        lua.EndClass();
        lua.EndModule();
        lua.EndModule();
    }

    /// <summary>
    /// Looks in map, then Type.GetType, then each cached referenced assembly in order; the first
    /// match wins and the result, null included, is stored. Names must be namespace-qualified, e.g.
    /// "UnityEngine.Vector3".
    /// </summary>
    public static Type GetType(string typeName)
    {
        Type t;
        if (!map.TryGetValue(typeName, out t))
        {
            t = System.Type.GetType(typeName);
            if (t == null)
            {
                if (list.Count == 0) {
                    Assembly assembly = Assembly.GetExecutingAssembly();
                    AssemblyName[] names = assembly.GetReferencedAssemblies();
                    foreach (AssemblyName assemblyName in names) {
                        list.Add(Assembly.Load(assemblyName));
                    }
                }
                foreach (Assembly assembly in list) {
                    t = assembly.GetType(typeName); if (t != null) { break; }
                }
            }
            map.Add(typeName, t);
        }
        return t;
    }

    /// <summary>
    /// Replaces every '_' with '.' to get the type name, then registers a Cs_ class whose members
    /// all dispatch through reflection. Only public members declared on the type itself are listed;
    /// the base type goes to BeginClass. An unresolved name registers nothing.
    /// </summary>
    public static void RegisterClass(string name)
    {
        string typeName = name.Replace('_', '.');
        Type type = GetType(typeName);
        if (type != null)
        {
            Util.Log("register class " + name);
            lua.BeginModule(null);
            const BindingFlags flags = BindingFlags.Public
                    | BindingFlags.DeclaredOnly
                    | BindingFlags.Static
                    | BindingFlags.Instance
                    ;
            BeginClass(type, type.BaseType, "Cs_" + name);
            // Both construct an instance, so Cs.X(...) and Cs.X.New(...) work alike.
            RegFunction("__call", ManualFunction_Call);
            RegFunction("New", ManualFunction_Call);
            MethodInfo[] methods = type.GetMethods(flags);
            string lastName = string.Empty;
            foreach (MethodInfo m in methods)
            {
                // Property accessors and operators carry special names and are skipped. A name
                // equal to the previous one is skipped, so adjacent overloads share one entry and
                // InvokeMember picks among them from the runtime arguments.
                if (m.IsSpecialName) { continue; }
                if (lastName == m.Name) { continue; }
                RegFunction(m.Name, ManualFunction_RegFunc, m.IsStatic);
                lastName = m.Name;
            }
            FieldInfo[] fields = type.GetFields(flags);
            foreach (FieldInfo f in fields)
            {
                RegVar(f.Name, ManualFunction_RegVarGetField, ManualFunction_RegVarSetField, f.IsStatic);
            }
            PropertyInfo[] properties = type.GetProperties(flags);
            foreach (PropertyInfo p in properties)
            {
                // Only public accessors are returned, so a property with a private setter becomes
                // read-only; a public property has at least one public accessor, from which
                // isStatic is read.
                MethodInfo getter = p.GetGetMethod();
                MethodInfo setter = p.GetSetMethod();
                bool isStatic = getter != null ? getter.IsStatic : setter.IsStatic;
                RegVar(p.Name,
                    getter == null ? null : ManualFunction_RegVarGetProperty,
                    setter == null ? null : ManualFunction_RegVarSetProperty,
                    isStatic
                );
            }
            RegFunction("__tostring", (T) => { Out(T.type.ToString()); });
            lua.EndClass();
            lua.EndModule();
        }
    }
    
    /// <summary>
    /// Converts slots pos through the top into an object array, e.g. top 4 and pos 2 give three
    /// arguments. Returns null when there are none, which InvokeMember treats as no arguments.
    /// </summary>
    public static object[] LuaToParams(int pos)
    {
        int argCount = ArgsCount() - pos + 1;
        if (argCount > 0)
        {
            List<object> list = new List<object>(argCount);
            object paramObj = null;
            while (argCount > 0)
            {
                LuaToParamFunc invoke = null;
                LuaTypes types = LuaDLL.lua_type(TryCatch.L, pos);
                if (types == LuaTypes.LUA_TTABLE)
                {
                    // A table whose first element is a paramMap marker is read as a typed argument
                    // {marker, value}; any other table falls through to ToVarObject unchanged.
                    LuaDLL.lua_rawgeti(TryCatch.L, pos, 1);
                    // lua_isstring is true for numbers too, so a plain array like {1, 2} yields
                    // the marker "1", finds no entry and is converted as an ordinary table.
                    if (LuaDLL.lua_isstring(TryCatch.L, -1) > 0)
                    {
                        string str = LuaDLL.lua_tostring(TryCatch.L, -1);
                        // A marker such as "Vector3[]" or "OnClick()" collapses to its "[]" or
                        // "()" entry so one handler covers every element type or delegate name;
                        // any other string must be an exact paramMap key.
                        if (str.EndsWith("[]")) { str = "[]"; }
                        else if (str.EndsWith("()")) { str = "()"; }
                        paramMap.TryGetValue(str, out invoke);
                        if (invoke != null)
                        {
                            // Pushes the second element for the handler, which reads it at -1 and,
                            // for "[]" and "()", the unaltered marker at -2.
                            LuaDLL.lua_rawgeti(TryCatch.L, pos, 2);
                            paramObj = invoke.Invoke(TryCatch.L);
                            LuaDLL.lua_pop(TryCatch.L, 1);
                        }
                    }
                    // Pops the first element in every case, keeping the stack balanced for the
                    // next argument.
                    LuaDLL.lua_pop(TryCatch.L, 1);
                }
                if (invoke == null)
                {
                    paramObj = ToLua.ToVarObject(TryCatch.L, pos);
                }
                list.Add(paramObj);
                --argCount;
                ++pos;
            }
            return list.ToArray();
        }
        return null;
    }

    public static void ManualFunction_Call(TryCatchInfo T)
    {
        // Slot 1 holds the class table in Cs.X(...) and Cs.X:New(...), and the first argument in
        // Cs.X.New(...).
        LuaDLL.lua_getglobal(TryCatch.L, "Cs_" + T.type.FullName.Replace('.', '_'));
        // Comparing slot 1 with the global class table decides where arguments start:
        // Cs.UnityEngine_Vector3(1, 2, 3) starts them at slot 2.
        bool classAtFirst = LuaDLL.lua_rawequal(TryCatch.L, 1, -1) != 0;
        LuaDLL.lua_pop(TryCatch.L, 1);
        Out(T.type.InvokeMember(null, BindingFlags.CreateInstance, null, null, LuaToParams(classAtFirst ? 2 : 1)));
    }

    /// <summary>
    /// Static calls take arguments from slot 1; instance calls start at slot 2 and pass T.Self as
    /// the target.
    /// </summary>
    public static void ManualFunction_RegFunc(TryCatchInfo T)
    {
        Out(T.type.InvokeMember(T.name, BindingFlags.InvokeMethod, null, T.Self, LuaToParams(T.isStatic ? 1 : 2)));
    }

    public static void ManualFunction_RegVarGetField(TryCatchInfo T)
    {
        Out(T.type.InvokeMember(T.name, BindingFlags.GetField, null, T.Self, null));
    }

    public static void ManualFunction_RegVarSetField(TryCatchInfo T)
    {
        // LuaToParams(ArgsCount()) converts only the last stack value, giving the single-element
        // array a set needs.
        T.type.InvokeMember(T.name, BindingFlags.SetField, null, T.Self, LuaToParams(ArgsCount()));
    }

    public static void ManualFunction_RegVarGetProperty(TryCatchInfo T)
    {
        Out(T.type.InvokeMember(T.name, BindingFlags.GetProperty, null, T.Self, null));
    }

    public static void ManualFunction_RegVarSetProperty(TryCatchInfo T)
    {
        T.type.InvokeMember(T.name, BindingFlags.SetProperty, null, T.Self, LuaToParams(ArgsCount()));
    }

    /// <summary>
    /// paramCount is the number of value arguments after the optional path. More than 1 +
    /// paramCount values makes slot 2 a path for Transform.Find; a nil or empty path keeps self,
    /// and a path matching no child yields null.
    /// </summary>
    public static Transform Transform_Child_Param(int paramCount = 0)
    {
        Transform t = Self<Transform>();
        if (ArgsCount() > (1 + paramCount))
        {
            string v = ToLua.ToString(TryCatch.L, 2);
            if (v != null && v != string.Empty) { t = t.Find(v); }
        }
        return t;
    }

    /// <summary>
    /// For one value argument: t:SetText("hi") targets t, t:SetText("Label", "hi") targets
    /// t.Find("Label").
    /// </summary>
    public static Transform Transform_Child
    {
        get
        {
            return Transform_Child_Param(1);
        }
    }

    /// <summary>
    /// Finds or adds a PointerEventListener on the transform of the object in slot 1, so all
    /// handlers for that object share one listener.
    /// </summary>
    public static PointerEventListener Transform_PointerEventListener
    {
        get
        {
            Transform t = Self<Component>().transform;
            PointerEventListener p = t.GetComponent<PointerEventListener>();
            return p != null ? p : t.gameObject.AddComponent<PointerEventListener>();
        }
    }


    /// <summary>
    /// Reads when text is null and writes otherwise, trying Text, then InputField, then TextMesh on
    /// Transform_Child; "" still counts as a write. Writes, a missing target and a target with none
    /// of the three return string.Empty.
    /// </summary>
    public static string Transform_Text(string text = null)
    {
        Transform t = Transform_Child;
        if (t != null)
        {
            Text _text = t.GetComponent<Text>();
            if (_text == null)
            {
                InputField inputField = t.GetComponent<InputField>();
                if (inputField != null)
                {
                    if (text != null) { inputField.text = text; }
                    else { return inputField.text; }
                }
                else
                {
                    TextMesh textMesh = t.GetComponent<TextMesh>();
                    if (textMesh)
                    {
                        if (text != null) { textMesh.text = text; }
                        else { return textMesh.text; }
                    }
                }
            }
            else
            {
                if (text != null) { _text.text = text; }
                else { return _text.text; }
            }
        }
        return string.Empty;
    }
}
