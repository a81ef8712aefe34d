// Replacement for ToLua's LuaState (namespace LuaInterface) over the KeraLua package: one Lua 5.4
// state, modules and class tables for the C# types that the wraps register, the objects pushed to
// Lua, and script loading through LuaFileUtils.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using KeraLua;

namespace LuaInterface
{
    public class LuaState
    {
        // Class tables are the metatables of the userdata of their type. Members live in the table
        // itself (functions), in .get/.set (vars) and along .base; .index answers the keys the
        // class does not hold and .geti integer keys. A C# function reports an error by returning
        // the sentinel and the message, which check raises with Lua's own error.
        const string Helpers = @"
local sentinel, gc = ...
local rawget, setmetatable, error, select, tostring, type = rawget, setmetatable, error, select, tostring, type
local H = {}
local function check(...)
    if (...) == sentinel then error(select(2, ...), 0) end
    return ...
end
function H.wrap(f)
    return function(...) return check(f(...)) end
end
local function lookup(ct, obj, k, static)
    local c = ct
    while c do
        local v = rawget(c, k)
        if v ~= nil then return true, v end
        local g = rawget(c, '.get')[k]
        if g then
            if static then return true, g() end
            return true, g(obj)
        end
        c = rawget(c, '.base')
    end
    local f = rawget(ct, '.index')
    if f then return true, f(obj, k) end
    return false
end
local function assign(ct, obj, k, v, static)
    local c = ct
    while c do
        local s = rawget(c, '.set')[k]
        if s then
            if static then s(v) else s(obj, v) end
            return
        end
        c = rawget(c, '.base')
    end
    error('field or property ' .. tostring(k) .. ' does not exist or is read-only', 3)
end
function H.newclass(name)
    local ct = { ['.get'] = {}, ['.set'] = {}, __gc = gc }
    ct.__index = function(obj, k)
        if type(k) == 'number' then
            local c = ct
            while c do
                local g = rawget(c, '.geti')
                if g then return g(obj, k) end
                c = rawget(c, '.base')
            end
        else
            local found, v = lookup(ct, obj, k)
            if found then return v end
        end
        error('field or property ' .. tostring(k) .. ' does not exist in ' .. name, 2)
    end
    ct.__newindex = function(obj, k, v) assign(ct, obj, k, v) end
    return setmetatable(ct, {
        __index = function(t, k)
            local found, v = lookup(ct, t, k, true)
            if found then return v end
            error('field or property ' .. tostring(k) .. ' does not exist in ' .. name, 2)
        end,
        __newindex = function(t, k, v) assign(ct, t, k, v, true) end,
        __call = function(t, ...)
            local f = rawget(ct, '__call')
            if not f then error(name .. ' is not callable', 2) end
            return f(t, ...)
        end,
        __tostring = function() return name end,
    })
end
function H.get(t, k)
    return t[k]
end
function H.bindthis(obj, get)
    return setmetatable({}, { __index = function(_, k) return get(obj, k) end })
end
function H.searcher(load)
    package.searchers = { package.searchers[1], function(name) return load(name) end }
end
return H
";

        static readonly Dictionary<IntPtr, LuaState> states = new Dictionary<IntPtr, LuaState>();
        static string pending;

        public readonly IntPtr L;
        readonly Lua lua;
        readonly List<KeraLua.LuaFunction> keep = new List<KeraLua.LuaFunction>();
        readonly Dictionary<LuaCSFunction, int> functions = new Dictionary<LuaCSFunction, int>();
        readonly Dictionary<Type, int> classes = new Dictionary<Type, int>();
        readonly Dictionary<object, int> objectIds = new Dictionary<object, int>(ReferenceEqualityComparer.Instance);
        readonly Dictionary<int, object> objects = new Dictionary<int, object>();
        readonly Dictionary<object, object> enums = new Dictionary<object, object>();
        readonly List<int> modules = new List<int>();
        readonly System.Collections.Concurrent.ConcurrentQueue<int> released = new System.Collections.Concurrent.ConcurrentQueue<int>();
        readonly int helpers;
        readonly int sentinel;
        readonly int userdatas;
        int nextId;
        int currentClass = -1;
        bool preloading;

