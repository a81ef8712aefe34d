/*
 * Declares a delegate taking a native Lua state pointer and returning an object.
 */
using System;

public delegate object LuaToParamFunc(IntPtr L);
