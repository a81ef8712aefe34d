/*
 * Exposes SocketClient to Lua: SocketClient.New, methods called as client:Method(...) with the
 * client in slot 1, and the fields iSocketAddress and iSocketPort. Fixed-arity functions check the
 * count first, while WriteMessage counts its arguments to pick an overload. Lua numbers arrive as
 * double and are truncated to int for ports, lengths and commands, e.g. 8080.0 becomes 8080. Each
 * exception is returned to Lua as an error.
 */
using System;
using LuaInterface;

/// <summary>
/// Lua binding for SocketClient: connect or listen, send framed messages and close. What arrives
/// is posted to MessageCenter as "Socket" messages.
/// </summary>
public class SocketClientWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(SocketClient), typeof(object));
		// Lua scripts call this as client:Linsten(port), spelled as registered.
		L.RegFunction("Linsten", Linsten);
		L.RegFunction("Connect", Connect);
		L.RegFunction("ReConnect", ReConnect);
		L.RegFunction("WriteMessage", WriteMessage);
		L.RegFunction("Close", Close);
		L.RegFunction("Send", Send);
		L.RegFunction("SendBuffer", SendBuffer);
		L.RegFunction("IsConnected", IsConnected);
		L.RegFunction("New", _CreateSocketClient);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("iSocketAddress", get_iSocketAddress, set_iSocketAddress);
		L.RegVar("iSocketPort", get_iSocketPort, set_iSocketPort);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateSocketClient(IntPtr L)
	{
		int result;
		try
		{
			int count = LuaDLL.lua_gettop(L);
			// Only New() with no arguments constructs; anything else raises a Lua error.
			if (count == 0)
			{
				SocketClient obj = new SocketClient();
				ToLua.PushObject(L, obj);
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to ctor method: SocketClient.New");
			}
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Linsten(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			SocketClient socketClient = (SocketClient)ToLua.CheckObject(L, 1, typeof(SocketClient));
			// A port such as 9000.7 is truncated to 9000 by the cast.
			int port = (int)LuaDLL.luaL_checknumber(L, 2);
			socketClient.Linsten(port);
			result = 0;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Connect(IntPtr L)
	{
		int result;
		try
		{
			// Exactly three values: the client, an address string and a port number.
			ToLua.CheckArgsCount(L, 3);
			SocketClient socketClient = (SocketClient)ToLua.CheckObject(L, 1, typeof(SocketClient));
			string addr = ToLua.CheckString(L, 2);
			int port = (int)LuaDLL.luaL_checknumber(L, 3);
			// Nothing is pushed back; a failure that SocketClient.Connect throws during the call
			// becomes a Lua error here.
			socketClient.Connect(addr, port);
			result = 0;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ReConnect(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			SocketClient socketClient = (SocketClient)ToLua.CheckObject(L, 1, typeof(SocketClient));
			// ReConnect gets no target from Lua, so it can only work from state the client already
			// holds.
			socketClient.ReConnect();
			result = 0;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int WriteMessage(IntPtr L)
	{
		int result;
		try
		{
			// client:WriteMessage(bytes) sends them all; client:WriteMessage(bytes, length) the first
			// length bytes.
			int count = LuaDLL.lua_gettop(L);
			if (count == 2)
			{
				SocketClient socketClient = (SocketClient)ToLua.CheckObject(L, 1, typeof(SocketClient));
				byte[] message = ToLua.CheckByteBuffer(L, 2);
				// With two arguments the whole byte array goes to the one-argument overload.
				socketClient.WriteMessage(message);
				result = 0;
			}
			else if (count == 3)
			{
				SocketClient socketClient = (SocketClient)ToLua.CheckObject(L, 1, typeof(SocketClient));
				byte[] message = ToLua.CheckByteBuffer(L, 2);
				// The length is cast from a Lua number like the port, so 4.5 becomes 4.
				int length = (int)LuaDLL.luaL_checknumber(L, 3);
				socketClient.WriteMessage(message, length);
				result = 0;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: SocketClient.WriteMessage");
			}
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Close(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			SocketClient socketClient = (SocketClient)ToLua.CheckObject(L, 1, typeof(SocketClient));
			// Close takes just the client and pushes nothing back.
			socketClient.Close();
			result = 0;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Send(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			SocketClient socketClient = (SocketClient)ToLua.CheckObject(L, 1, typeof(SocketClient));
			// command is a Lua number truncated to int, e.g. 101.0 becomes 101, and goes to Send
			// ahead of the body.
			int command = (int)LuaDLL.luaL_checknumber(L, 2);
			// The message body is a Lua string, sent as its bytes.
			LuaByteBuffer msg = new LuaByteBuffer(ToLua.CheckByteBuffer(L, 3));
			socketClient.Send(command, msg);
			result = 0;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SendBuffer(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			SocketClient socketClient = (SocketClient)ToLua.CheckObject(L, 1, typeof(SocketClient));
			// Slot 2 must be a ByteBuffer userdata, such as one from ByteBuffer.New; a Lua string
			// here fails the type check.
			ByteBuffer buf = (ByteBuffer)ToLua.CheckObject(L, 2, typeof(ByteBuffer));
			socketClient.SendBuffer(buf);
			result = 0;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IsConnected(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			SocketClient socketClient = (SocketClient)ToLua.CheckObject(L, 1, typeof(SocketClient));
			// Pushed as a Lua boolean, so scripts test it directly: if client:IsConnected() then.
			bool value = socketClient.IsConnected();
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
	private static int get_iSocketAddress(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			// For field access slot 1 is the client; a nil there leaves obj null, the cast passes,
			// and reading the field throws.
			obj = ToLua.ToObject(L, 1);
			SocketClient socketClient = (SocketClient)obj;
			string iSocketAddress = socketClient.iSocketAddress;
			LuaDLL.lua_pushstring(L, iSocketAddress);
			result = 1;
		}
		catch (Exception exception)
		{
			// Only a nil object gets the rewritten message; other failures keep exception.Message.
			result = LuaDLL.toluaL_exception(L, exception, (obj == null) ? "attempt to index iSocketAddress on a nil value" : exception.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_iSocketPort(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SocketClient socketClient = (SocketClient)obj;
			int iSocketPort = socketClient.iSocketPort;
			// The port is pushed as a Lua integer.
			LuaDLL.lua_pushinteger(L, iSocketPort);
			result = 1;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception, (obj == null) ? "attempt to index iSocketPort on a nil value" : exception.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_iSocketAddress(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SocketClient socketClient = (SocketClient)obj;
			// Slot 2 is the value being assigned, e.g. client.iSocketAddress = s puts s there.
			string iSocketAddress = ToLua.CheckString(L, 2);
			socketClient.iSocketAddress = iSocketAddress;
			result = 0;
		}
		catch (Exception exception)
		{
			// Same nil rewrite as the getter, so a nil client reports the same message whether
			// reading or assigning.
			result = LuaDLL.toluaL_exception(L, exception, (obj == null) ? "attempt to index iSocketAddress on a nil value" : exception.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_iSocketPort(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SocketClient socketClient = (SocketClient)obj;
			// The cast truncates, e.g. 80.9 becomes 80.
			int iSocketPort = (int)LuaDLL.luaL_checknumber(L, 2);
			socketClient.iSocketPort = iSocketPort;
			result = 0;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception, (obj == null) ? "attempt to index iSocketPort on a nil value" : exception.Message);
		}
		return result;
	}
}