        public LuaState()
        {
            lua = new Lua();
            L = lua.Handle;
            states[L] = this;

            lua.NewTable();
            sentinel = lua.Ref(LuaRegistry.Index);
            lua.NewTable();
            lua.NewTable();
            lua.PushString("v");
            lua.SetField(-2, "__mode");
            lua.SetMetaTable(-2);
            userdatas = lua.Ref(LuaRegistry.Index);

            if (lua.LoadString(Helpers, "=LuaState") != LuaStatus.OK)
            {
                throw new LuaException(lua.ToString(-1, false));
            }
            lua.RawGetInteger(LuaRegistry.Index, sentinel);
            lua.PushCFunction(Keep(Collect));
            lua.Call(2, 1);
            helpers = lua.Ref(LuaRegistry.Index);

            PushHelper(L, "searcher");
            PushFunction(L, Search);
            lua.Call(1, 0);

            BeginClass(typeof(Array), typeof(object));
            RegFunction(".geti", ArrayGet);
            RegVar("Length", ArrayLength, null);
            EndClass();
        }

        public static LuaState Get(IntPtr L)
        {
            LuaState state;
            if (!states.TryGetValue(L, out state))
            {
                states.TryGetValue(Lua.FromIntPtr(L).MainThread.Handle, out state);
            }
            return state;
        }

        /// <summary>
        /// Leaves msg to be raised as a Lua error when the running C# function returns.
        /// </summary>
        public static void RaiseError(string msg)
        {
            pending = msg ?? "error";
        }

        KeraLua.LuaFunction Keep(KeraLua.LuaFunction f)
        {
            keep.Add(f);
            return f;
        }

        static int Dispatch(LuaCSFunction f, IntPtr L)
        {
            int n;
            try
            {
                n = f(L);
            }
            catch (Exception e)
            {
                pending = pending ?? e.Message;
                n = 0;
            }
            if (pending == null)
            {
                return n;
            }
            string msg = pending;
            pending = null;
            Lua l = Lua.FromIntPtr(L);
            l.SetTop(0);
            l.RawGetInteger(LuaRegistry.Index, Get(L).sentinel);
            LuaDLL.lua_pushstring(L, msg);
            return 2;
        }

        internal void PushHelper(IntPtr L, string name)
        {
            Lua l = Lua.FromIntPtr(L);
            l.RawGetInteger(LuaRegistry.Index, helpers);
            l.GetField(-1, name);
            l.Remove(-2);
        }

        /// <summary>
        /// Pushes f as a Lua function (nil for null); the same delegate gives the same function.
        /// </summary>
        internal void PushFunction(IntPtr L, LuaCSFunction f)
        {
            if (f == null)
            {
                Lua.FromIntPtr(L).PushNil();
                return;
            }
            int r;
            if (!functions.TryGetValue(f, out r))
            {
                PushHelper(this.L, "wrap");
                lua.PushCFunction(Keep(p => Dispatch(f, p)));
                lua.Call(1, 1);
                r = lua.Ref(LuaRegistry.Index);
                functions[f] = r;
            }
            Lua.FromIntPtr(L).RawGetInteger(LuaRegistry.Index, r);
        }

        internal void PushRef(IntPtr L, int reference)
        {
            Lua.FromIntPtr(L).RawGetInteger(LuaRegistry.Index, reference);
        }

        internal int Ref(IntPtr L)
        {
            int r;
            while (released.TryDequeue(out r))
            {
                lua.Unref(LuaRegistry.Index, r);
            }
            return Lua.FromIntPtr(L).Ref(LuaRegistry.Index);
        }

        /// <summary>
        /// Frees a reference that a collected LuaFunction or LuaTable held; the finalizer's thread
        /// only queues it, and the next Ref on the main thread frees it.
        /// </summary>
        internal void Release(int reference)
        {
            released.Enqueue(reference);
        }

        int GetClass(Type t)
        {
            int r;
            if (!classes.TryGetValue(t, out r))
            {
                PushHelper(L, "newclass");
                lua.PushString(t.FullName);
                lua.Call(1, 1);
                r = lua.Ref(LuaRegistry.Index);
                classes[t] = r;
            }
            return r;
        }

