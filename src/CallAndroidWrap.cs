/*
 * Exposes the static members of CallAndroid to Lua as a tolua class. Register adds each entry
 * point, and every callback reads its arguments off the Lua stack, forwards them to CallAndroid
 * and pushes any result. Each callback returns the number of values it left for Lua. Any C#
 * exception is turned into a Lua error by toluaL_exception rather than escaping back through the
 * native Lua call.
 */
using System;
using LuaInterface;
using UnityEngine;

public class CallAndroidWrap
{
	public static void Register(LuaState L)
	{
		// BeginClass and EndClass bracket the registrations, so every RegFunction call has to fall
		// between them.
		L.BeginClass(typeof(CallAndroid), typeof(object));
		L.RegFunction("GetAndroidJavaObject", GetAndroidJavaObject);
		L.RegFunction("Iapppay", Iapppay);
		L.RegFunction("Charge", Charge);
		L.RegFunction("ShowAD", ShowAD);
		L.RegFunction("doExit", doExit);
		L.RegFunction("doBeforeExit", doBeforeExit);
		L.RegFunction("GetMetaData", GetMetaData);
		// New maps to _CreateCallAndroid, so Lua creates instances with CallAndroid.New(); the
		// other entries wrap static methods and are called on the class itself.
		L.RegFunction("New", _CreateCallAndroid);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateCallAndroid(IntPtr L)
	{
		int result;
		try
		{
			int count = LuaDLL.lua_gettop(L);
			// Only a call with no arguments builds an instance; CallAndroid.New(1) reaches
			// luaL_throw instead.
			if (count == 0)
			{
				CallAndroid obj = new CallAndroid();
				ToLua.PushObject(L, obj);
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to ctor method: CallAndroid.New");
			}
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetAndroidJavaObject(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 0);
			AndroidJavaObject androidJavaObject = CallAndroid.GetAndroidJavaObject();
			// The Java object is pushed as a tolua object reference, and returning 1 tells Lua
			// that one value is on the stack.
			ToLua.PushObject(L, androidJavaObject);
			result = 1;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Iapppay(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			string text = ToLua.CheckString(L, 1);
			// luaL_checknumber yields a double and the cast truncates toward zero, so a Lua value
			// of 2.9 arrives as 2 and -1.5 as -1.
			int p = (int)LuaDLL.luaL_checknumber(L, 2);
			CallAndroid.Iapppay(text, p);
			// Nothing is pushed, so Lua receives no return value from Iapppay.
			result = 0;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Charge(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			string p = ToLua.CheckString(L, 1);
			CallAndroid.Charge(p);
			result = 0;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ShowAD(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 0);
			CallAndroid.ShowAD();
			result = 0;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int doExit(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 0);
			CallAndroid.doExit();
			result = 0;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int doBeforeExit(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 0);
			CallAndroid.doBeforeExit();
			result = 0;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetMetaData(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			string p = ToLua.CheckString(L, 1);
			string value = CallAndroid.GetMetaData(p);
			// The metadata string is pushed as a plain Lua string, giving one result.
			LuaDLL.lua_pushstring(L, value);
			result = 1;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception);
		}
		return result;
	}
}
