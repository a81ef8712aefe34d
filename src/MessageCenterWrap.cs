/*
 * Exposes MessageCenter's static functions to Lua. Handlers and callbacks pass through
 * CheckMessageFunc, so a plain Lua function becomes a MessageFunc delegate, and trailing Lua
 * values are gathered by ToParamsObject into the object array that MessageCenter receives.
 */
using System;
using LuaInterface;

/// <summary>
/// Lua binding for MessageCenter: register handlers, post messages, queue calls and drain the queue.
/// A handler or callback may be a Lua function or a MessageFunc delegate.
/// </summary>
public class MessageCenterWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(MessageCenter), typeof(object));
		L.RegFunction("Register", Register);
		L.RegFunction("Post", Post);
		L.RegFunction("Call", Call);
		L.RegFunction("DealMessage", DealMessage);
		L.EndClass();
	}

	private static MessageFunc CheckMessageFunc(IntPtr L, int pos)
	{
		MessageFunc func = null;
		LuaTypes luaTypes = LuaDLL.lua_type(L, pos);
		// Anything but a function must already be a MessageFunc userdata; CheckObject raises a Lua
		// error otherwise.
		if (luaTypes != LuaTypes.LUA_TFUNCTION)
		{
			func = (MessageFunc)ToLua.CheckObject(L, pos, typeof(MessageFunc));
		}
		else
		{
			LuaFunction luaFunction = ToLua.ToLuaFunction(L, pos);
			// A new delegate is compiled on every call, even for a Lua function seen before.
			func = (DelegateFactory.CreateDelegate(typeof(MessageFunc), luaFunction) as MessageFunc);
		}
		return func;
	}

	// The params object[] argument: every stack slot from first on.
	private static object[] ToParamsObject(IntPtr L, int first)
	{
		int count = LuaDLL.lua_gettop(L);
		// E.g. Post("hit", 5, "x"): top 3, first 2, so 3 - 2 + 1 = 2 slots; Math.Max stops an
		// empty stack from giving -1.
		object[] args = new object[Math.Max(0, count - first + 1)];
		for (int i = first; i <= count; i++)
		{
			args[i - first] = ToLua.ToVarObject(L, i);
		}
		return args;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Register(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			string msg = ToLua.CheckString(L, 1);
			MessageFunc func = MessageCenterWrap.CheckMessageFunc(L, 2);
			MessageCenter.Register(msg, func);
			result = 0;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Post(IntPtr L)
	{
		int result;
		try
		{
			// Post(msg, ...): the message name, then any number of arguments.
			string msg = ToLua.CheckString(L, 1);
			object[] args = MessageCenterWrap.ToParamsObject(L, 2);
			MessageCenter.Post(msg, args);
			result = 0;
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
			// Call has no count check: slot 1 is the callback and every later value becomes one of
			// its arguments.
			MessageFunc func = MessageCenterWrap.CheckMessageFunc(L, 1);
			object[] args = MessageCenterWrap.ToParamsObject(L, 2);
			MessageCenter.Call(func, args);
			result = 0;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int DealMessage(IntPtr L)
	{
		int result;
		try
		{
			// Strictly no arguments; called as MessageCenter.DealMessage().
			ToLua.CheckArgsCount(L, 0);
			MessageCenter.DealMessage();
			result = 0;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception);
		}
		return result;
	}
}
