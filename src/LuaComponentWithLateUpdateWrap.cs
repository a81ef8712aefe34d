/*
 * Registers LuaComponentWithLateUpdate for Lua with LuaComponent as its base, adding only equality
 * and string conversion.
 */
using System;
using LuaInterface;

/// <summary>
/// Lua binding for LuaComponentWithLateUpdate; its members come from LuaComponent, the base.
/// </summary>
public class LuaComponentWithLateUpdateWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(LuaComponentWithLateUpdate), typeof(LuaComponent));
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object x = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object y = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// Unity's overloaded == operator, so a destroyed object compares equal to nil;
			// ToObject, unlike CheckObject, accepts nil in either slot.
			bool value = x == y;
			LuaDLL.lua_pushboolean(L, value);
			result = 1;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception);
		}
		return result;
	}
}
