/// <summary>
/// Exposes PlayerMoveController to Lua through ToLua. Register builds a class table that maps one
/// method, an equality metamethod, tostring and four read/write fields onto the static callbacks
/// below. Each callback reads its arguments from the Lua stack, with the controller itself in slot
/// 1. It then calls or touches the C# member, pushes any result and returns how many values it
/// pushed. An exception is caught and handed to toluaL_exception, so it surfaces as a Lua error.
/// </summary>
public class PlayerMoveControllerWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// Passing SpineAnim as the base lets lookups of members not registered here fall back to
		// the SpineAnim binding.
		L.BeginClass(typeof(PlayerMoveController), typeof(SpineAnim));
		L.RegFunction("SetBody", SetBody);
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		// Each RegVar pairs a getter with a setter, so Lua reads and writes of these names route
		// through the get_ and set_ callbacks below.
		L.RegVar("edge", get_edge, set_edge);
		L.RegVar("first", get_first, set_first);
		L.RegVar("firstPlayer", get_firstPlayer, set_firstPlayer);
		L.RegVar("body", get_body, set_body);
		// Closes the table opened by BeginClass, so every registration has to sit between the two
		// calls.
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetBody(System.IntPtr L)
	{
		try
		{
			// A colon call such as obj:SetBody(name) puts the controller in slot 1 and the string
			// in slot 2, so any other count raises a Lua error before the C# method runs.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// CheckObject verifies the type of slot 1, unlike the plain ToObject used in the field
			// accessors.
			PlayerMoveController obj = (PlayerMoveController)LuaInterface.ToLua.CheckObject(L, 1, typeof(PlayerMoveController));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.SetBody(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int op_Equality(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// ToObject does no type check, so an argument that is not a UnityEngine.Object makes
			// this cast throw, and the catch turns that into a Lua error.
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// This uses UnityEngine.Object's overloaded ==, so a destroyed object compares equal
			// to null here, unlike a plain reference comparison.
			bool o = arg0 == arg1;
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_edge(System.IntPtr L)
	{
		// Declared outside the try so the catch can tell whether slot 1 produced an object at all.
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			// A null o passes this cast and then fails on the field read, which the catch reports
			// as indexing a nil value; a non-null object of another type fails here with its cast
			// message.
			PlayerMoveController obj = (PlayerMoveController)o;
			UnityEngine.Vector4 ret = obj.edge;
			// Vector4 is a struct, so Lua receives a copy, and changing it in Lua does not alter
			// edge until set_edge is called.
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			// A nil self gives a fixed text naming the field; otherwise the exception's own
			// message is kept.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index edge on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_first(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			PlayerMoveController obj = (PlayerMoveController)o;
			UnityEngine.Transform ret = obj.first;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index first on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_firstPlayer(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			PlayerMoveController obj = (PlayerMoveController)o;
			UnityEngine.Transform ret = obj.firstPlayer;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index firstPlayer on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_body(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			PlayerMoveController obj = (PlayerMoveController)o;
			UnityEngine.Transform ret = obj.body;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index body on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_edge(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			PlayerMoveController obj = (PlayerMoveController)o;
			UnityEngine.Vector4 arg0 = LuaInterface.ToLua.ToVector4(L, 2);
			// Assigning a struct copies it, so later edits to the Lua-side value do not reach the
			// controller.
			obj.edge = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index edge on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_first(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			PlayerMoveController obj = (PlayerMoveController)o;
			// Slot 2 is checked against Transform before the assignment, so a value of the wrong
			// type raises a Lua error and leaves first unchanged.
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Transform));
			obj.first = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index first on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_firstPlayer(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			PlayerMoveController obj = (PlayerMoveController)o;
			// Same check as set_first: a non-Transform value throws before firstPlayer is touched.
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Transform));
			obj.firstPlayer = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index firstPlayer on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_body(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			PlayerMoveController obj = (PlayerMoveController)o;
			// Same check again, so body is only ever assigned a value that passed the Transform
			// check.
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Transform));
			obj.body = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index body on a nil value" : e.Message);
		}
	}
}
