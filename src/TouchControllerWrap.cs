/*
 * Exposes a TouchController component to Lua so scripts can forward pointer events to it and
 * cancel the current pointer. Instance callbacks check the argument count, take the controller
 * from slot 1 and, for the pointer handlers, a PointerEventData from slot 2, then call the
 * matching method. autoDropTime is a static field, so its accessors use no instance. Exceptions
 * are raised as Lua errors.
 */
using System;
using LuaInterface;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Lua binding for TouchController, the twin virtual sticks: the pointer handlers, CancelPointer
/// and the static auto-drop interval.
/// </summary>
public class TouchControllerWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(TouchController), typeof(MonoBehaviour));
		L.RegFunction("OnPointerDown", OnPointerDown);
		L.RegFunction("OnDrag", OnDrag);
		L.RegFunction("OnPointerUp", OnPointerUp);
		L.RegFunction("CancelPointer", CancelPointer);
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("autoDropTime", get_autoDropTime, set_autoDropTime);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnPointerDown(IntPtr L)
	{
		int result;
		try
		{
			// Lua must call ctrl:OnPointerDown(data) with a colon; the controller counts as the
			// first of the two arguments.
			ToLua.CheckArgsCount(L, 2);
			TouchController touchController = (TouchController)ToLua.CheckObject(L, 1, typeof(TouchController));
			// CheckObject requires a real PointerEventData, so a plain Lua table cannot stand in
			// for the event.
			PointerEventData eventData = (PointerEventData)ToLua.CheckObject(L, 2, typeof(PointerEventData));
			touchController.OnPointerDown(eventData);
			result = 0;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnDrag(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			TouchController touchController = (TouchController)ToLua.CheckObject(L, 1, typeof(TouchController));
			PointerEventData eventData = (PointerEventData)ToLua.CheckObject(L, 2, typeof(PointerEventData));
			touchController.OnDrag(eventData);
			result = 0;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnPointerUp(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			TouchController touchController = (TouchController)ToLua.CheckObject(L, 1, typeof(TouchController));
			PointerEventData eventData = (PointerEventData)ToLua.CheckObject(L, 2, typeof(PointerEventData));
			// The binding keeps no state between the down, drag and up calls; each one simply
			// forwards to the component.
			touchController.OnPointerUp(eventData);
			result = 0;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CancelPointer(IntPtr L)
	{
		int result;
		try
		{
			// Only the controller is passed, so CancelPointer takes no event data.
			ToLua.CheckArgsCount(L, 1);
			TouchController touchController = (TouchController)ToLua.CheckObject(L, 1, typeof(TouchController));
			touchController.CancelPointer();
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
			// UnityEngine.Object's overloaded == is used, so two destroyed controllers compare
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
	private static int get_autoDropTime(IntPtr L)
	{
		int result;
		try
		{
			// No object is read from the stack; the static field's value is pushed as a Lua
			// number.
			LuaDLL.lua_pushnumber(L, TouchController.autoDropTime);
			result = 1;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_autoDropTime(IntPtr L)
	{
		int result;
		try
		{
			// A static variable gets the assigned value at slot 1.
			float autoDropTime = (float)LuaDLL.luaL_checknumber(L, 1);
			// The field is static, so the new value applies to every TouchController at once, not
			// just one instance.
			TouchController.autoDropTime = autoDropTime;
			result = 0;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception);
		}
		return result;
	}
}
