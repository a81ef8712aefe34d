/*
 * Exposes Util's static helpers to Lua as one class table. Register binds each Lua name to a
 * callback. Every callback checks the Lua stack, calls the matching Util member, pushes any result
 * and returns how many values it pushed. A failed check or an exception from Util is caught and
 * passed to toluaL_exception, whose return value becomes the callback's result. The one variable,
 * localBundlesPath, is read and written through a getter and setter pair.
 */
using System;
using LuaInterface;
using UnityEngine;

/// <summary>
/// Lua binding for Util, the static helpers: logging, bundle paths, files and screen points.
/// </summary>
public class UtilWrap
{
	public static void Register(LuaState L)
	{
		// Util is registered with object as its base type, and every RegFunction and RegVar until
		// EndClass attaches to this class table.
		L.BeginClass(typeof(Util), typeof(object));
		L.RegFunction("Init", Init);
		L.RegFunction("Log", Log);
		L.RegFunction("LogError", LogError);
		L.RegFunction("BundlesPath", BundlesPath);
		L.RegFunction("HasFile", HasFile);
		L.RegFunction("RenameFile", RenameFile);
		L.RegFunction("CreateDirectory", CreateDirectory);
		L.RegFunction("ScreenToUIPoint", ScreenToUIPoint);
		// Lua reads of localBundlesPath and assignments to it go through these two callbacks, so
		// Lua always sees Util's current value.
		L.RegVar("localBundlesPath", get_localBundlesPath, set_localBundlesPath);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Init(IntPtr L)
	{
		int result;
		try
		{
			// Any argument count other than zero fails here, before Util.Init runs.
			ToLua.CheckArgsCount(L, 0);
			Util.Init();
			result = 0;
		}
		catch (Exception exception)
		{
			// The exception goes to toluaL_exception, and its return value is returned in place of
			// a result count.
			result = LuaDLL.toluaL_exception(L, exception);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Log(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			string str = ToLua.CheckString(L, 1);
			Util.Log(str);
			result = 0;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LogError(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			string str = ToLua.CheckString(L, 1);
			Util.LogError(str);
			result = 0;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int BundlesPath(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			string name = ToLua.CheckString(L, 1);
			string value = Util.BundlesPath(name);
			// A null from Util.BundlesPath reaches Lua as nil, since lua_pushstring pushes nil for
			// null.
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
	private static int HasFile(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			string path = ToLua.CheckString(L, 1);
			bool value = Util.HasFile(path);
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
	private static int RenameFile(IntPtr L)
	{
		int result;
		try
		{
			// Exactly two strings are required, in the order from, to. A missing or non-string
			// argument fails before any file is touched.
			ToLua.CheckArgsCount(L, 2);
			string from = ToLua.CheckString(L, 1);
			string to = ToLua.CheckString(L, 2);
			Util.RenameFile(from, to);
			result = 0;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CreateDirectory(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			string filePath = ToLua.CheckString(L, 1);
			Util.CreateDirectory(filePath);
			result = 0;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ScreenToUIPoint(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			// The point may be a Vector2 or a table with x and y.
			Vector2 p = ToLua.ToVector2(L, 1);
			Vector2 value = Util.ScreenToUIPoint(p);
			// The converted point goes back as one Vector2, which is why the result count is one.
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
	private static int get_localBundlesPath(IntPtr L)
	{
		int result;
		try
		{
			LuaDLL.lua_pushstring(L, Util.localBundlesPath);
			result = 1;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_localBundlesPath(IntPtr L)
	{
		int result;
		try
		{
			// A static setter is called with the assigned value alone, so the value sits at index
			// 1. No argument count is checked here.
			string localBundlesPath = ToLua.CheckString(L, 1);
			Util.localBundlesPath = localBundlesPath;
			result = 0;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception);
		}
		return result;
	}
}
