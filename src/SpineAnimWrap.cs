/*
 * Exposes a SpineAnim component to Lua. Register opens a class deriving from MonoBehaviour, maps
 * each Lua name to a static callback and then closes the class. Every callback follows one
 * pattern: check the exact argument count, take the SpineAnim from stack slot 1 and typed
 * arguments from the slots after it, forward the call to the component, and return how many values
 * it pushed back. Any C# exception along the way is caught and raised as a Lua error instead of
 * crossing the native boundary. Only SetAnim gives a value back to Lua.
 */
using System;
using LuaInterface;
using UnityEngine;

/// <summary>
/// Lua binding for SpineAnim, the Spine skeleton driver: skin, slots, flip, colour, opacity, speed
/// and the animations of track 0.
/// </summary>
public class SpineAnimWrap
{
	/// <summary>
	/// The strings are the names Lua scripts call. Renaming one breaks those scripts even though
	/// the C# side still compiles.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(SpineAnim), typeof(MonoBehaviour));
		L.RegFunction("SetSkin", SetSkin);
		L.RegFunction("SetSlot", SetSlot);
		L.RegFunction("SetFlipX", SetFlipX);
		L.RegFunction("SetColor", SetColor);
		L.RegFunction("SetOpacity", SetOpacity);
		L.RegFunction("SetAnimSpeed", SetAnimSpeed);
		L.RegFunction("SetAnim", SetAnim);
		L.RegFunction("AddAnim", AddAnim);
		// __eq lets Lua's == compare two wrapped components through UnityEngine.Object equality
		// rather than raw userdata identity.
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.EndClass();
	}

	/// <summary>
	/// MonoPInvokeCallback lets this static method be handed to native Lua as a function pointer
	/// under ahead-of-time compilation. Each callback returns the number of values it leaves on the
	/// Lua stack as results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetSkin(IntPtr L)
	{
		int result;
		try
		{
			// The count includes the component at slot 1. anim:SetSkin(name) with a colon passes 2
			// arguments; anim.SetSkin(name) with a dot passes 1 and fails here.
			ToLua.CheckArgsCount(L, 2);
			SpineAnim spineAnim = (SpineAnim)ToLua.CheckObject(L, 1, typeof(SpineAnim));
			string name = ToLua.CheckString(L, 2);
			spineAnim.SetSkin(name);
			result = 0;
		}
		catch (Exception exception)
		{
			// The exception becomes a Lua error, so a failure inside SetSkin surfaces in the
			// calling script rather than escaping into native code.
			result = LuaDLL.toluaL_exception(L, exception);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetSlot(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			SpineAnim spineAnim = (SpineAnim)ToLua.CheckObject(L, 1, typeof(SpineAnim));
			string name = ToLua.CheckString(L, 2);
			// luaL_checkboolean needs an actual boolean at slot 3, not a truthy value such as 1.
			bool bShow = LuaDLL.luaL_checkboolean(L, 3);
			spineAnim.SetSlot(name, bShow);
			result = 0;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetFlipX(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			SpineAnim spineAnim = (SpineAnim)ToLua.CheckObject(L, 1, typeof(SpineAnim));
			bool bFlipX = LuaDLL.luaL_checkboolean(L, 2);
			spineAnim.SetFlipX(bFlipX);
			result = 0;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetColor(IntPtr L)
	{
		int result;
		try
		{
			// Four slots: the component plus red, green and blue. There is no alpha argument;
			// opacity is set through the separate SetOpacity call.
			ToLua.CheckArgsCount(L, 4);
			SpineAnim spineAnim = (SpineAnim)ToLua.CheckObject(L, 1, typeof(SpineAnim));
			// Lua numbers are doubles and are narrowed to float here, so very small differences in
			// the value can be lost.
			float r = (float)LuaDLL.luaL_checknumber(L, 2);
			float g = (float)LuaDLL.luaL_checknumber(L, 3);
			float b = (float)LuaDLL.luaL_checknumber(L, 4);
			spineAnim.SetColor(r, g, b);
			result = 0;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetOpacity(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			SpineAnim spineAnim = (SpineAnim)ToLua.CheckObject(L, 1, typeof(SpineAnim));
			float opacity = (float)LuaDLL.luaL_checknumber(L, 2);
			spineAnim.SetOpacity(opacity);
			result = 0;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetAnimSpeed(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			SpineAnim spineAnim = (SpineAnim)ToLua.CheckObject(L, 1, typeof(SpineAnim));
			// The speed is narrowed from a Lua double to float in the same way as the colour
			// channels.
			float speed = (float)LuaDLL.luaL_checknumber(L, 2);
			spineAnim.SetAnimSpeed(speed);
			result = 0;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetAnim(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			SpineAnim spineAnim = (SpineAnim)ToLua.CheckObject(L, 1, typeof(SpineAnim));
			string name = ToLua.CheckString(L, 2);
			bool loop = LuaDLL.luaL_checkboolean(L, 3);
			// The animation's duration in seconds.
			float duration = spineAnim.SetAnim(name, loop);
			LuaDLL.lua_pushnumber(L, duration);
			// A result of 1 tells Lua that one value, the pushed duration, is returned. So local t
			// = anim:SetAnim("run", false) receives a number.
			result = 1;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AddAnim(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			SpineAnim spineAnim = (SpineAnim)ToLua.CheckObject(L, 1, typeof(SpineAnim));
			string name = ToLua.CheckString(L, 2);
			bool loop = LuaDLL.luaL_checkboolean(L, 3);
			// Unlike SetAnim, this pushes nothing and returns 0, so a Lua caller that assigns its
			// result gets nil.
			spineAnim.AddAnim(name, loop);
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
			// ToObject does not check the type. A value that is not a UnityEngine.Object makes the
			// cast throw, and the catch reports it as a Lua error.
			UnityEngine.Object x = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object y = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// This uses UnityEngine.Object's overloaded ==, which treats a destroyed object as
			// null. Two destroyed components therefore compare equal.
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