        internal void PushObject(IntPtr L, object o)
        {
            Lua l = Lua.FromIntPtr(L);
            int id;
            if (o is Enum)
            {
                // One box per enum value, so equal values are the same userdata and compare equal.
                object box;
                if (!enums.TryGetValue(o, out box))
                {
                    enums[o] = box = o;
                }
                o = box;
            }
            if (objectIds.TryGetValue(o, out id))
            {
                l.RawGetInteger(LuaRegistry.Index, userdatas);
                l.RawGetInteger(-1, id);
                l.Remove(-2);
                if (!l.IsNil(-1))
                {
                    return;
                }
                l.Pop(1);
            }
            id = ++nextId;
            objectIds[o] = id;
            objects[id] = o;
            Marshal.WriteInt32(l.NewUserData(sizeof(int)), id);
            Type t = o.GetType();
            while (t != null && !classes.ContainsKey(t))
            {
                t = t.BaseType;
            }
            l.RawGetInteger(LuaRegistry.Index, GetClass(t ?? typeof(object)));
            l.SetMetaTable(-2);
            l.RawGetInteger(LuaRegistry.Index, userdatas);
            l.PushCopy(-2);
            l.RawSetInteger(-2, id);
            l.Pop(1);
        }

        internal object ToObject(IntPtr L, int idx)
        {
            IntPtr p = Lua.FromIntPtr(L).ToUserData(idx);
            object o;
            if (p != IntPtr.Zero && objects.TryGetValue(Marshal.ReadInt32(p), out o))
            {
                return o;
            }
            return null;
        }

        int Collect(IntPtr L)
        {
            int id = Marshal.ReadInt32(Lua.FromIntPtr(L).ToUserData(1));
            object o;
            int current;
            if (objects.TryGetValue(id, out o))
            {
                objects.Remove(id);
                if (objectIds.TryGetValue(o, out current) && current == id)
                {
                    objectIds.Remove(o);
                }
            }
            return 0;
        }

        int Search(IntPtr L)
        {
            string name = LuaDLL.lua_tostring(L, 1);
            byte[] bytes = LuaFileUtils.instance.ReadFile(name.Replace('.', '/'));
            if (bytes == null)
            {
                LuaDLL.lua_pushstring(L, "\n\tno file '" + name + "' in LuaFileUtils");
                return 1;
            }
            Lua l = Lua.FromIntPtr(L);
            if (l.LoadBuffer(bytes, "@" + name) != LuaStatus.OK)
            {
                RaiseError(LuaDLL.lua_tostring(L, -1));
            }
            return 1;
        }

        static int ArrayGet(IntPtr L)
        {
            Array a = (Array)ToLua.CheckObject(L, 1, typeof(Array));
            ToLua.Push(L, a.GetValue((int)LuaDLL.luaL_checknumber(L, 2)));
            return 1;
        }

        static int ArrayLength(IntPtr L)
        {
            LuaDLL.lua_pushinteger(L, ((Array)ToLua.CheckObject(L, 1, typeof(Array))).Length);
            return 1;
        }

        /// <summary>
        /// The standard libraries are opened by the constructor; nothing is left to start.
        /// </summary>
        public void Start()
        {
        }

        public void OpenLibs(LuaCSFunction open)
        {
            open(L);
        }

        public void LuaSetTop(int top)
        {
            lua.SetTop(top);
        }

        public void LuaGetField(int idx, string name)
        {
            lua.GetField(idx, name);
        }

        public void LuaSetField(int idx, string name)
        {
            lua.SetField(idx, name);
        }

        public void LuaGC(LuaGCOptions what)
        {
            lua.GarbageCollector((LuaGC)what, 0);
        }

        /// <summary>
        /// The path goes to LuaFileUtils as given, relative or not, unlike ToLua, which throws when
        /// the path is not a full path.
        /// </summary>
        public void AddSearchPath(string path)
        {
            LuaFileUtils.instance.AddSearchPath(path);
        }

        public void BeginModule(string name)
        {
            if (name == null)
            {
                lua.PushGlobalTable();
            }
            else
            {
                lua.RawGetInteger(LuaRegistry.Index, modules[modules.Count - 1]);
                lua.PushString(name);
                lua.RawGet(-2);
                if (lua.IsNil(-1))
                {
                    lua.Pop(1);
                    lua.NewTable();
                    lua.PushString(name);
                    lua.PushCopy(-2);
                    lua.RawSet(-4);
                }
                lua.Remove(-2);
            }
            modules.Add(lua.Ref(LuaRegistry.Index));
        }

        public void EndModule()
        {
            lua.Unref(LuaRegistry.Index, modules[modules.Count - 1]);
            modules.RemoveAt(modules.Count - 1);
        }

