/*
 * Exposes the .NET SymmetricAlgorithm class to Lua scripts through the tolua binding layer.
 * Register opens a class entry for the type, binds each method callback and each property
 * getter/setter pair under its Lua name, then closes the entry. Each callback reads its arguments
 * from the Lua stack behind the IntPtr, calls the managed member, pushes any result and returns
 * how many values it pushed. Overloaded methods choose their branch from the argument count and
 * types. Every callback catches exceptions and hands them to toluaL_exception, and the class keeps
 * no state of its own, since all state lives in the wrapped instance.
 */
using System;
using System.Security.Cryptography;
using LuaInterface;

public class System_Security_Cryptography_SymmetricAlgorithmWrap
{
	/// <summary>
	/// Calls must stay between BeginClass and EndClass so that every function and property lands in
	/// this class's table. Passing typeof(object) as the base type lets lookups of members not
	/// bound here fall through to the object binding.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(System.Security.Cryptography.SymmetricAlgorithm), typeof(object), null);
		L.RegFunction("Clear", Clear);
		L.RegFunction("CreateDecryptor", CreateDecryptor);
		L.RegFunction("CreateEncryptor", CreateEncryptor);
		L.RegFunction("GenerateIV", GenerateIV);
		L.RegFunction("GenerateKey", GenerateKey);
		L.RegFunction("ValidKeySize", ValidKeySize);
		L.RegFunction("Create", Create);
		// Binding the __tostring metamethod lets Lua's tostring() on an instance go through
		// ToLua.op_ToString.
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("BlockSize", get_BlockSize, set_BlockSize);
		L.RegVar("FeedbackSize", get_FeedbackSize, set_FeedbackSize);
		L.RegVar("IV", get_IV, set_IV);
		L.RegVar("Key", get_Key, set_Key);
		L.RegVar("KeySize", get_KeySize, set_KeySize);
		// LegalBlockSizes and LegalKeySizes get a null setter, so Lua can read them but not assign
		// them.
		L.RegVar("LegalBlockSizes", get_LegalBlockSizes, null);
		L.RegVar("LegalKeySizes", get_LegalKeySizes, null);
		L.RegVar("Mode", get_Mode, set_Mode);
		L.RegVar("Padding", get_Padding, set_Padding);
		L.EndClass();
	}

	/// <summary>
	/// The attribute marks the static method as a native callback, which ahead-of-time compiled
	/// runtimes need before native Lua code can call it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Clear(IntPtr L)
	{
		int result;
		try
		{
			// A colon call such as alg:Clear() passes the instance as argument 1, so exactly one
			// argument is required, and CheckObject raises a Lua error if it is not a
			// SymmetricAlgorithm.
			ToLua.CheckArgsCount(L, 1);
			SymmetricAlgorithm symmetricAlgorithm = (SymmetricAlgorithm)ToLua.CheckObject(L, 1, typeof(System.Security.Cryptography.SymmetricAlgorithm));
			symmetricAlgorithm.Clear();
			// Returning 0 tells Lua that no values were pushed.
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CreateDecryptor(IntPtr L)
	{
		int result;
		try
		{
			// lua_gettop gives the argument count, and that count picks the overload. For example,
			// alg:CreateDecryptor() gives 1 and uses the instance's current Key and IV, while
			// alg:CreateDecryptor(key, iv) gives 3 and uses the explicit buffers. Any other count
			// or type mix falls through to the "invalid arguments" error.
			int count = LuaDLL.lua_gettop(L);
			if (count == 1 && TypeChecker.CheckTypes(L, 1, typeof(System.Security.Cryptography.SymmetricAlgorithm)))
			{
				// ToObject is enough here because CheckTypes has already confirmed the type of
				// argument 1.
				SymmetricAlgorithm symmetricAlgorithm = (SymmetricAlgorithm)ToLua.ToObject(L, 1);
				System.Security.Cryptography.ICryptoTransform o = symmetricAlgorithm.CreateDecryptor();
				ToLua.PushObject(L, o);
				result = 1;
			}
			else if (count == 3 && TypeChecker.CheckTypes(L, 1, typeof(System.Security.Cryptography.SymmetricAlgorithm), typeof(byte[]), typeof(byte[])))
			{
				SymmetricAlgorithm symmetricAlgorithm = (SymmetricAlgorithm)ToLua.ToObject(L, 1);
				// Arguments 2 and 3 are turned into byte arrays to serve as the key and IV for
				// this transform only.
				byte[] rgbKey = ToLua.CheckByteBuffer(L, 2);
				byte[] rgbIV = ToLua.CheckByteBuffer(L, 3);
				System.Security.Cryptography.ICryptoTransform o = symmetricAlgorithm.CreateDecryptor(rgbKey, rgbIV);
				// The returned ICryptoTransform is pushed as a userdata object and counts as the
				// one result.
				ToLua.PushObject(L, o);
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: System.Security.Cryptography.SymmetricAlgorithm.CreateDecryptor");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CreateEncryptor(IntPtr L)
	{
		int result;
		try
		{
			// The dispatch matches CreateDecryptor: 1 argument uses the instance's Key and IV, and
			// 3 arguments take an explicit key and IV.
			int count = LuaDLL.lua_gettop(L);
			if (count == 1 && TypeChecker.CheckTypes(L, 1, typeof(System.Security.Cryptography.SymmetricAlgorithm)))
			{
				SymmetricAlgorithm symmetricAlgorithm = (SymmetricAlgorithm)ToLua.ToObject(L, 1);
				System.Security.Cryptography.ICryptoTransform o = symmetricAlgorithm.CreateEncryptor();
				ToLua.PushObject(L, o);
				result = 1;
			}
			else if (count == 3 && TypeChecker.CheckTypes(L, 1, typeof(System.Security.Cryptography.SymmetricAlgorithm), typeof(byte[]), typeof(byte[])))
			{
				SymmetricAlgorithm symmetricAlgorithm = (SymmetricAlgorithm)ToLua.ToObject(L, 1);
				byte[] rgbKey = ToLua.CheckByteBuffer(L, 2);
				byte[] rgbIV = ToLua.CheckByteBuffer(L, 3);
				System.Security.Cryptography.ICryptoTransform o = symmetricAlgorithm.CreateEncryptor(rgbKey, rgbIV);
				ToLua.PushObject(L, o);
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: System.Security.Cryptography.SymmetricAlgorithm.CreateEncryptor");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GenerateIV(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			SymmetricAlgorithm symmetricAlgorithm = (SymmetricAlgorithm)ToLua.CheckObject(L, 1, typeof(System.Security.Cryptography.SymmetricAlgorithm));
			// The new IV is stored on the instance and nothing is pushed, so Lua has to read the
			// IV property afterwards to see it.
			symmetricAlgorithm.GenerateIV();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GenerateKey(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			SymmetricAlgorithm symmetricAlgorithm = (SymmetricAlgorithm)ToLua.CheckObject(L, 1, typeof(System.Security.Cryptography.SymmetricAlgorithm));
			// Like GenerateIV, this only replaces state on the instance and returns no values.
			symmetricAlgorithm.GenerateKey();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ValidKeySize(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			SymmetricAlgorithm symmetricAlgorithm = (SymmetricAlgorithm)ToLua.CheckObject(L, 1, typeof(System.Security.Cryptography.SymmetricAlgorithm));
			// luaL_checknumber yields a double and the cast truncates toward zero, so a Lua value
			// of 128.9 is tested as 128.
			int bitLength = (int)LuaDLL.luaL_checknumber(L, 2);
			bool b = symmetricAlgorithm.ValidKeySize(bitLength);
			// The managed bool is pushed as a Lua boolean, which is the one value returned.
			LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Create(IntPtr L)
	{
		int result;
		try
		{
			// Create is meant to be called as a static function, so no instance sits on the stack.
			// A count of 0 gives the default algorithm, and a count of 1 with a string looks the
			// algorithm up by that name.
			int count = LuaDLL.lua_gettop(L);
			if (count == 0)
			{
				SymmetricAlgorithm symmetricAlgorithm = SymmetricAlgorithm.Create();
				ToLua.PushObject(L, symmetricAlgorithm);
				result = 1;
			}
			else if (count == 1 && TypeChecker.CheckTypes(L, 1, typeof(string)))
			{
				string algName = ToLua.ToString(L, 1);
				SymmetricAlgorithm symmetricAlgorithm = SymmetricAlgorithm.Create(algName);
				ToLua.PushObject(L, symmetricAlgorithm);
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: System.Security.Cryptography.SymmetricAlgorithm.Create");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_BlockSize(IntPtr L)
	{
		// obj is declared outside the try so that the catch can tell a nil instance apart from a
		// failing member. If argument 1 is nil, ToObject yields null, the cast of null succeeds,
		// and reading BlockSize throws. The catch then reports "attempt to index BlockSize on a
		// nil value" in place of the raw exception text.
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SymmetricAlgorithm symmetricAlgorithm = (SymmetricAlgorithm)obj;
			int blockSize = symmetricAlgorithm.BlockSize;
			// BlockSize is pushed as a Lua integer.
			LuaDLL.lua_pushinteger(L, blockSize);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index BlockSize on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_FeedbackSize(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SymmetricAlgorithm symmetricAlgorithm = (SymmetricAlgorithm)obj;
			int feedbackSize = symmetricAlgorithm.FeedbackSize;
			LuaDLL.lua_pushinteger(L, feedbackSize);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index FeedbackSize on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IV(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SymmetricAlgorithm symmetricAlgorithm = (SymmetricAlgorithm)obj;
			byte[] iV = symmetricAlgorithm.IV;
			// The IV byte array goes through ToLua.Push's byte[] overload.
			ToLua.Push(L, iV);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index IV on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Key(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SymmetricAlgorithm symmetricAlgorithm = (SymmetricAlgorithm)obj;
			// The getter follows the same nil-versus-error reporting as get_BlockSize.
			byte[] key = symmetricAlgorithm.Key;
			ToLua.Push(L, key);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index Key on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_KeySize(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SymmetricAlgorithm symmetricAlgorithm = (SymmetricAlgorithm)obj;
			int keySize = symmetricAlgorithm.KeySize;
			LuaDLL.lua_pushinteger(L, keySize);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index KeySize on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_LegalBlockSizes(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SymmetricAlgorithm symmetricAlgorithm = (SymmetricAlgorithm)obj;
			// Each KeySizes entry describes a range of block sizes, and the whole array is pushed
			// as one value.
			System.Security.Cryptography.KeySizes[] legalBlockSizes = symmetricAlgorithm.LegalBlockSizes;
			ToLua.Push(L, legalBlockSizes);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index LegalBlockSizes on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_LegalKeySizes(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SymmetricAlgorithm symmetricAlgorithm = (SymmetricAlgorithm)obj;
			// This works like LegalBlockSizes, but the KeySizes array holds the accepted key
			// lengths.
			System.Security.Cryptography.KeySizes[] legalKeySizes = symmetricAlgorithm.LegalKeySizes;
			ToLua.Push(L, legalKeySizes);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index LegalKeySizes on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Mode(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SymmetricAlgorithm symmetricAlgorithm = (SymmetricAlgorithm)obj;
			System.Security.Cryptography.CipherMode mode = symmetricAlgorithm.Mode;
			// The CipherMode enum value is pushed through ToLua.Push's generic object path.
			ToLua.Push(L, mode);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index Mode on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Padding(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SymmetricAlgorithm symmetricAlgorithm = (SymmetricAlgorithm)obj;
			System.Security.Cryptography.PaddingMode padding = symmetricAlgorithm.Padding;
			// The PaddingMode enum value is pushed the same way as Mode.
			ToLua.Push(L, padding);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index Padding on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_BlockSize(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SymmetricAlgorithm symmetricAlgorithm = (SymmetricAlgorithm)obj;
			// For a property assignment, argument 1 is the instance and argument 2 is the new
			// value, which is truncated to int. If the managed setter rejects the size and throws,
			// the catch passes on e.Message because obj is not null.
			int blockSize = (int)LuaDLL.luaL_checknumber(L, 2);
			symmetricAlgorithm.BlockSize = blockSize;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index BlockSize on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_FeedbackSize(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SymmetricAlgorithm symmetricAlgorithm = (SymmetricAlgorithm)obj;
			// The value is truncated like BlockSize, so 8.5 becomes 8 before the managed setter
			// checks it.
			int feedbackSize = (int)LuaDLL.luaL_checknumber(L, 2);
			symmetricAlgorithm.FeedbackSize = feedbackSize;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index FeedbackSize on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_IV(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SymmetricAlgorithm symmetricAlgorithm = (SymmetricAlgorithm)obj;
			// The Lua value must convert to a byte buffer, and anything else raises an error
			// through CheckByteBuffer before the IV is touched.
			byte[] iV = ToLua.CheckByteBuffer(L, 2);
			symmetricAlgorithm.IV = iV;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index IV on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Key(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SymmetricAlgorithm symmetricAlgorithm = (SymmetricAlgorithm)obj;
			// Key takes its bytes the same way as IV, and any exception from the managed setter is
			// reported with its own message.
			byte[] key = ToLua.CheckByteBuffer(L, 2);
			symmetricAlgorithm.Key = key;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index Key on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_KeySize(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SymmetricAlgorithm symmetricAlgorithm = (SymmetricAlgorithm)obj;
			// The Lua number is truncated to int before the managed KeySize setter checks it.
			int keySize = (int)LuaDLL.luaL_checknumber(L, 2);
			symmetricAlgorithm.KeySize = keySize;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index KeySize on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Mode(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SymmetricAlgorithm symmetricAlgorithm = (SymmetricAlgorithm)obj;
			// CheckObject checks argument 2 against the CipherMode enum type before the unboxing
			// cast, so a value of the wrong type fails with a Lua error.
			System.Security.Cryptography.CipherMode mode = (System.Security.Cryptography.CipherMode)ToLua.CheckObject(L, 2, typeof(System.Security.Cryptography.CipherMode));
			symmetricAlgorithm.Mode = mode;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index Mode on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Padding(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SymmetricAlgorithm symmetricAlgorithm = (SymmetricAlgorithm)obj;
			// Argument 2 must be a PaddingMode, checked and unboxed the same way as in set_Mode.
			System.Security.Cryptography.PaddingMode padding = (System.Security.Cryptography.PaddingMode)ToLua.CheckObject(L, 2, typeof(System.Security.Cryptography.PaddingMode));
			symmetricAlgorithm.Padding = padding;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index Padding on a nil value" : e.Message);
		}
		return result;
	}
}
