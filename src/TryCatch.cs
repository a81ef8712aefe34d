/*
 * Wraps hand-written binding functions into native Lua callbacks that catch exceptions. Each
 * TryCatch copies the static classType when it is constructed, so classType must be set before
 * creating the entries for a class. Every call stores its Lua state in the static L and resets
 * ret, which the ManualFunction reads and sets. Self reads argument 1 unless isStatic.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LuaInterface;

public class TryCatchInfo
{
	public Type type;
	public String name;
	public bool isStatic;

	public object Self
	{
		get { return isStatic ? null : ToLua.ToObject(TryCatch.L, 1); }
	}
}

/// <summary>
/// for generate code only
/// </summary>
public class TryCatch : TryCatchInfo
{
	public static List<TryCatch> list = new List<TryCatch>();
	public static IntPtr L;
	public static int ret = 0;
	public static Type classType;

	public ManualFunction manualFunc;
	public LuaCSFunction luaCsFunc;

	public TryCatch(ManualFunction func, string name, bool isStatic = false)
	{
		type = classType;
		manualFunc = func;
		this.name = name;
		this.isStatic = isStatic;

		luaCsFunc = new LuaCSFunction(delegate(IntPtr p)
		{
			try
			{
				L = p;
				ret = 0;
				manualFunc(this);
				return ret;
			}
			catch (Exception e)
			{
				if (LuaDLL.tolua_argerror(L, 1, e.Message) != 0)
				{
					String desc = LuaDLL.lua_tostring(L, -1) + "(" + type.ToString() + "." + this.name + ")";
					LuaDLL.lua_pop(L, 1);
					Util.LogError(desc);
				}
			}

			return 0;
		});
		
		luaCsFunc = StaticFuncs.GetFunc(luaCsFunc);
		list.Add(this);
	}
}
