// Replacement for ToLua's object translation (namespace LuaInterface): C# values to and from the Lua
// stack of a LuaState over KeraLua.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using UnityEngine;

namespace LuaInterface
{
    public static class ToLua
    {
        internal static LuaException ArgError(IntPtr L, int idx, string expected)
        {
            string got = LuaDLL.lua_type(L, idx) == LuaTypes.LUA_TNONE ? "no value" : LuaDLL.Get(L).TypeName(idx);
            return new LuaException("bad argument #" + idx + " (" + expected + " expected, got " + got + ")");
        }

        /// <summary>
        /// nil, booleans, numbers, strings (a LuaByteBuffer's bytes too), a LuaFunction or LuaTable as
        /// itself, and any other object as userdata with the class table of its type or nearest
        /// registered base; the same object gives the same userdata.
        /// </summary>
        public static void Push(IntPtr L, object o)
        {
            if (o == null)
            {
                LuaDLL.lua_pushnil(L);
                return;
            }
            switch (o)
            {
                case bool b: LuaDLL.lua_pushboolean(L, b); return;
                case string s: LuaDLL.lua_pushstring(L, s); return;
                case LuaByteBuffer bb: LuaDLL.Get(L).PushBuffer(bb.buffer); return;
                case LuaBaseRef r: LuaState.Get(L).PushRef(L, r.reference); return;
                case Enum _: break;
                case sbyte _: case byte _: case short _: case ushort _: case int _: case uint _: case long _: case char _:
                    LuaDLL.lua_pushinteger(L, Convert.ToInt64(o)); return;
                case ulong _: case float _: case double _: case decimal _:
                    LuaDLL.lua_pushnumber(L, Convert.ToDouble(o)); return;
            }
            LuaState.Get(L).PushObject(L, o);
        }

        public static void PushObject(IntPtr L, object o)
        {
            Push(L, o);
        }

        /// <summary>
        /// The same as ToVarObject; ToLua has both names.
        /// </summary>
        public static object ToObject(IntPtr L, int idx)
        {
            return ToVarObject(L, idx);
        }

        public static object ToVarObject(IntPtr L, int idx)
        {
            switch (LuaDLL.lua_type(L, idx))
            {
                case LuaTypes.LUA_TBOOLEAN: return LuaDLL.lua_toboolean(L, idx);
                case LuaTypes.LUA_TNUMBER: return LuaDLL.lua_tonumber(L, idx);
                case LuaTypes.LUA_TSTRING: return LuaDLL.lua_tostring(L, idx);
                case LuaTypes.LUA_TTABLE: return new LuaTable(L, idx);
                case LuaTypes.LUA_TFUNCTION: return new LuaFunction(L, idx);
                case LuaTypes.LUA_TUSERDATA: return LuaState.Get(L).ToObject(L, idx);
            }
            return null;
        }

        /// <summary>
        /// nil, or an object of type t; anything else is an argument error.
        /// </summary>
        public static object CheckObject(IntPtr L, int idx, Type t)
        {
            LuaTypes type = LuaDLL.lua_type(L, idx);
            if (type == LuaTypes.LUA_TNIL)
            {
                return null;
            }
            object o = type == LuaTypes.LUA_TUSERDATA ? LuaState.Get(L).ToObject(L, idx) : null;
            if (o == null || !t.IsInstanceOfType(o))
            {
                throw ArgError(L, idx, t.FullName);
            }
            return o;
        }

        public static UnityEngine.Object CheckUnityObject(IntPtr L, int idx, Type t)
        {
            return (UnityEngine.Object)CheckObject(L, idx, t);
        }

        public static string CheckString(IntPtr L, int idx)
        {
            switch (LuaDLL.lua_type(L, idx))
            {
                case LuaTypes.LUA_TNIL: return null;
                case LuaTypes.LUA_TSTRING:
                case LuaTypes.LUA_TNUMBER: return LuaDLL.lua_tostring(L, idx);
            }
            throw ArgError(L, idx, "string");
        }

        public static string ToString(IntPtr L, int idx)
        {
            return LuaDLL.lua_tostring(L, idx);
        }

        public static void CheckArgsCount(IntPtr L, int count)
        {
            int n = LuaDLL.lua_gettop(L);
            if (n != count)
            {
                throw new LuaException(string.Format("no overload for method takes '{0}' arguments", n));
            }
        }

        public static byte[] CheckByteBuffer(IntPtr L, int idx)
        {
            switch (LuaDLL.lua_type(L, idx))
            {
                case LuaTypes.LUA_TNIL: return null;
                case LuaTypes.LUA_TSTRING: return LuaDLL.Get(L).ToBuffer(idx, false);
            }
            return (byte[])CheckObject(L, idx, typeof(byte[]));
        }

