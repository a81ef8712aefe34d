/*
 * Exposes the static unityIOSKit methods to Lua as a class with a constructor, functions to start
 * it and set up in-app purchase, two payment-state checks and a purchase by SKU id. Each wrapper
 * checks for an exact argument count, calls the matching static method, pushes a boolean where
 * there is a result and returns how many values it pushed. Any .NET exception becomes a Lua error
 * through toluaL_exception.
 */
using System;
using UnityEngine;
using LuaInterface;

public class unityIOSKitWrap
{
	public static void Register(LuaState L)
    {
        // The class is registered with System.Object as its base, and __tostring uses the shared
        // ToLua formatter.
        L.BeginClass(typeof(unityIOSKit), typeof(System.Object));
        L.RegFunction("Start", Start);
        L.RegFunction("Init", Init);
        L.RegFunction("IniIAPStore", IniIAPStore);
        L.RegFunction("CanProcessPayments", CanProcessPayments);
        L.RegFunction("IsProcessPayments", IsProcessPayments);
        L.RegFunction("PurchaseItem", PurchaseItem);
		L.RegFunction("New", _CreateunityIOSKit);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int _CreateunityIOSKit(IntPtr L)
	{
		try {
			int count = LuaDLL.lua_gettop(L);

			// Only a call with no arguments constructs an object; any argument raises a Lua error
			// naming unityIOSKit.New.
			if (count == 0)
			{
				unityIOSKit obj = new unityIOSKit();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: unityIOSKit.New");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int Start(IntPtr L)
    {
        try
        {
            // Any argument from Lua raises an error before the static method runs.
            ToLua.CheckArgsCount(L, 0);
            unityIOSKit.Start();
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int Init(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 0);
            unityIOSKit.Init();
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int IniIAPStore(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 0);
            unityIOSKit.IniIAPStore();
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int CanProcessPayments(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 0);
            // The result is pushed as a Lua boolean, and returning 1 tells Lua one value is on the
            // stack.
            bool o = unityIOSKit.CanProcessPayments();
            LuaDLL.lua_pushboolean(L, o);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int IsProcessPayments(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 0);
            bool o = unityIOSKit.IsProcessPayments();
            LuaDLL.lua_pushboolean(L, o);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int PurchaseItem(IntPtr L)
    {
        try
        {
            // Exactly one argument is required, and CheckString rejects argument 1 if it can't be
            // read as a string.
            ToLua.CheckArgsCount(L, 1);
            string pSkuId = ToLua.CheckString(L, 1);
            unityIOSKit.PurchaseItem(pSkuId);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }
}
