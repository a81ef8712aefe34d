/*
 * Exposes LuaComponent to Lua: the static Bind, instance methods called as comp:Method(...), and
 * the fields inst and moduleName. Methods with overloads count the arguments on the Lua stack and
 * dispatch to the matching C# overload, raising a Lua error when none fits. Each function turns a
 * thrown exception into a Lua error and returns the number of values it pushed.
 */
using System;
using LuaInterface;
using UnityEngine;

/// <summary>
/// Lua binding for LuaComponent, the component that holds a Lua instance table: binding, child
/// lookup, component lookup and calls into the instance.
/// </summary>
public class LuaComponentWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(LuaComponent), typeof(MonoBehaviour));
		L.RegFunction("Bind", Bind);
		L.RegFunction("Init", Init);
		L.RegFunction("SubGet", SubGet);
		L.RegFunction("GetChild", GetChild);
		L.RegFunction("GetChildRecursive", GetChildRecursive);
		L.RegFunction("Call", Call);
		// __eq lets Lua's == on two components follow Unity's equality instead of plain userdata
		// identity.
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", ToLua.op_ToString);
		// inst and moduleName are read and written from Lua as fields, e.g. comp.inst, through the
		// get_ and set_ functions below.
		L.RegVar("inst", get_inst, set_inst);
		L.RegVar("moduleName", get_moduleName, set_moduleName);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Bind(IntPtr L)
	{
		int result;
		try
		{
			// LuaComponent.Bind(go) or LuaComponent.Bind(go, moduleName).
			int count = LuaDLL.lua_gettop(L);
			// Bind is static: slot 1 is the GameObject, not a LuaComponent.
			if (count == 1)
			{
				GameObject go = (GameObject)ToLua.CheckUnityObject(L, 1, typeof(GameObject));
				// Slot 1 must be a GameObject; CheckUnityObject raises a Lua error for a value of
				// another type.
				LuaTable table = LuaComponent.Bind(go);
				ToLua.Push(L, table);
				result = 1;
			}
			else if (count == 2)
			{
				GameObject go = (GameObject)ToLua.CheckUnityObject(L, 1, typeof(GameObject));
				string moduleName = ToLua.CheckString(L, 2);
				LuaTable table = LuaComponent.Bind(go, moduleName);
				ToLua.Push(L, table);
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: LuaComponent.Bind");
			}
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Init(IntPtr L)
	{
		int result;
		try
		{
			// Init takes only the component; the count check rejects extra arguments instead of
			// ignoring them.
			ToLua.CheckArgsCount(L, 1);
			LuaComponent luaComponent = (LuaComponent)ToLua.CheckObject(L, 1, typeof(LuaComponent));
			// The returned table is pushed back so Lua can use it directly, e.g. local t =
			// comp:Init().
			LuaTable table = luaComponent.Init();
			ToLua.Push(L, table);
			result = 1;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SubGet(IntPtr L)
	{
		int result;
		try
		{
			// comp:SubGet(name), comp:SubGet(childPath, name) or comp:SubGet(childComponent, name).
			int count = LuaDLL.lua_gettop(L);
			if (count == 2)
			{
				LuaComponent luaComponent = (LuaComponent)ToLua.CheckObject(L, 1, typeof(LuaComponent));
				string name = ToLua.CheckString(L, 2);
				Component component = luaComponent.SubGet(name);
				ToLua.Push(L, component);
				result = 1;
			}
			else if (count == 3 && LuaDLL.lua_type(L, 2) == LuaTypes.LUA_TSTRING && TypeChecker.CheckTypes(L, 3, typeof(string)))
			{
				// This branch is tested before the next because CheckUnityObject there would
				// reject a string in slot 2; a non-string third argument skips it, and CheckString
				// below then raises the error. E.g. comp:SubGet("Panel/Btn", "Button") lands here,
				// comp:SubGet(otherComp, "Button") in the next branch.
				LuaComponent luaComponent = (LuaComponent)ToLua.CheckObject(L, 1, typeof(LuaComponent));
				// ToString is enough here since both slot types were just checked.
				string child = ToLua.ToString(L, 2);
				string name = ToLua.ToString(L, 3);
				Component component = luaComponent.SubGet(child, name);
				ToLua.Push(L, component);
				result = 1;
			}
			else if (count == 3)
			{
				LuaComponent luaComponent = (LuaComponent)ToLua.CheckObject(L, 1, typeof(LuaComponent));
				// nil is allowed: SubGet then looks on this component's own object.
				Component child = (Component)ToLua.CheckUnityObject(L, 2, typeof(Component));
				string name = ToLua.CheckString(L, 3);
				Component component = luaComponent.SubGet(child, name);
				ToLua.Push(L, component);
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: LuaComponent.SubGet");
			}
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetChild(IntPtr L)
	{
		int result;
		try
		{
			// The module name is optional, as in C#.
			int count = LuaDLL.lua_gettop(L);
			// Two arguments are comp and name; a third is the module name passed on to the C#
			// overload.
			if (count == 2)
			{
				LuaComponent luaComponent = (LuaComponent)ToLua.CheckObject(L, 1, typeof(LuaComponent));
				string name = ToLua.CheckString(L, 2);
				LuaTable table = luaComponent.GetChild(name);
				ToLua.Push(L, table);
				result = 1;
			}
			else if (count == 3)
			{
				LuaComponent luaComponent = (LuaComponent)ToLua.CheckObject(L, 1, typeof(LuaComponent));
				string name = ToLua.CheckString(L, 2);
				string moduleName = ToLua.CheckString(L, 3);
				LuaTable table = luaComponent.GetChild(name, moduleName);
				ToLua.Push(L, table);
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: LuaComponent.GetChild");
			}
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetChildRecursive(IntPtr L)
	{
		int result;
		try
		{
			int count = LuaDLL.lua_gettop(L);
			// Same argument shapes as GetChild, dispatched to the recursive lookup.
			if (count == 2)
			{
				LuaComponent luaComponent = (LuaComponent)ToLua.CheckObject(L, 1, typeof(LuaComponent));
				string name = ToLua.CheckString(L, 2);
				LuaTable table = luaComponent.GetChildRecursive(name);
				ToLua.Push(L, table);
				result = 1;
			}
			else if (count == 3)
			{
				LuaComponent luaComponent = (LuaComponent)ToLua.CheckObject(L, 1, typeof(LuaComponent));
				string name = ToLua.CheckString(L, 2);
				string moduleName = ToLua.CheckString(L, 3);
				LuaTable table = luaComponent.GetChildRecursive(name, moduleName);
				ToLua.Push(L, table);
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: LuaComponent.GetChildRecursive");
			}
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Call(IntPtr L)
	{
		int result;
		try
		{
			// Exactly two arguments: extra values after the name raise an error.
			ToLua.CheckArgsCount(L, 2);
			LuaComponent luaComponent = (LuaComponent)ToLua.CheckObject(L, 1, typeof(LuaComponent));
			string funcName = ToLua.CheckString(L, 2);
			// Only the name is passed on, and this binding pushes no result back.
			luaComponent.Call(funcName);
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
			// Unity's == operator: a destroyed component compares equal to nil, and two nils are
			// equal.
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
	private static int get_inst(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			// For a field getter slot 1 holds the object; ToObject does not check its type, so a
			// nil gives a null cast and a NullReferenceException on access.
			obj = ToLua.ToObject(L, 1);
			LuaComponent luaComponent = (LuaComponent)obj;
			LuaTable inst = luaComponent.inst;
			ToLua.Push(L, inst);
			result = 1;
		}
		catch (Exception exception)
		{
			// A null object turns the exception into the familiar Lua message; any other failure,
			// such as a wrong type, keeps its own message.
			result = LuaDLL.toluaL_exception(L, exception, (obj == null) ? "attempt to index inst on a nil value" : exception.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_moduleName(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			// Same nil handling as get_inst.
			obj = ToLua.ToObject(L, 1);
			LuaComponent luaComponent = (LuaComponent)obj;
			string moduleName = luaComponent.moduleName;
			LuaDLL.lua_pushstring(L, moduleName);
			result = 1;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception, (obj == null) ? "attempt to index moduleName on a nil value" : exception.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_inst(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LuaComponent luaComponent = (LuaComponent)obj;
			// Slot 2 holds the assigned value; CheckLuaTable raises an error for a value of
			// another type.
			LuaTable inst = ToLua.CheckLuaTable(L, 2);
			luaComponent.inst = inst;
			result = 0;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception, (obj == null) ? "attempt to index inst on a nil value" : exception.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_moduleName(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LuaComponent luaComponent = (LuaComponent)obj;
			// Same slot layout as set_inst: the component at 1, the new string at 2.
			string moduleName = ToLua.CheckString(L, 2);
			luaComponent.moduleName = moduleName;
			result = 0;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception, (obj == null) ? "attempt to index moduleName on a nil value" : exception.Message);
		}
		return result;
	}
}
