// Replacement for ToLua's LuaBaseRef, LuaFunction, LuaTable and LuaByteBuffer (namespace
// LuaInterface): Lua functions and tables held from C# through references in the registry of their
// LuaState.
using System;

namespace LuaInterface
{
    /// <summary>
    /// Holds the value at idx through a reference, released once the holder is collected.
    /// </summary>
    public abstract class LuaBaseRef
    {
        internal readonly LuaState state;
        internal readonly int reference;

        internal LuaBaseRef(IntPtr L, int idx)
        {
            state = LuaState.Get(L);
            LuaDLL.lua_pushvalue(L, idx);
            reference = state.Ref(L);
        }

        ~LuaBaseRef()
        {
            state.Release(reference);
        }
    }

    public class LuaFunction : LuaBaseRef
    {
        internal LuaFunction(IntPtr L, int idx) : base(L, idx)
        {
        }

        /// <summary>
        /// Calls the function with args and returns its results; a Lua error throws LuaException.
        /// </summary>
        public object[] Call(params object[] args)
        {
            IntPtr L = state.L;
            int top = LuaDLL.lua_gettop(L);
            state.PushRef(L, reference);
            args = args ?? new object[0];
            foreach (object arg in args)
            {
                ToLua.Push(L, arg);
            }
            return state.Call(L, top, args.Length);
        }
    }

    public class LuaTable : LuaBaseRef
    {
        internal LuaTable(IntPtr L, int idx) : base(L, idx)
        {
        }

        /// <summary>
        /// Reads a field as Lua does, metatables included.
        /// </summary>
        public object this[string key]
        {
            get
            {
                IntPtr L = state.L;
                int top = LuaDLL.lua_gettop(L);
                state.PushHelper(L, "get");
                state.PushRef(L, reference);
                LuaDLL.lua_pushstring(L, key);
                object[] results = state.Call(L, top, 2);
                return results.Length > 0 ? results[0] : null;
            }
        }
    }

    public class LuaByteBuffer
    {
        public byte[] buffer;

        public LuaByteBuffer(byte[] buffer)
        {
            this.buffer = buffer;
        }

        public int Length
        {
            get { return buffer == null ? 0 : buffer.Length; }
        }
    }
}
