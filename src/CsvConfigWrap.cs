/*
 * Binds CsvConfig to Lua so scripts can build it from a file name and bundle name, read rows by
 * number, look rows up by column key and value, and read or replace the raw datas table. Numeric
 * access has two paths into the C# indexer: get_Item, also registered as ".geti" for integer
 * subscripts such as config[3], and the this property. GetItem calls the GetItem method instead.
 * Lookups push CsvItem objects and FindItems pushes an array; errors from any callback reach Lua
 * as Lua errors.
 */
using System;
using LuaInterface;

public class CsvConfigWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(CsvConfig), typeof(object));
		L.RegFunction("GetItem", GetItem);
		L.RegFunction(".geti", get_Item);
		L.RegFunction("get_Item", get_Item);
		L.RegFunction("KeyToIndex", KeyToIndex);
		L.RegFunction("FindItem", FindItem);
		L.RegFunction("FindItems", FindItems);
		L.RegFunction("FindItem2keys", FindItem2keys);
		L.RegFunction("New", _CreateCsvConfig);
		// The this property has only a getter, and its value is a bound proxy made by _this rather
		// than a stored field.
		L.RegVar("this", _this, null);
		L.RegFunction("__tostring", ToLua.op_ToString);
		// datas has both a getter and a setter, while Count is read-only, so there is no setter
		// for Lua to call when assigning Count.
		L.RegVar("datas", get_datas, set_datas);
		L.RegVar("Count", get_Count, null);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateCsvConfig(IntPtr L)
	{
		int result;
		try
		{
			int count = LuaDLL.lua_gettop(L);
			// The constructor requires exactly two strings, the file name and the bundle name;
			// any other argument count raises a Lua error.
			if (count == 2)
			{
				string fileName = ToLua.CheckString(L, 1);
				string bundleName = ToLua.CheckString(L, 2);
				CsvConfig obj = new CsvConfig(fileName, bundleName);
				ToLua.PushObject(L, obj);
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to ctor method: CsvConfig.New");
			}
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _get_this(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// Argument 1 is the instance captured by tolua_bindthis and argument 2 is the key used
			// on the proxy; exactly two arguments are required.
			CsvConfig csvConfig = (CsvConfig)ToLua.CheckObject(L, 1, typeof(CsvConfig));
			// A fractional key is truncated toward zero before indexing, so 3.7 selects item 3.
			int key = (int)LuaDLL.luaL_checknumber(L, 2);
			CsvItem obj = csvConfig[key];
			ToLua.PushObject(L, obj);
			result = 1;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _this(IntPtr L)
	{
		int result;
		try
		{
			// Copies the instance at stack slot 1 to the top so that tolua_bindthis can capture it
			// together with _get_this.
			LuaDLL.lua_pushvalue(L, 1);
			LuaDLL.tolua_bindthis(L, _get_this, null);
			result = 1;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetItem(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			CsvConfig csvConfig = (CsvConfig)ToLua.CheckObject(L, 1, typeof(CsvConfig));
			int id = (int)LuaDLL.luaL_checknumber(L, 2);
			// Calls the GetItem method rather than the indexer used by get_Item and _get_this.
			CsvItem item = csvConfig.GetItem(id);
			ToLua.PushObject(L, item);
			result = 1;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Item(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			CsvConfig csvConfig = (CsvConfig)ToLua.CheckObject(L, 1, typeof(CsvConfig));
			int id = (int)LuaDLL.luaL_checknumber(L, 2);
			// Uses the same indexer as _get_this, reached both as config:get_Item(n) and through
			// ".geti".
			CsvItem item = csvConfig[id];
			ToLua.PushObject(L, item);
			result = 1;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int KeyToIndex(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			CsvConfig csvConfig = (CsvConfig)ToLua.CheckObject(L, 1, typeof(CsvConfig));
			string key = ToLua.CheckString(L, 2);
			int value = csvConfig.KeyToIndex(key);
			// The index from KeyToIndex is pushed as a Lua integer.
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
	private static int FindItem(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			CsvConfig csvConfig = (CsvConfig)ToLua.CheckObject(L, 1, typeof(CsvConfig));
			string key = ToLua.CheckString(L, 2);
			string value = ToLua.CheckString(L, 3);
			// Requires exactly the instance plus a key string and a value string; the found item
			// is pushed as one result.
			CsvItem item = csvConfig.FindItem(key, value);
			ToLua.PushObject(L, item);
			result = 1;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int FindItems(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			CsvConfig csvConfig = (CsvConfig)ToLua.CheckObject(L, 1, typeof(CsvConfig));
			string key = ToLua.CheckString(L, 2);
			string value = ToLua.CheckString(L, 3);
			CsvItem[] array = csvConfig.FindItems(key, value);
			// The whole CsvItem array goes back to Lua as a single value via ToLua.Push.
			ToLua.Push(L, array);
			result = 1;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int FindItem2keys(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 5);
			CsvConfig csvConfig = (CsvConfig)ToLua.CheckObject(L, 1, typeof(CsvConfig));
			string key = ToLua.CheckString(L, 2);
			string value = ToLua.CheckString(L, 3);
			string key2 = ToLua.CheckString(L, 4);
			string value2 = ToLua.CheckString(L, 5);
			// Takes five arguments: the instance, then two key and value pairs, all checked as
			// strings.
			CsvItem item = csvConfig.FindItem2keys(key, value, key2, value2);
			ToLua.PushObject(L, item);
			result = 1;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_datas(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			// ToObject does not check the type, so a nil self leaves obj null, the cast gives null
			// and reading datas throws. The catch then reports "attempt to index datas on a nil
			// value" instead of the raw exception message.
			obj = ToLua.ToObject(L, 1);
			CsvConfig csvConfig = (CsvConfig)obj;
			string[][] datas = csvConfig.datas;
			ToLua.Push(L, datas);
			result = 1;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception, (obj == null) ? "attempt to index datas on a nil value" : exception.Message);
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
			obj = ToLua.ToObject(L, 1);
			CsvConfig csvConfig = (CsvConfig)obj;
			int count = csvConfig.Count;
			// Count is pushed as an integer; a nil self is reported the same way as in get_datas.
			LuaDLL.lua_pushinteger(L, count);
			result = 1;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception, (obj == null) ? "attempt to index Count on a nil value" : exception.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_datas(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			CsvConfig csvConfig = (CsvConfig)obj;
			// Argument 2 must convert to an array of string arrays, and the new value replaces the
			// existing datas reference as a whole.
			string[][] datas = ToLua.CheckObjectArray<string[]>(L, 2);
			csvConfig.datas = datas;
			// A setter leaves nothing for Lua, so it returns 0.
			result = 0;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception, (obj == null) ? "attempt to index datas on a nil value" : exception.Message);
		}
		return result;
	}
}