        /// <summary>
        /// Opens the class table of t (the same table each time t is registered) and binds it
        /// under name in the current module.
        /// </summary>
        public void BeginClass(Type t, Type baseType, string name = null)
        {
            currentClass = GetClass(t);
            if (baseType != null && baseType != t)
            {
                lua.RawGetInteger(LuaRegistry.Index, currentClass);
                lua.PushString(".base");
                lua.RawGetInteger(LuaRegistry.Index, GetClass(baseType));
                lua.RawSet(-3);
                lua.Pop(1);
            }
            if (modules.Count > 0)
            {
                lua.RawGetInteger(LuaRegistry.Index, modules[modules.Count - 1]);
                lua.PushString(name ?? t.Name);
                lua.RawGetInteger(LuaRegistry.Index, currentClass);
                lua.RawSet(-3);
                lua.Pop(1);
            }
        }

        public void EndClass()
        {
            currentClass = -1;
        }

        public void BeginPreLoad()
        {
            preloading = true;
        }

        public void EndPreLoad()
        {
            preloading = false;
        }

        public void RegFunction(string name, LuaCSFunction f)
        {
            if (preloading)
            {
                lua.GetGlobal("package");
                lua.GetField(-1, "preload");
                lua.Remove(-2);
            }
            else if (currentClass >= 0)
            {
                lua.RawGetInteger(LuaRegistry.Index, currentClass);
                name = name == "__index" ? ".index" : name;
            }
            else
            {
                lua.RawGetInteger(LuaRegistry.Index, modules[modules.Count - 1]);
            }
            lua.PushString(name);
            PushFunction(L, f);
            lua.RawSet(-3);
            lua.Pop(1);
        }

        public void RegVar(string name, LuaCSFunction get, LuaCSFunction set)
        {
            lua.RawGetInteger(LuaRegistry.Index, currentClass);
            SetVar(".get", name, get);
            SetVar(".set", name, set);
            lua.Pop(1);
        }

        void SetVar(string kind, string name, LuaCSFunction f)
        {
            if (f != null)
            {
                lua.PushString(kind);
                lua.RawGet(-2);
                lua.PushString(name);
                PushFunction(L, f);
                lua.RawSet(-3);
                lua.Pop(1);
            }
        }

        public object[] DoFile(string fileName)
        {
            byte[] bytes = LuaFileUtils.instance.ReadFile(fileName);
            if (bytes == null)
            {
                throw new LuaException("cannot open " + fileName);
            }
            return Run(bytes, "@" + fileName);
        }

        public object[] LuaDoString(string chunk, string chunkName = "LuaDoString")
        {
            return Run(System.Text.Encoding.UTF8.GetBytes(chunk), chunkName);
        }

        object[] Run(byte[] chunk, string chunkName)
        {
            int top = lua.GetTop();
            if (lua.LoadBuffer(chunk, chunkName) != LuaStatus.OK)
            {
                string msg = LuaDLL.lua_tostring(L, -1);
                lua.SetTop(top);
                throw new LuaException(msg);
            }
            return Call(L, top, 0);
        }

        /// <summary>
        /// Calls the function at top + 1 with the nargs values above it, in protected mode, and
        /// returns its results; a Lua error throws LuaException.
        /// </summary>
        internal object[] Call(IntPtr L, int top, int nargs)
        {
            Lua l = Lua.FromIntPtr(L);
            if (l.PCall(nargs, -1, 0) != LuaStatus.OK)
            {
                string msg = LuaDLL.lua_tostring(L, -1) ?? "error object is not a string";
                l.SetTop(top);
                throw new LuaException(msg);
            }
            object[] results = new object[l.GetTop() - top];
            for (int i = 0; i < results.Length; i++)
            {
                results[i] = ToLua.ToVarObject(L, top + 1 + i);
            }
            l.SetTop(top);
            return results;
        }

        /// <summary>
        /// The global function name, or null (logged when logMiss) if that global is not a function.
        /// </summary>
        public LuaFunction GetFunction(string name, bool logMiss = true)
        {
            LuaFunction func = null;
            if (lua.GetGlobal(name) == LuaType.Function)
            {
                func = new LuaFunction(L, -1);
            }
            else if (logMiss)
            {
                Debugger.LogWarning("Lua function {0} not exists", name);
            }
            lua.Pop(1);
            return func;
        }
    }
}
