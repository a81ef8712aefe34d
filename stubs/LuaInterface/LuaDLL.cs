// Replacement for ToLua's LuaDLL (namespace LuaInterface): the stack calls the project uses, each
// handed to the native Lua 5.4 of the KeraLua package. Errors are never raised with longjmp from
// C#: .NET aborts once a longjmp has crossed managed frames and an exception is thrown later, so
// luaL_throw and toluaL_exception leave the message with LuaState, and the Lua closure around every
// C# function raises it with Lua's own error.
using System;
using System.Text;
using KeraLua;

namespace LuaInterface
{
    public delegate int LuaCSFunction(IntPtr L);

    [AttributeUsage(AttributeTargets.Method)]
    public class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type)
        {
        }
    }

    public enum LuaTypes
    {
        LUA_TNONE = -1,
        LUA_TNIL = 0,
        LUA_TBOOLEAN = 1,
        LUA_TLIGHTUSERDATA = 2,
        LUA_TNUMBER = 3,
        LUA_TSTRING = 4,
        LUA_TTABLE = 5,
        LUA_TFUNCTION = 6,
        LUA_TUSERDATA = 7,
        LUA_TTHREAD = 8,
    }

    public enum LuaGCOptions
    {
        LUA_GCSTOP = 0,
        LUA_GCRESTART = 1,
        LUA_GCCOLLECT = 2,
        LUA_GCCOUNT = 3,
        LUA_GCCOUNTB = 4,
        LUA_GCSTEP = 5,
    }

    public static class LuaIndexes
    {
        public const int LUA_REGISTRYINDEX = (int)LuaRegistry.Index;
    }

    public class LuaException : Exception
    {
        public LuaException(string msg) : base(msg)
        {
        }
    }

    public static class LuaDLL
    {
        public static Lua Get(IntPtr L)
        {
            return Lua.FromIntPtr(L);
        }

        public static int lua_gettop(IntPtr L) { return Get(L).GetTop(); }
        public static void lua_pop(IntPtr L, int n) { Get(L).Pop(n); }
        public static void lua_pushvalue(IntPtr L, int idx) { Get(L).PushCopy(idx); }
        public static LuaTypes lua_type(IntPtr L, int idx) { return (LuaTypes)Get(L).Type(idx); }
        public static void lua_pushnil(IntPtr L) { Get(L).PushNil(); }
        public static void lua_pushboolean(IntPtr L, bool b) { Get(L).PushBoolean(b); }
        public static void lua_pushinteger(IntPtr L, long n) { Get(L).PushInteger(n); }
        public static void lua_pushnumber(IntPtr L, double n) { Get(L).PushNumber(n); }
        public static double lua_tonumber(IntPtr L, int idx) { return Get(L).ToNumber(idx); }
        public static bool lua_toboolean(IntPtr L, int idx) { return Get(L).ToBoolean(idx); }
        public static int lua_isstring(IntPtr L, int idx) { return Get(L).IsStringOrNumber(idx) ? 1 : 0; }
        public static void lua_getglobal(IntPtr L, string name) { Get(L).GetGlobal(name); }
        public static void lua_rawset(IntPtr L, int idx) { Get(L).RawSet(idx); }
        public static int lua_rawequal(IntPtr L, int idx1, int idx2) { return Get(L).RawEqual(idx1, idx2) ? 1 : 0; }
        public static void lua_rawgeti(IntPtr L, int idx, long n) { Get(L).RawGetInteger(idx, n); }

        public static void lua_pushstring(IntPtr L, string s)
        {
            if (s == null)
            {
                lua_pushnil(L);
                return;
            }
            Get(L).PushBuffer(Encoding.UTF8.GetBytes(s));
        }

        /// <summary>
        /// A string or a number as text (numbers are converted in place, as in Lua); null for
        /// anything else.
        /// </summary>
        public static string lua_tostring(IntPtr L, int idx)
        {
            Lua lua = Get(L);
            if (!lua.IsStringOrNumber(idx))
            {
                return null;
            }
            return Encoding.UTF8.GetString(lua.ToBuffer(idx, false));
        }

        public static double luaL_checknumber(IntPtr L, int idx)
        {
            if (lua_type(L, idx) != LuaTypes.LUA_TNUMBER)
            {
                throw ToLua.ArgError(L, idx, "number");
            }
            return lua_tonumber(L, idx);
        }

        public static int luaL_checkinteger(IntPtr L, int idx)
        {
            Lua lua = Get(L);
            double n = lua.ToNumber(idx);
            if (!lua.IsNumber(idx) || n != Math.Floor(n))
            {
                throw ToLua.ArgError(L, idx, "integer");
            }
            return (int)n;
        }

        public static bool luaL_checkboolean(IntPtr L, int idx)
        {
            if (lua_type(L, idx) != LuaTypes.LUA_TBOOLEAN)
            {
                throw ToLua.ArgError(L, idx, "boolean");
            }
            return lua_toboolean(L, idx);
        }

        public static int luaL_throw(IntPtr L, string msg)
        {
            LuaState.RaiseError(msg);
            return 0;
        }

        public static int toluaL_exception(IntPtr L, Exception e, string msg = null)
        {
            LuaState.RaiseError(msg ?? e.Message);
            return 0;
        }

        /// <summary>
        /// Pushes "bad argument #n (msg)" and returns non-zero; nothing is raised.
        /// </summary>
        public static int tolua_argerror(IntPtr L, int narg, string msg)
        {
            lua_pushstring(L, "bad argument #" + narg + " (" + msg + ")");
            return 1;
        }

        /// <summary>
        /// Replaces the object on top with a proxy whose [k] calls get(obj, k). set is not used: the
        /// only caller passes null.
        /// </summary>
        public static void tolua_bindthis(IntPtr L, LuaCSFunction get, LuaCSFunction set)
        {
            LuaState state = LuaState.Get(L);
            Lua lua = Get(L);
            int obj = lua.GetTop();
            state.PushHelper(L, "bindthis");
            lua.PushCopy(obj);
            state.PushFunction(L, get);
            lua.Call(2, 1);
            lua.Replace(obj);
        }

        public static int luaopen_pb(IntPtr L) { return OpenEmpty(L); }
        public static int luaopen_cjson(IntPtr L) { return OpenEmpty(L); }
        public static int luaopen_cjson_safe(IntPtr L) { return OpenEmpty(L); }
        public static int luaopen_socket_core(IntPtr L) { return OpenEmpty(L); }
        public static int luaopen_mime_core(IntPtr L) { return OpenEmpty(L); }

        // The native modules are not part of this replacement; each opens as an empty table.
        static int OpenEmpty(IntPtr L)
        {
            Get(L).NewTable();
            return 1;
        }
    }
}
