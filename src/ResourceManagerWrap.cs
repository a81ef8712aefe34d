/// <summary>
/// Binds ResourceManager to Lua. Register creates a class table holding a zero-argument
/// constructor, tostring and ten static loading and unloading functions, each dispatched to a
/// callback below. Because these functions are static, Lua calls them with a dot, and slot 1 holds
/// the first real argument rather than an instance. The five loaders that take a callback accept
/// either a Lua function, which DelegateFactory wraps into a MessageFunc, or an object already of
/// type MessageFunc. Every callback returns the count of values it pushed and turns exceptions into
/// Lua errors through toluaL_exception.
/// </summary>
public class ResourceManagerWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(ResourceManager), typeof(System.Object));
		L.RegFunction("UnloadBundle", UnloadBundle);
		L.RegFunction("UnloadAsset", UnloadAsset);
		L.RegFunction("GetDependencies", GetDependencies);
		L.RegFunction("LoadBundle", LoadBundle);
		L.RegFunction("LoadAsset", LoadAsset);
		L.RegFunction("LoadAssets", LoadAssets);
		L.RegFunction("LoadBundlesAsync", LoadBundlesAsync);
		L.RegFunction("LoadAssetsAsync", LoadAssetsAsync);
		L.RegFunction("LoadSceneAsync", LoadSceneAsync);
		L.RegFunction("LoadSceneAdditiveAsync", LoadSceneAdditiveAsync);
		// New is registered as an ordinary function, so Lua creates instances with
		// ResourceManager.New(), while every other entry needs no instance.
		L.RegFunction("New", _CreateResourceManager);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateResourceManager(System.IntPtr L)
	{
		try
		{
			// In a fresh call frame the stack holds only the passed arguments, so this is the
			// argument count.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				ResourceManager obj = new ResourceManager();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}

			// Any argument at all, even an explicit nil, makes the count non-zero and lands here,
			// raising a Lua error that names the constructor.
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: ResourceManager.New");
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int UnloadBundle(System.IntPtr L)
	{
		try
		{
			// Exactly one argument: ResourceManager.UnloadBundle(name) passes just the string,
			// whereas a colon call would add a second value and fail this check.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			ResourceManager.UnloadBundle(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int UnloadAsset(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// Checking against the base type accepts any UnityEngine.Object subtype.
			UnityEngine.Object arg0 = LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.Object));
			ResourceManager.UnloadAsset(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetDependencies(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			string[] o = ResourceManager.GetDependencies(arg0);
			// The whole string array is pushed as a single Lua value, hence the return of 1.
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int LoadBundle(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			UnityEngine.AssetBundle o = ResourceManager.LoadBundle(arg0);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int LoadAsset(System.IntPtr L)
	{
		try
		{
			// Both strings are forwarded in stack order, so swapping them in Lua swaps them in the
			// LoadAsset call.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			string arg1 = LuaInterface.ToLua.CheckString(L, 2);
			UnityEngine.Object o = ResourceManager.LoadAsset(arg0, arg1);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int LoadAssets(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			string[] arg1 = LuaInterface.ToLua.CheckStringArray(L, 2);
			MessageFunc arg2 = null;
			// The Lua type in slot 3 decides how the callback is obtained: a Lua function is
			// wrapped below, and any other value must already be a MessageFunc.
			LuaInterface.LuaTypes funcType3 = LuaInterface.LuaDLL.lua_type(L, 3);

			if (funcType3 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				 // CheckObject raises a Lua error when slot 3 is not a MessageFunc, so LoadAssets
				 // never runs with a callback of the wrong type.
				 arg2 = (MessageFunc)LuaInterface.ToLua.CheckObject(L, 3, typeof(MessageFunc));
			}
			else
			{
				LuaInterface.LuaFunction func3 = LuaInterface.ToLua.ToLuaFunction(L, 3);
				// CreateDelegate builds a MessageFunc that invokes func3 when called from C#, and
				// the as-cast yields null if the factory returns some other delegate type.
				arg2 = DelegateFactory.CreateDelegate(typeof(MessageFunc), func3) as MessageFunc;
			}

			ResourceManager.LoadAssets(arg0, arg1, arg2);
			// No value is pushed, so the Lua call itself returns nothing.
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int LoadBundlesAsync(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			string[] arg0 = LuaInterface.ToLua.CheckStringArray(L, 1);
			MessageFunc arg1 = null;
			// Here the callback sits in slot 2, because LoadBundlesAsync takes only the
			// bundle-name array before it.
			LuaInterface.LuaTypes funcType2 = LuaInterface.LuaDLL.lua_type(L, 2);

			if (funcType2 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				 arg1 = (MessageFunc)LuaInterface.ToLua.CheckObject(L, 2, typeof(MessageFunc));
			}
			else
			{
				LuaInterface.LuaFunction func2 = LuaInterface.ToLua.ToLuaFunction(L, 2);
				arg1 = DelegateFactory.CreateDelegate(typeof(MessageFunc), func2) as MessageFunc;
			}

			ResourceManager.LoadBundlesAsync(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int LoadAssetsAsync(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			string[] arg1 = LuaInterface.ToLua.CheckStringArray(L, 2);
			MessageFunc arg2 = null;
			// Same slot-3 handling as LoadAssets: a Lua function gets wrapped, and any other value
			// must be a MessageFunc object.
			LuaInterface.LuaTypes funcType3 = LuaInterface.LuaDLL.lua_type(L, 3);

			if (funcType3 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				 arg2 = (MessageFunc)LuaInterface.ToLua.CheckObject(L, 3, typeof(MessageFunc));
			}
			else
			{
				LuaInterface.LuaFunction func3 = LuaInterface.ToLua.ToLuaFunction(L, 3);
				arg2 = DelegateFactory.CreateDelegate(typeof(MessageFunc), func3) as MessageFunc;
			}

			ResourceManager.LoadAssetsAsync(arg0, arg1, arg2);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int LoadSceneAsync(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			string arg1 = LuaInterface.ToLua.CheckString(L, 2);
			// A boolean is required in slot 3, which pushes the callback to slot 4 and makes the
			// expected count four.
			bool arg2 = LuaInterface.LuaDLL.luaL_checkboolean(L, 3);
			MessageFunc arg3 = null;
			LuaInterface.LuaTypes funcType4 = LuaInterface.LuaDLL.lua_type(L, 4);

			if (funcType4 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				 arg3 = (MessageFunc)LuaInterface.ToLua.CheckObject(L, 4, typeof(MessageFunc));
			}
			else
			{
				LuaInterface.LuaFunction func4 = LuaInterface.ToLua.ToLuaFunction(L, 4);
				arg3 = DelegateFactory.CreateDelegate(typeof(MessageFunc), func4) as MessageFunc;
			}

			ResourceManager.LoadSceneAsync(arg0, arg1, arg2, arg3);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int LoadSceneAdditiveAsync(System.IntPtr L)
	{
		try
		{
			// Same layout as LoadSceneAsync: two strings, a boolean, then the callback.
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			string arg1 = LuaInterface.ToLua.CheckString(L, 2);
			bool arg2 = LuaInterface.LuaDLL.luaL_checkboolean(L, 3);
			MessageFunc arg3 = null;
			LuaInterface.LuaTypes funcType4 = LuaInterface.LuaDLL.lua_type(L, 4);

			if (funcType4 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				 arg3 = (MessageFunc)LuaInterface.ToLua.CheckObject(L, 4, typeof(MessageFunc));
			}
			else
			{
				LuaInterface.LuaFunction func4 = LuaInterface.ToLua.ToLuaFunction(L, 4);
				arg3 = DelegateFactory.CreateDelegate(typeof(MessageFunc), func4) as MessageFunc;
			}

			// Only the target method differs from LoadSceneAsync; the arguments are forwarded in
			// the same order.
			ResourceManager.LoadSceneAdditiveAsync(arg0, arg1, arg2, arg3);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}
}
