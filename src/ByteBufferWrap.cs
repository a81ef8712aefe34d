/*
 * Exposes ByteBuffer to Lua as ByteBuffer.New plus methods called as buf:Method(...). Each
 * function checks its argument count and types, with the buffer in slot 1, calls the C# method and
 * returns how many values it pushed. Any exception becomes a Lua error through toluaL_exception.
 * Until EndWrite runs, the header still holds the placeholder from BeginWrite, so EndWrite belongs
 * before GetBuffer or GetLength are read.
 */
using System;
using LuaInterface;

/// <summary>
/// Lua binding for ByteBuffer, a send buffer: a 4-byte length header, then the written ints and bytes.
/// </summary>
public class ByteBufferWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(ByteBuffer), typeof(object));
		L.RegFunction("BeginWrite", BeginWrite);
		L.RegFunction("EndWrite", EndWrite);
		L.RegFunction("WriteInt", WriteInt);
		L.RegFunction("WriteBuffer", WriteBuffer);
		L.RegFunction("GetBuffer", GetBuffer);
		L.RegFunction("GetLength", GetLength);
		L.RegFunction("New", _CreateByteBuffer);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateByteBuffer(IntPtr L)
	{
		int result;
		try
		{
			int count = LuaDLL.lua_gettop(L);
			// Only the zero-argument form exists; any argument raises a Lua error instead of being
			// ignored.
			if (count == 0)
			{
				ByteBuffer obj = new ByteBuffer();
				ToLua.PushObject(L, obj);
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to ctor method: ByteBuffer.New");
			}
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int BeginWrite(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ByteBuffer byteBuffer = (ByteBuffer)ToLua.CheckObject(L, 1, typeof(ByteBuffer));
			// Lua numbers arrive as double and the cast truncates toward zero, so 3.9 becomes 3; n
			// is only a placeholder that EndWrite overwrites.
			int n = (int)LuaDLL.luaL_checknumber(L, 2);
			byteBuffer.BeginWrite(n);
			result = 0;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int EndWrite(IntPtr L)
	{
		int result;
		try
		{
			// EndWrite needs an earlier BeginWrite on this buffer; without one, headPos is still 0
			// and the first four bytes of the stream are overwritten.
			ToLua.CheckArgsCount(L, 1);
			ByteBuffer byteBuffer = (ByteBuffer)ToLua.CheckObject(L, 1, typeof(ByteBuffer));
			byteBuffer.EndWrite();
			result = 0;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int WriteInt(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ByteBuffer byteBuffer = (ByteBuffer)ToLua.CheckObject(L, 1, typeof(ByteBuffer));
			// Written as four little-endian bytes, after the same truncation as in BeginWrite.
			int v = (int)LuaDLL.luaL_checknumber(L, 2);
			byteBuffer.WriteInt(v);
			result = 0;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int WriteBuffer(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ByteBuffer byteBuffer = (ByteBuffer)ToLua.CheckObject(L, 1, typeof(ByteBuffer));
			// A Lua string arrives as its bytes.
			LuaByteBuffer strBuffer = new LuaByteBuffer(ToLua.CheckByteBuffer(L, 2));
			// Appends the bytes with no length prefix of their own; the enclosing packet header
			// counts them.
			byteBuffer.WriteBuffer(strBuffer);
			result = 0;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetBuffer(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ByteBuffer byteBuffer = (ByteBuffer)ToLua.CheckObject(L, 1, typeof(ByteBuffer));
			// A fresh copy of the whole stream, every packet written since New, not just the last
			// one.
			byte[] buffer = byteBuffer.GetBuffer();
			ToLua.Push(L, buffer);
			result = 1;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetLength(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ByteBuffer byteBuffer = (ByteBuffer)ToLua.CheckObject(L, 1, typeof(ByteBuffer));
			// Counts every byte in the stream, headers included.
			int length = byteBuffer.GetLength();
			LuaDLL.lua_pushinteger(L, length);
			result = 1;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception);
		}
		return result;
	}
}