        public static char[] CheckCharBuffer(IntPtr L, int idx)
        {
            string s = CheckString(L, idx);
            return s == null ? null : s.ToCharArray();
        }

        public static string[] CheckStringArray(IntPtr L, int idx)
        {
            return CheckObjectArray<string>(L, idx);
        }

        /// <summary>
        /// A table read from index 1, each value converted to T, or an array userdata of T.
        /// </summary>
        public static T[] CheckObjectArray<T>(IntPtr L, int idx)
        {
            LuaTypes type = LuaDLL.lua_type(L, idx);
            if (type == LuaTypes.LUA_TNIL)
            {
                return null;
            }
            if (type != LuaTypes.LUA_TTABLE)
            {
                return (T[])CheckObject(L, idx, typeof(T[]));
            }
            KeraLua.Lua lua = LuaDLL.Get(L);
            idx = lua.AbsIndex(idx);
            List<T> list = new List<T>();
            for (int i = 1; lua.RawGetInteger(idx, i) != KeraLua.LuaType.Nil; i++)
            {
                list.Add((T)ChangeType(ToObject(L, -1), typeof(T)));
                lua.Pop(1);
            }
            lua.Pop(1);
            return list.ToArray();
        }

        /// <summary>
        /// Converts a value read from Lua to t: numbers to any numeric type, enums from numbers, and
        /// a LuaTable to a struct through its public fields (x, y, z, w or r, g, b, a).
        /// </summary>
        public static object ChangeType(object v, Type t)
        {
            if (v == null)
            {
                return t.IsValueType ? Activator.CreateInstance(t) : null;
            }
            if (t.IsInstanceOfType(v))
            {
                return v;
            }
            if (t.IsEnum)
            {
                return Enum.ToObject(t, Convert.ToInt64(v));
            }
            LuaTable table = v as LuaTable;
            if (table != null && t.IsValueType)
            {
                object o = Activator.CreateInstance(t);
                foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    object value = table[f.Name];
                    if (value != null)
                    {
                        f.SetValue(o, ChangeType(value, f.FieldType));
                    }
                }
                return o;
            }
            return Convert.ChangeType(v, t);
        }

        public static LuaFunction ToLuaFunction(IntPtr L, int idx)
        {
            return LuaDLL.lua_type(L, idx) == LuaTypes.LUA_TFUNCTION ? new LuaFunction(L, idx) : null;
        }

        public static LuaFunction CheckLuaFunction(IntPtr L, int idx)
        {
            LuaTypes type = LuaDLL.lua_type(L, idx);
            if (type != LuaTypes.LUA_TNIL && type != LuaTypes.LUA_TFUNCTION)
            {
                throw ArgError(L, idx, "function");
            }
            return ToLuaFunction(L, idx);
        }

        public static LuaTable CheckLuaTable(IntPtr L, int idx)
        {
            switch (LuaDLL.lua_type(L, idx))
            {
                case LuaTypes.LUA_TNIL: return null;
                case LuaTypes.LUA_TTABLE: return new LuaTable(L, idx);
            }
            throw ArgError(L, idx, "table");
        }

        public static Vector2 ToVector2(IntPtr L, int idx)
        {
            return (Vector2)ChangeType(ToObject(L, idx), typeof(Vector2));
        }

        public static Vector4 ToVector4(IntPtr L, int idx)
        {
            return (Vector4)ChangeType(ToObject(L, idx), typeof(Vector4));
        }

        public static Color ToColor(IntPtr L, int idx)
        {
            return (Color)ChangeType(ToObject(L, idx), typeof(Color));
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int op_ToString(IntPtr L)
        {
            object o = ToObject(L, 1);
            LuaDLL.lua_pushstring(L, o == null ? "null" : o.ToString());
            return 1;
        }
    }

    public static class TypeChecker
    {
        /// <summary>
        /// Whether the values from first on can be read as types, one each.
        /// </summary>
        public static bool CheckTypes(IntPtr L, int first, params Type[] types)
        {
            for (int i = 0; i < types.Length; i++)
            {
                if (!CheckType(L, first + i, types[i]))
                {
                    return false;
                }
            }
            return true;
        }

        // Only what the wraps ask about (string, byte[] and object types): nil for any reference
        // type, a string for string or byte[], a userdata for the type of its object.
        static bool CheckType(IntPtr L, int idx, Type t)
        {
            switch (LuaDLL.lua_type(L, idx))
            {
                case LuaTypes.LUA_TNIL: return !t.IsValueType;
                case LuaTypes.LUA_TSTRING: return t == typeof(string) || t == typeof(byte[]);
                case LuaTypes.LUA_TUSERDATA: return t.IsInstanceOfType(LuaState.Get(L).ToObject(L, idx));
            }
            return false;
        }
    }
}
