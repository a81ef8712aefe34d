/*
 * Lets Lua read and write a Dictionary<string, object> by string key. Each callback takes the
 * dictionary from stack slot 1 and the key from slot 2. Reads push the stored object back to Lua,
 * writes accept any Lua value as the object, and Count is exposed as a read-only property.
 * Exceptions are caught and raised as Lua errors.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

/// <summary>
/// Lua binding for Dictionary&lt;string, object&gt;, the base of CsvItem: item access by key, ContainsKey
/// and Count.
/// </summary>
public class System_Collections_Generic_Dictionary_string_objectWrap
{
	public static void Register(LuaState L)
	{
		// The third argument is the Lua-side class name. It is needed because the generic type's
		// own name contains angle brackets and a comma.
		L.BeginClass(typeof(Dictionary<string, object>), typeof(object), "Dictionary_string_object");
		L.RegFunction("get_Item", get_Item);
		L.RegFunction("set_Item", set_Item);
		L.RegFunction("ContainsKey", ContainsKey);
		// A null setter makes Count read-only from Lua.
		L.RegVar("Count", get_Count, null);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Item(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			Dictionary<string, object> dictionary = (Dictionary<string, object>)ToLua.CheckObject(L, 1, typeof(Dictionary<string, object>));
			string key = ToLua.CheckString(L, 2);
			// The indexer throws KeyNotFoundException for a missing key, which becomes a Lua
			// error. Call ContainsKey first when the key may be absent.
			object value = dictionary[key];
			ToLua.Push(L, value);
			result = 1;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Item(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			Dictionary<string, object> dictionary = (Dictionary<string, object>)ToLua.CheckObject(L, 1, typeof(Dictionary<string, object>));
			string key = ToLua.CheckString(L, 2);
			// The key is type-checked but the value is not: ToVarObject converts whatever Lua
			// value sits at slot 3.
			object value = ToLua.ToVarObject(L, 3);
			// Assigning through the indexer adds a new key or overwrites an existing one, so
			// duplicates raise no error.
			dictionary[key] = value;
			result = 0;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ContainsKey(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			Dictionary<string, object> dictionary = (Dictionary<string, object>)ToLua.CheckObject(L, 1, typeof(Dictionary<string, object>));
			string key = ToLua.CheckString(L, 2);
			bool value = dictionary.ContainsKey(key);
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
	private static int get_Count(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			// The receiver is fetched without a type check. A nil receiver leaves obj null, so the
			// NullReferenceException from Count is reported with the nil message below.
			obj = ToLua.ToObject(L, 1);
			Dictionary<string, object> dictionary = (Dictionary<string, object>)obj;
			int count = dictionary.Count;
			LuaDLL.lua_pushinteger(L, count);
			result = 1;
		}
		catch (Exception exception)
		{
			// A wrong-typed object fails the cast while obj is non-null, so that exception's own
			// message is kept.
			result = LuaDLL.toluaL_exception(L, exception, (obj == null) ? "attempt to index Count on a nil value" : exception.Message);
		}
		return result;
	}
}
