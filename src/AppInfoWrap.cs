using System;
using LuaInterface;

/// <summary>
/// Lua binding for AppInfo: the static language index.
/// </summary>
public class AppInfoWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(AppInfo), typeof(object));
		L.RegVar("language", get_language, set_language);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_language(IntPtr L)
	{
		int result;
		try
		{
			LuaDLL.lua_pushinteger(L, AppInfo.language);
			result = 1;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_language(IntPtr L)
	{
		int result;
		try
		{
			// A static variable gets the assigned value at slot 1.
			int language = (int)LuaDLL.luaL_checknumber(L, 1);
			AppInfo.language = language;
			result = 0;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception);
		}
		return result;
	}
}
