/*
 * Exposes ThreadDownloadFile to Lua as a class that can be constructed and has public fields. New
 * chooses a constructor by how many arguments Lua passed and turns an optional completion callback
 * into a MessageFunc delegate. Each field becomes a Lua property backed by a getter and setter
 * pair. Accessors read the object from stack slot 1 without a type check, so a nil or wrong
 * receiver is caught and reported as a Lua error, with a dedicated message for nil.
 */
using System;
using LuaInterface;

/// <summary>
/// Lua binding for ThreadDownloadFile, one download in progress: its constructor starts it, and its
/// fields tell the progress, the result and the error.
/// </summary>
public class ThreadDownloadFileWrap
{
	/// <summary>
	/// RegVar routes a read such as d.progress to the getter and a write such as d.progress = v to
	/// the setter. Every field registered here can be written from Lua.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(ThreadDownloadFile), typeof(object));
		// New is called as ThreadDownloadFile.New(...) with a dot, so slot 1 holds the url, not an
		// instance.
		L.RegFunction("New", _CreateThreadDownloadFile);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("isComplete", get_isComplete, set_isComplete);
		L.RegVar("progress", get_progress, set_progress);
		L.RegVar("fileSize", get_fileSize, set_fileSize);
		L.RegVar("bytesReceived", get_bytesReceived, set_bytesReceived);
		L.RegVar("error", get_error, set_error);
		L.RegVar("url", get_url, set_url);
		L.RegVar("path", get_path, set_path);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateThreadDownloadFile(IntPtr L)
	{
		int result;
		try
		{
			// New(url, path) or New(url, path, onComplete); onComplete is a Lua function or a
			// MessageFunc and is called with the ThreadDownloadFile when the download ends.
			int count = LuaDLL.lua_gettop(L);
			// The argument count selects the overload. New(url, path) gives 2, New(url, path, cb)
			// gives 3, and any other count goes to the error branch.
			if (count == 2)
			{
				string url = ToLua.CheckString(L, 1);
				string path = ToLua.CheckString(L, 2);
				ThreadDownloadFile obj = new ThreadDownloadFile(url, path);
				// PushObject hands the new object to Lua as userdata, which is the single result.
				ToLua.PushObject(L, obj);
				result = 1;
			}
			else if (count == 3)
			{
				string url = ToLua.CheckString(L, 1);
				string path = ToLua.CheckString(L, 2);
				MessageFunc onComplete = null;
				LuaTypes luaTypes = LuaDLL.lua_type(L, 3);
				// A third argument that is not a Lua function must already be a MessageFunc
				// delegate created on the C# side; CheckObject checks its type.
				if (luaTypes != LuaTypes.LUA_TFUNCTION)
				{
					onComplete = (MessageFunc)ToLua.CheckObject(L, 3, typeof(MessageFunc));
				}
				else
				{
					LuaFunction luaFunction = ToLua.ToLuaFunction(L, 3);
					// DelegateFactory wraps the Lua function in a MessageFunc so that the C# side
					// can call it like any other delegate.
					onComplete = (DelegateFactory.CreateDelegate(typeof(MessageFunc), luaFunction) as MessageFunc);
				}
				ThreadDownloadFile obj = new ThreadDownloadFile(url, path, onComplete);
				ToLua.PushObject(L, obj);
				result = 1;
			}
			else
			{
				// luaL_throw raises a Lua error with this message, and the script does not receive
				// a return value.
				result = LuaDLL.luaL_throw(L, "invalid arguments to ctor method: ThreadDownloadFile.New");
			}
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_isComplete(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			// The receiver is fetched unchecked. A nil receiver leaves obj null, so the null
			// dereference on the next lines is reported with the "nil value" message.
			obj = ToLua.ToObject(L, 1);
			ThreadDownloadFile threadDownloadFile = (ThreadDownloadFile)obj;
			bool isComplete = threadDownloadFile.isComplete;
			LuaDLL.lua_pushboolean(L, isComplete);
			result = 1;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception, (obj == null) ? "attempt to index isComplete on a nil value" : exception.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_progress(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ThreadDownloadFile threadDownloadFile = (ThreadDownloadFile)obj;
			int progress = threadDownloadFile.progress;
			// progress is an int and reaches Lua as an integer, not a float.
			LuaDLL.lua_pushinteger(L, progress);
			result = 1;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception, (obj == null) ? "attempt to index progress on a nil value" : exception.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_fileSize(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ThreadDownloadFile threadDownloadFile = (ThreadDownloadFile)obj;
			long fileSize = threadDownloadFile.fileSize;
			// fileSize is a long and is pushed as a Lua integer, like bytesReceived below.
			LuaDLL.lua_pushinteger(L, fileSize);
			result = 1;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception, (obj == null) ? "attempt to index fileSize on a nil value" : exception.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_bytesReceived(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ThreadDownloadFile threadDownloadFile = (ThreadDownloadFile)obj;
			long bytesReceived = threadDownloadFile.bytesReceived;
			LuaDLL.lua_pushinteger(L, bytesReceived);
			result = 1;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception, (obj == null) ? "attempt to index bytesReceived on a nil value" : exception.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_error(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ThreadDownloadFile threadDownloadFile = (ThreadDownloadFile)obj;
			string error = threadDownloadFile.error;
			// The error text is pushed as a Lua string.
			LuaDLL.lua_pushstring(L, error);
			result = 1;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception, (obj == null) ? "attempt to index error on a nil value" : exception.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_url(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ThreadDownloadFile threadDownloadFile = (ThreadDownloadFile)obj;
			string url = threadDownloadFile.url;
			// Getters return only the stored field; reading url or path has no effect on the
			// download.
			LuaDLL.lua_pushstring(L, url);
			result = 1;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception, (obj == null) ? "attempt to index url on a nil value" : exception.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_path(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ThreadDownloadFile threadDownloadFile = (ThreadDownloadFile)obj;
			string path = threadDownloadFile.path;
			LuaDLL.lua_pushstring(L, path);
			result = 1;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception, (obj == null) ? "attempt to index path on a nil value" : exception.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_isComplete(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ThreadDownloadFile threadDownloadFile = (ThreadDownloadFile)obj;
			// For an instance setter, the object is at slot 1 and the assigned value at slot 2.
			// The value must be a boolean here.
			bool isComplete = LuaDLL.luaL_checkboolean(L, 2);
			threadDownloadFile.isComplete = isComplete;
			result = 0;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception, (obj == null) ? "attempt to index isComplete on a nil value" : exception.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_progress(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ThreadDownloadFile threadDownloadFile = (ThreadDownloadFile)obj;
			// The Lua double is truncated toward zero, so assigning 42.9 stores 42.
			int progress = (int)LuaDLL.luaL_checknumber(L, 2);
			threadDownloadFile.progress = progress;
			result = 0;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception, (obj == null) ? "attempt to index progress on a nil value" : exception.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_fileSize(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ThreadDownloadFile threadDownloadFile = (ThreadDownloadFile)obj;
			// The value is truncated to long the same way, so assigning 1024.5 stores 1024.
			long fileSize = (long)LuaDLL.luaL_checknumber(L, 2);
			threadDownloadFile.fileSize = fileSize;
			result = 0;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception, (obj == null) ? "attempt to index fileSize on a nil value" : exception.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_bytesReceived(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ThreadDownloadFile threadDownloadFile = (ThreadDownloadFile)obj;
			// bytesReceived is truncated the same way. This setter does not compare it with
			// fileSize or update progress.
			long bytesReceived = (long)LuaDLL.luaL_checknumber(L, 2);
			threadDownloadFile.bytesReceived = bytesReceived;
			result = 0;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception, (obj == null) ? "attempt to index bytesReceived on a nil value" : exception.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_error(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ThreadDownloadFile threadDownloadFile = (ThreadDownloadFile)obj;
			// The new text is read from slot 2 with CheckString before it replaces the stored
			// error.
			string error = ToLua.CheckString(L, 2);
			threadDownloadFile.error = error;
			result = 0;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception, (obj == null) ? "attempt to index error on a nil value" : exception.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_url(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ThreadDownloadFile threadDownloadFile = (ThreadDownloadFile)obj;
			string url = ToLua.CheckString(L, 2);
			// This only replaces the field. Nothing in this setter restarts or redirects a
			// download that is already running.
			threadDownloadFile.url = url;
			result = 0;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception, (obj == null) ? "attempt to index url on a nil value" : exception.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_path(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ThreadDownloadFile threadDownloadFile = (ThreadDownloadFile)obj;
			string path = ToLua.CheckString(L, 2);
			// Like url, this stores the new path and does nothing else.
			threadDownloadFile.path = path;
			result = 0;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception, (obj == null) ? "attempt to index path on a nil value" : exception.Message);
		}
		return result;
	}
}
