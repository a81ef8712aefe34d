/*
 * Makes CsvItem usable from Lua. New builds an empty item, and GetString, GetInt and GetFloat each
 * take the item and a column key and push the converted value. CsvItem is registered with
 * Dictionary<string, object> as its base class, so Lua lookups can fall through to members
 * registered for that type.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

public class CsvItemWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(CsvItem), typeof(Dictionary<string, object>));
		L.RegFunction("GetString", GetString);
		L.RegFunction("GetInt", GetInt);
		L.RegFunction("GetFloat", GetFloat);
		L.RegFunction("New", _CreateCsvItem);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateCsvItem(IntPtr L)
	{
		int result;
		try
		{
			int count = LuaDLL.lua_gettop(L);
			// Only the no-argument form is accepted; any extra arguments raise a Lua error.
			if (count == 0)
			{
				CsvItem obj = new CsvItem();
				ToLua.PushObject(L, obj);
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to ctor method: CsvItem.New");
			}
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetString(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			CsvItem csvItem = (CsvItem)ToLua.CheckObject(L, 1, typeof(CsvItem));
			string key = ToLua.CheckString(L, 2);
			string value = csvItem.GetString(key);
			LuaDLL.lua_pushstring(L, value);
			result = 1;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetInt(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			CsvItem csvItem = (CsvItem)ToLua.CheckObject(L, 1, typeof(CsvItem));
			string key = ToLua.CheckString(L, 2);
			int value = csvItem.GetInt(key);
			// The int result is pushed as a Lua integer.
			LuaDLL.lua_pushinteger(L, value);
			result = 1;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetFloat(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			CsvItem csvItem = (CsvItem)ToLua.CheckObject(L, 1, typeof(CsvItem));
			string key = ToLua.CheckString(L, 2);
			float value = csvItem.GetFloat(key);
			// lua_pushnumber takes a double, so the float widens exactly but shows its binary
			// value: 0.1f reads in Lua as about 0.100000001.
			LuaDLL.lua_pushnumber(L, value);
			result = 1;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception);
		}
		return result;
	}
}
