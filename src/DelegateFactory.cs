/*
 * Turns a Lua function into a compiled .NET delegate of a chosen type by building an expression
 * tree at run time. CreateDelegate packs the delegate's arguments into one object array,
 * optionally flattens a trailing params array through SpreadArgs, calls LuaFunction.Call with it,
 * and for non-void delegates converts the first Lua result through ToResult. The named methods
 * below fix the delegate type for each binding that needs one, and every call compiles a new
 * delegate.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;
using LuaInterface;

/// <summary>
/// Builds delegates of any type that call a Lua function: the delegate's arguments (self first when
/// given; a params array spread into separate arguments) go to the function, and its first result is
/// converted to the delegate's return type.
/// </summary>
public static class DelegateFactory
{
	/// <summary>
	/// Reflection handles looked up once; SpreadArgs and ToResult are private, hence NonPublic, and
	/// renaming either leaves its field null so every CreateDelegate that needs it throws.
	/// </summary>
	static MethodInfo callMethod = typeof(LuaFunction).GetMethod("Call", new Type[] { typeof(object[]) });
	static MethodInfo spreadMethod = typeof(DelegateFactory).GetMethod("SpreadArgs", BindingFlags.Static | BindingFlags.NonPublic);
	static MethodInfo resultMethod = typeof(DelegateFactory).GetMethod("ToResult", BindingFlags.Static | BindingFlags.NonPublic);

	public static Delegate CreateDelegate(Type t, LuaFunction func)
	{
		return CreateDelegate(t, func, null);
	}

	public static Delegate CreateDelegate(Type t, LuaFunction func, LuaTable self)
	{
		MethodInfo invoke = t.GetMethod("Invoke");
		ParameterInfo[] infos = invoke.GetParameters();
		ParameterExpression[] parameters = new ParameterExpression[infos.Length];
		List<Expression> items = new List<Expression>();

		if (self != null)
		{
			// The self table goes first, so a Lua method declared as function(self, ...) receives
			// it as its first parameter.
			items.Add(Expression.Constant(self, typeof(object)));
		}

		for (int i = 0; i < infos.Length; i++)
		{
			parameters[i] = Expression.Parameter(infos[i].ParameterType, infos[i].Name);
			// Boxing each parameter to object lets value types such as Scene or float share the
			// one object array.
			items.Add(Expression.Convert(parameters[i], typeof(object)));
		}

		Expression args = Expression.NewArrayInit(typeof(object), items);

		// MessageFunc(params object[] args): callback(a, b) reaches Lua as function(a, b).
		if (infos.Length > 0 && infos[infos.Length - 1].IsDefined(typeof(ParamArrayAttribute), false))
		{
			// Example: MessageFunc with self and args {1, "a"}: items are [self, args], and
			// SpreadArgs yields [self, 1, "a"].
			args = Expression.Call(spreadMethod, args, parameters[infos.Length - 1]);
		}

		Expression body = Expression.Call(Expression.Constant(func), callMethod, args);

		if (invoke.ReturnType != typeof(void))
		{
			// ToResult returns object; the outer Convert unboxes or casts it to the exact return
			// type, e.g. int for a Comparison.
			body = Expression.Convert(Expression.Call(resultMethod, body, Expression.Constant(invoke.ReturnType)), invoke.ReturnType);
		}

		// For void delegates the object array returned by Call is simply discarded by the lambda.
		return Expression.Lambda(t, body, parameters).Compile();
	}

	// Replaces the last argument, the params array, by its elements.
	static object[] SpreadArgs(object[] args, object[] rest)
	{
		// A null params array, as from callback(null), counts as no extra arguments.
		if (rest == null)
		{
			rest = new object[0];
		}

		// E.g. 3 arguments whose last holds 2 elements: 3 - 1 + 2 = 4 slots, the first two copied
		// as they are.
		object[] list = new object[args.Length - 1 + rest.Length];
		Array.Copy(args, list, args.Length - 1);
		Array.Copy(rest, 0, list, args.Length - 1, rest.Length);
		return list;
	}

	static object ToResult(object[] results, Type t)
	{
		// Lua may return nothing; null then goes on to ChangeType.
		object o = results.Length > 0 ? results[0] : null;

		if (t == typeof(char) && o != null && !(o is char))
		{
			// Lua numbers come as double, which does not convert to char directly.
			string s = o as string;
			// A string gives its first character; a number such as 65 is converted through Int64
			// to 'A'.
			o = s != null ? s[0] : Convert.ToChar(Convert.ToInt64(o));
		}

		return ToLua.ChangeType(o, t);
	}

	public static Delegate MessageFunc(LuaFunction func, LuaTable self, bool flag)
	{
		// Each named factory below forwards func and self to CreateDelegate with the delegate type
		// its name spells out.
		return CreateDelegate(typeof(global::MessageFunc), func, self);
	}

	public static Delegate UnityEngine_UI_InputField_OnValidateInput(LuaFunction func, LuaTable self, bool flag)
	{
		// OnValidateInput returns char, so its Lua result goes through the char branch of
		// ToResult.
		return CreateDelegate(typeof(UnityEngine.UI.InputField.OnValidateInput), func, self);
	}

	public static Delegate UnityEngine_Events_UnityAction(LuaFunction func, LuaTable self, bool flag)
	{
		return CreateDelegate(typeof(UnityEngine.Events.UnityAction), func, self);
	}

	public static Delegate UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_LoadSceneMode(LuaFunction func, LuaTable self, bool flag)
	{
		return CreateDelegate(typeof(UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.LoadSceneMode>), func, self);
	}

	public static Delegate UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene(LuaFunction func, LuaTable self, bool flag)
	{
		return CreateDelegate(typeof(UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene>), func, self);
	}

	public static Delegate UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_Scene(LuaFunction func, LuaTable self, bool flag)
	{
		return CreateDelegate(typeof(UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.Scene>), func, self);
	}

	public static Delegate UnityEngine_Camera_CameraCallback(LuaFunction func, LuaTable self, bool flag)
	{
		return CreateDelegate(typeof(UnityEngine.Camera.CameraCallback), func, self);
	}

	public static Delegate UnityEngine_Application_LowMemoryCallback(LuaFunction func, LuaTable self, bool flag)
	{
		return CreateDelegate(typeof(UnityEngine.Application.LowMemoryCallback), func, self);
	}

	public static Delegate UnityEngine_Application_AdvertisingIdentifierCallback(LuaFunction func, LuaTable self, bool flag)
	{
		return CreateDelegate(typeof(UnityEngine.Application.AdvertisingIdentifierCallback), func, self);
	}

	public static Delegate UnityEngine_Application_LogCallback(LuaFunction func, LuaTable self, bool flag)
	{
		return CreateDelegate(typeof(UnityEngine.Application.LogCallback), func, self);
	}

	public static Delegate UnityEngine_Canvas_WillRenderCanvases(LuaFunction func, LuaTable self, bool flag)
	{
		return CreateDelegate(typeof(UnityEngine.Canvas.WillRenderCanvases), func, self);
	}

	public static Delegate UnityEngine_AudioClip_PCMReaderCallback(LuaFunction func, LuaTable self, bool flag)
	{
		// PCMReaderCallback receives a float array, which reaches Lua boxed as one object, not as
		// separate numbers.
		return CreateDelegate(typeof(UnityEngine.AudioClip.PCMReaderCallback), func, self);
	}

	public static Delegate UnityEngine_AudioClip_PCMSetPositionCallback(LuaFunction func, LuaTable self, bool flag)
	{
		return CreateDelegate(typeof(UnityEngine.AudioClip.PCMSetPositionCallback), func, self);
	}

	public static Delegate UnityEngine_RectTransform_ReapplyDrivenProperties(LuaFunction func, LuaTable self, bool flag)
	{
		return CreateDelegate(typeof(UnityEngine.RectTransform.ReapplyDrivenProperties), func, self);
	}

	public static Delegate System_Action(LuaFunction func, LuaTable self, bool flag)
	{
		return CreateDelegate(typeof(System.Action), func, self);
	}

	public static Delegate System_Predicate_UnityEngine_Object(LuaFunction func, LuaTable self, bool flag)
	{
		// Predicate and Comparison need a result, so the first Lua return value is converted to
		// bool or int.
		return CreateDelegate(typeof(System.Predicate<UnityEngine.Object>), func, self);
	}

	public static Delegate System_Action_UnityEngine_Object(LuaFunction func, LuaTable self, bool flag)
	{
		return CreateDelegate(typeof(System.Action<UnityEngine.Object>), func, self);
	}

	public static Delegate System_Comparison_UnityEngine_Object(LuaFunction func, LuaTable self, bool flag)
	{
		return CreateDelegate(typeof(System.Comparison<UnityEngine.Object>), func, self);
	}

	public static Delegate System_Action_string_string_string(LuaFunction func, LuaTable self, bool flag)
	{
		return CreateDelegate(typeof(System.Action<string, string, string>), func, self);
	}
}
