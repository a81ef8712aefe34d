using System;
using System.Collections.Generic;
using LuaInterface;

/// <summary>
/// Lua binding for List&lt;UnityEngine.Object&gt;, the list that ResourceManager's loads hand to their
/// callbacks: item access by index and Count.
/// </summary>
public class System_Collections_Generic_List_UnityEngine_ObjectWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(List<UnityEngine.Object>), typeof(object), "List_UnityEngine_Object");
		L.RegFunction("get_Item", get_Item);
		// ".geti" answers integer indexing, so list[i] in Lua runs the same code as get_Item.
		L.RegFunction(".geti", get_Item);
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
			List<UnityEngine.Object> list = (List<UnityEngine.Object>)ToLua.CheckObject(L, 1, typeof(List<UnityEngine.Object>));
			// Indices start at 0, as in C#.
			int index = (int)LuaDLL.luaL_checknumber(L, 2);
			UnityEngine.Object value = list[index];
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
	private static int get_Count(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			List<UnityEngine.Object> list = (List<UnityEngine.Object>)obj;
			int count = list.Count;
			LuaDLL.lua_pushinteger(L, count);
			result = 1;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception, (obj == null) ? "attempt to index Count on a nil value" : exception.Message);
		}
		return result;
	}
}
