/*
 * Exposes UILanguage to Lua. Two static calls choose the language by number and look up a text by
 * id, and there is also an instance Reset and an instance id property. Static callbacks read their
 * arguments from slot 1 because no instance is passed, while instance callbacks take the component
 * from slot 1. Failures are caught and raised as Lua errors.
 */
using System;
using LuaInterface;
using UnityEngine;

/// <summary>
/// Lua binding for UILanguage: texts of the language table by id, the language choice, and the
/// text component showing the text of its id.
/// </summary>
public class UILanguageWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(UILanguage), typeof(MonoBehaviour));
		L.RegFunction("SetLanguageType", SetLanguageType);
		L.RegFunction("GetText", GetText);
		L.RegFunction("Reset", Reset);
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("id", get_id, set_id);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetLanguageType(IntPtr L)
	{
		int result;
		try
		{
			// This is called as UILanguage.SetLanguageType(n), so the only argument is the type
			// number.
			ToLua.CheckArgsCount(L, 1);
			// The Lua number is truncated toward zero, so 1.7 selects type 1.
			int type = (int)LuaDLL.luaL_checknumber(L, 1);
			UILanguage.SetLanguageType(type);
			result = 0;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetText(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			int id = (int)LuaDLL.luaL_checknumber(L, 1);
			// An id such as 1001.9 is truncated to 1001 before the lookup. The returned string is
			// pushed as the single result.
			string text = UILanguage.GetText(id);
			LuaDLL.lua_pushstring(L, text);
			result = 1;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Reset(IntPtr L)
	{
		int result;
		try
		{
			// ui:Reset() passes exactly one argument; ui.Reset() passes none and fails this check.
			ToLua.CheckArgsCount(L, 1);
			UILanguage uiLanguage = (UILanguage)ToLua.CheckObject(L, 1, typeof(UILanguage));
			uiLanguage.Reset();
			result = 0;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception);
		}
		return result;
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
			// UnityEngine.Object's overloaded == is used, so a destroyed component compares as
			// null.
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

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_id(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UILanguage uiLanguage = (UILanguage)obj;
			int id = uiLanguage.id;
			// The id is pushed as a Lua integer.
			LuaDLL.lua_pushinteger(L, id);
			result = 1;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception, (obj == null) ? "attempt to index id on a nil value" : exception.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_id(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UILanguage uiLanguage = (UILanguage)obj;
			// The id is truncated to int. This setter only stores it and calls nothing else on the
			// component.
			int id = (int)LuaDLL.luaL_checknumber(L, 2);
			uiLanguage.id = id;
			result = 0;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception, (obj == null) ? "attempt to index id on a nil value" : exception.Message);
		}
		return result;
	}
}
