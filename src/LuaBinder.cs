/*
 * Exposes C# types and delegate constructors to a Lua state through ToLua. Bind opens the global
 * module and calls each wrapper's Register. It nests BeginModule/EndModule pairs so that names
 * land in tables that mirror C# namespaces, and every BeginModule must be closed by an EndModule
 * in reverse order of opening. The other static methods are Lua-callable entry points that Bind
 * registers by name. Each takes a Lua function and an optional self table and returns a delegate
 * of one fixed C# type, built by DelegateFactory. Bind also measures how long it takes and logs
 * that time.
 */
using System;
using LuaInterface;

public static class LuaBinder
{
	/// <summary>
	/// Fills the given state with every name listed below; scripts can resolve these names only
	/// after this call has run.
	/// </summary>
	public static void Bind(LuaState L)
	{
        // Start time in seconds since startup, subtracted again at the end to report how long
        // registration took.
        float t = UnityEngine.Time.realtimeSinceStartup;

		// Passing null opens the global table, so the wrappers registered before the UnityEngine
		// module are reached from scripts without any namespace prefix.
		L.BeginModule(null);
		LuaInterface_DebuggerWrap.Register(L);
		UnityEngine_SceneManagement_SceneManagerWrap.Register(L);
		UnityEngine_SceneManagement_SceneWrap.Register(L);
		UtilWrap.Register(L);
		AppInfoWrap.Register(L);
		DoTweenWrap.Register(L);
		MessageCenterWrap.Register(L);
		LuaComponentWrap.Register(L);
		LuaComponentWithLateUpdateWrap.Register(L);
		ThreadDownloadFileWrap.Register(L);
		ByteBufferWrap.Register(L);
		SocketClientWrap.Register(L);
		ResourceManagerWrap.Register(L);
		SoundManagerWrap.Register(L);
		UILoadingWrap.Register(L);
		CsvConfigWrap.Register(L);
		CsvItemWrap.Register(L);
		UILanguageWrap.Register(L);
		PlayerMoveControllerWrap.Register(L);
		TouchControllerWrap.Register(L);
		CallAndroidWrap.Register(L);
		AndroidCallWrap.Register(L);
		unityIOSKitWrap.Register(L);
		XXTeaFileWrap.Register(L);
		SpineAnimWrap.Register(L);
		WebViewBehaviorWrap.Register(L);
		YiJieSDKMangerWrap.Register(L);
		// Registers a delegate constructor rather than a type: a script calls MessageFunc(fn) or
		// MessageFunc(fn, tbl) and gets back a C# MessageFunc delegate that wraps the Lua
		// function.
		L.RegFunction("MessageFunc", MessageFunc);
		// Everything registered until the matching EndModule below lands under the
		// UnityEngine table, so the script side reaches these types with their C# namespace.
		L.BeginModule("UnityEngine");
		// To expose another Unity type, place its Register call between this BeginModule and the
		// EndModule that closes UnityEngine; outside that span it would not sit under the
		// UnityEngine table.
		UnityEngine_ComponentWrap.Register(L);
		UnityEngine_TransformWrap.Register(L);
		UnityEngine_MaterialWrap.Register(L);
		UnityEngine_LightWrap.Register(L);
		UnityEngine_RigidbodyWrap.Register(L);
		UnityEngine_CameraWrap.Register(L);
		UnityEngine_AudioSourceWrap.Register(L);
		UnityEngine_BehaviourWrap.Register(L);
		UnityEngine_MonoBehaviourWrap.Register(L);
		UnityEngine_GameObjectWrap.Register(L);
		UnityEngine_TrackedReferenceWrap.Register(L);
		UnityEngine_ApplicationWrap.Register(L);
		UnityEngine_PhysicsWrap.Register(L);
		UnityEngine_ColliderWrap.Register(L);
		UnityEngine_TimeWrap.Register(L);
		UnityEngine_TextureWrap.Register(L);
		UnityEngine_Texture2DWrap.Register(L);
		UnityEngine_ShaderWrap.Register(L);
		UnityEngine_RendererWrap.Register(L);
		UnityEngine_SpriteRendererWrap.Register(L);
		UnityEngine_TextMeshWrap.Register(L);
		UnityEngine_TrailRendererWrap.Register(L);
		UnityEngine_CircleCollider2DWrap.Register(L);
		UnityEngine_CanvasWrap.Register(L);
		UnityEngine_WWWFormWrap.Register(L);
		UnityEngine_WWWWrap.Register(L);
		UnityEngine_ScreenWrap.Register(L);
		UnityEngine_CameraClearFlagsWrap.Register(L);
		UnityEngine_AudioClipWrap.Register(L);
		UnityEngine_AssetBundleWrap.Register(L);
		UnityEngine_ParticleSystemWrap.Register(L);
		UnityEngine_ParticleSystemRendererWrap.Register(L);
		UnityEngine_AsyncOperationWrap.Register(L);
		UnityEngine_LightTypeWrap.Register(L);
		UnityEngine_SleepTimeoutWrap.Register(L);
		UnityEngine_AnimatorWrap.Register(L);
		UnityEngine_InputWrap.Register(L);
		UnityEngine_KeyCodeWrap.Register(L);
		UnityEngine_SkinnedMeshRendererWrap.Register(L);
		UnityEngine_SpaceWrap.Register(L);
		UnityEngine_MeshRendererWrap.Register(L);
		UnityEngine_BoxColliderWrap.Register(L);
		UnityEngine_MeshColliderWrap.Register(L);
		UnityEngine_SphereColliderWrap.Register(L);
		UnityEngine_CharacterControllerWrap.Register(L);
		UnityEngine_CapsuleColliderWrap.Register(L);
		UnityEngine_AnimationWrap.Register(L);
		UnityEngine_AnimationClipWrap.Register(L);
		UnityEngine_AnimationStateWrap.Register(L);
		UnityEngine_AnimationBlendModeWrap.Register(L);
		UnityEngine_QueueModeWrap.Register(L);
		UnityEngine_PlayModeWrap.Register(L);
		UnityEngine_WrapModeWrap.Register(L);
		UnityEngine_QualitySettingsWrap.Register(L);
		UnityEngine_RenderSettingsWrap.Register(L);
		UnityEngine_BlendWeightsWrap.Register(L);
		UnityEngine_RenderTextureWrap.Register(L);
		UnityEngine_ResourcesWrap.Register(L);
		UnityEngine_PlayerPrefsWrap.Register(L);
		UnityEngine_RectTransformWrap.Register(L);
		UnityEngine_SpriteWrap.Register(L);
		UnityEngine_TextAssetWrap.Register(L);
		UnityEngine_Collider2DWrap.Register(L);
		// Nested inside UnityEngine, so these types appear as UnityEngine.UI.* in scripts. The UI
		// module stays open until the EndModule that closes UI below.
		L.BeginModule("UI");
		UnityEngine_UI_OutlineWrap.Register(L);
		UnityEngine_UI_TextWrap.Register(L);
		UnityEngine_UI_ButtonWrap.Register(L);
		UnityEngine_UI_InputFieldWrap.Register(L);
		UnityEngine_UI_SliderWrap.Register(L);
		UnityEngine_UI_ImageWrap.Register(L);
		UnityEngine_UI_MaskWrap.Register(L);
		UnityEngine_UI_ToggleWrap.Register(L);
		UnityEngine_UI_ShadowWrap.Register(L);
		UnityEngine_UI_BaseMeshEffectWrap.Register(L);
		UnityEngine_UI_MaskableGraphicWrap.Register(L);
		UnityEngine_UI_GraphicWrap.Register(L);
		UnityEngine_UI_SelectableWrap.Register(L);
		// A module named after InputField, opened inside UI, puts the delegate constructor at
		// UnityEngine.UI.InputField.OnValidateInput, beside the class whose nested delegate it
		// builds.
		L.BeginModule("InputField");
		L.RegFunction("OnValidateInput", UnityEngine_UI_InputField_OnValidateInput);
		// Closes InputField; the EndModule right after it closes UI and returns to UnityEngine.
		L.EndModule();
		L.EndModule();
		// Back at the UnityEngine level, so these wrappers register under
		// UnityEngine.EventSystems.
		L.BeginModule("EventSystems");
		UnityEngine_EventSystems_PointerEventDataWrap.Register(L);
		UnityEngine_EventSystems_UIBehaviourWrap.Register(L);
		UnityEngine_EventSystems_BaseEventDataWrap.Register(L);
		UnityEngine_EventSystems_AbstractEventDataWrap.Register(L);
		L.EndModule();
		// Events holds only delegate constructors, and generic arguments are encoded by joining
		// full type names with underscores; for example UnityAction<Scene> becomes
		// UnityAction_UnityEngine_SceneManagement_Scene.
		L.BeginModule("Events");
		L.RegFunction("UnityAction", UnityEngine_Events_UnityAction);
		L.RegFunction("UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_LoadSceneMode", UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_LoadSceneMode);
		L.RegFunction("UnityAction_UnityEngine_SceneManagement_Scene", UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene);
		L.RegFunction("UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_Scene", UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_Scene);
	    L.EndModule();
		// Each small module here is named after the Unity class that owns the nested delegate, so
		// the script path follows the C# one, e.g. UnityEngine.Application.LogCallback.
		L.BeginModule("Camera");
		L.RegFunction("CameraCallback", UnityEngine_Camera_CameraCallback);
		L.EndModule();
		L.BeginModule("Application");
		L.RegFunction("LowMemoryCallback", UnityEngine_Application_LowMemoryCallback);
		L.RegFunction("AdvertisingIdentifierCallback", UnityEngine_Application_AdvertisingIdentifierCallback);
		L.RegFunction("LogCallback", UnityEngine_Application_LogCallback);
		L.EndModule();
		L.BeginModule("Canvas");
		L.RegFunction("WillRenderCanvases", UnityEngine_Canvas_WillRenderCanvases);
		L.EndModule();
		L.BeginModule("AudioClip");
		L.RegFunction("PCMReaderCallback", UnityEngine_AudioClip_PCMReaderCallback);
		L.RegFunction("PCMSetPositionCallback", UnityEngine_AudioClip_PCMSetPositionCallback);
		L.EndModule();
		L.BeginModule("RectTransform");
		L.RegFunction("ReapplyDrivenProperties", UnityEngine_RectTransform_ReapplyDrivenProperties);
		L.EndModule();
		// Closes UnityEngine; what follows registers at the global level again.
		L.EndModule();
		// System is a top-level sibling of UnityEngine and mixes a type wrapper with delegate
		// constructors.
		L.BeginModule("System");
		System_DateTimeWrap.Register(L);
		L.RegFunction("Action", System_Action);
		L.RegFunction("Predicate_UnityEngine_Object", System_Predicate_UnityEngine_Object);
		L.RegFunction("Action_UnityEngine_Object", System_Action_UnityEngine_Object);
		L.RegFunction("Comparison_UnityEngine_Object", System_Comparison_UnityEngine_Object);
		L.RegFunction("Action_string_string_string", System_Action_string_string_string);
		// Two nested modules form System.Collections.Generic, and each needs its own EndModule.
		L.BeginModule("Collections");
		L.BeginModule("Generic");
		// Each closed generic type gets its own wrapper, here Dictionary<string, object> and
		// List<UnityEngine.Object>.
		System_Collections_Generic_Dictionary_string_objectWrap.Register(L);
		System_Collections_Generic_List_UnityEngine_ObjectWrap.Register(L);
		L.EndModule();
		L.EndModule();
		// The same nesting for System.Security.Cryptography; the three EndModule calls that follow
		// close Cryptography, Security and then System.
		L.BeginModule("Security");
		L.BeginModule("Cryptography");
		System_Security_Cryptography_SymmetricAlgorithmWrap.Register(L);
		L.EndModule();
		L.EndModule();
		L.EndModule();
		// Closes the global module opened at the top, which balances the whole nesting.
		L.EndModule();
		// Elapsed seconds as a float, inserted at the {0} placeholder.
		Debugger.Log("Register lua type cost time: {0}", UnityEngine.Time.realtimeSinceStartup - t);
	}

	/// <summary>
	/// The attribute marks this static method as a native-callable callback of the LuaCSFunction
	/// shape, which AOT runtimes such as IL2CPP need for methods handed to native Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MessageFunc(IntPtr L)
	{
		// The whole body is guarded, so a managed exception is turned into a Lua error by
		// toluaL_exception and does not cross the native boundary.
		try
		{
			// The argument count picks the branch: exactly one argument binds a bare function, and
			// any larger count binds a function plus a self table.
			int count = LuaDLL.lua_gettop(L);
			// Argument 1 must be a function; with zero arguments this check fails before the count
			// is ever compared.
			LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				// The delegate type passed to DelegateFactory fixes the C# signature that callers
				// see; the factory builds the adapter around arg0.
				Delegate func = DelegateFactory.CreateDelegate(typeof(MessageFunc), arg0);
				ToLua.Push(L, func);
			}
			else
			{
				// Only index 2 is read and it must be a table, so with three arguments, as in
				// MessageFunc(fn, tbl, x), fn is bound with tbl and x is ignored.
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				// The table goes to DelegateFactory together with the function, so the resulting
				// delegate carries both.
				Delegate func = DelegateFactory.CreateDelegate(typeof(MessageFunc), arg0, self);
				ToLua.Push(L, func);
			}

			// One value, the delegate, was pushed in whichever branch ran.
			return 1;
		}
		catch(Exception e)
		{
			// Returns the count that toluaL_exception reports after raising the error on the Lua
			// side.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Same shape as MessageFunc; across all these entry points only the delegate type changes.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnityEngine_UI_InputField_OnValidateInput(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);
			LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				// OnValidateInput is a delegate type nested in UnityEngine.UI.InputField, so it is
				// named through that class.
				Delegate func = DelegateFactory.CreateDelegate(typeof(UnityEngine.UI.InputField.OnValidateInput), arg0);
				ToLua.Push(L, func);
			}
			else
			{
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate func = DelegateFactory.CreateDelegate(typeof(UnityEngine.UI.InputField.OnValidateInput), arg0, self);
				ToLua.Push(L, func);
			}

			return 1;
		}
		catch(Exception e)
		{
			// A failed argument check, such as a non-function first argument, ends up here as a
			// Lua error.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnityEngine_Events_UnityAction(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);
			LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				// The non-generic UnityAction has no parameters, so the delegate built here takes
				// no arguments.
				Delegate func = DelegateFactory.CreateDelegate(typeof(UnityEngine.Events.UnityAction), arg0);
				ToLua.Push(L, func);
			}
			else
			{
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate func = DelegateFactory.CreateDelegate(typeof(UnityEngine.Events.UnityAction), arg0, self);
				ToLua.Push(L, func);
			}

			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_LoadSceneMode(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);
			LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				// This delegate type has two parameters, a Scene and a LoadSceneMode; its Lua name
				// is the longest in the Events module.
				Delegate func = DelegateFactory.CreateDelegate(typeof(UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.LoadSceneMode>), arg0);
				ToLua.Push(L, func);
			}
			else
			{
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate func = DelegateFactory.CreateDelegate(typeof(UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.LoadSceneMode>), arg0, self);
				ToLua.Push(L, func);
			}

			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);
			LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				// The one-parameter UnityAction<Scene>; it is registered under the shorter of the
				// three Scene-based names.
				Delegate func = DelegateFactory.CreateDelegate(typeof(UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene>), arg0);
				ToLua.Push(L, func);
			}
			else
			{
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate func = DelegateFactory.CreateDelegate(typeof(UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene>), arg0, self);
				ToLua.Push(L, func);
			}

			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_Scene(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);
			LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				// Two Scene parameters; mixing up the three UnityAction names in a script yields a
				// delegate of the wrong arity or parameter types.
				Delegate func = DelegateFactory.CreateDelegate(typeof(UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.Scene>), arg0);
				ToLua.Push(L, func);
			}
			else
			{
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate func = DelegateFactory.CreateDelegate(typeof(UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.Scene>), arg0, self);
				ToLua.Push(L, func);
			}

			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnityEngine_Camera_CameraCallback(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);
			LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				// CameraCallback is nested in UnityEngine.Camera, which matches the Camera module
				// it is registered in.
				Delegate func = DelegateFactory.CreateDelegate(typeof(UnityEngine.Camera.CameraCallback), arg0);
				ToLua.Push(L, func);
			}
			else
			{
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate func = DelegateFactory.CreateDelegate(typeof(UnityEngine.Camera.CameraCallback), arg0, self);
				ToLua.Push(L, func);
			}

			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnityEngine_Application_LowMemoryCallback(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);
			LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				// The first of three Application delegates, all registered inside the
				// UnityEngine.Application module.
				Delegate func = DelegateFactory.CreateDelegate(typeof(UnityEngine.Application.LowMemoryCallback), arg0);
				ToLua.Push(L, func);
			}
			else
			{
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate func = DelegateFactory.CreateDelegate(typeof(UnityEngine.Application.LowMemoryCallback), arg0, self);
				ToLua.Push(L, func);
			}

			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnityEngine_Application_AdvertisingIdentifierCallback(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);
			LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				// AdvertisingIdentifierCallback follows the same one-or-two-argument pattern as
				// its neighbours.
				Delegate func = DelegateFactory.CreateDelegate(typeof(UnityEngine.Application.AdvertisingIdentifierCallback), arg0);
				ToLua.Push(L, func);
			}
			else
			{
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate func = DelegateFactory.CreateDelegate(typeof(UnityEngine.Application.AdvertisingIdentifierCallback), arg0, self);
				ToLua.Push(L, func);
			}

			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnityEngine_Application_LogCallback(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);
			LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				// LogCallback, registered under UnityEngine.Application like the two before it.
				Delegate func = DelegateFactory.CreateDelegate(typeof(UnityEngine.Application.LogCallback), arg0);
				ToLua.Push(L, func);
			}
			else
			{
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate func = DelegateFactory.CreateDelegate(typeof(UnityEngine.Application.LogCallback), arg0, self);
				ToLua.Push(L, func);
			}

			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnityEngine_Canvas_WillRenderCanvases(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);
			LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				// WillRenderCanvases is a delegate type nested in UnityEngine.Canvas, reached in
				// scripts through the Canvas module.
				Delegate func = DelegateFactory.CreateDelegate(typeof(UnityEngine.Canvas.WillRenderCanvases), arg0);
				ToLua.Push(L, func);
			}
			else
			{
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate func = DelegateFactory.CreateDelegate(typeof(UnityEngine.Canvas.WillRenderCanvases), arg0, self);
				ToLua.Push(L, func);
			}

			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnityEngine_AudioClip_PCMReaderCallback(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);
			LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				// PCMReaderCallback and the method after it are the two AudioClip delegates,
				// sharing the AudioClip module.
				Delegate func = DelegateFactory.CreateDelegate(typeof(UnityEngine.AudioClip.PCMReaderCallback), arg0);
				ToLua.Push(L, func);
			}
			else
			{
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate func = DelegateFactory.CreateDelegate(typeof(UnityEngine.AudioClip.PCMReaderCallback), arg0, self);
				ToLua.Push(L, func);
			}

			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnityEngine_AudioClip_PCMSetPositionCallback(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);
			LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				// Built the same way as PCMReaderCallback; only the delegate type differs.
				Delegate func = DelegateFactory.CreateDelegate(typeof(UnityEngine.AudioClip.PCMSetPositionCallback), arg0);
				ToLua.Push(L, func);
			}
			else
			{
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate func = DelegateFactory.CreateDelegate(typeof(UnityEngine.AudioClip.PCMSetPositionCallback), arg0, self);
				ToLua.Push(L, func);
			}

			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnityEngine_RectTransform_ReapplyDrivenProperties(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);
			LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				// ReapplyDrivenProperties is nested in UnityEngine.RectTransform and registered
				// under a module with that class name.
				Delegate func = DelegateFactory.CreateDelegate(typeof(UnityEngine.RectTransform.ReapplyDrivenProperties), arg0);
				ToLua.Push(L, func);
			}
			else
			{
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate func = DelegateFactory.CreateDelegate(typeof(UnityEngine.RectTransform.ReapplyDrivenProperties), arg0, self);
				ToLua.Push(L, func);
			}

			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int System_Action(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);
			LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				// Plain System.Action has no parameters, like the non-generic UnityAction, but it
				// is registered under System instead of UnityEngine.Events.
				Delegate func = DelegateFactory.CreateDelegate(typeof(System.Action), arg0);
				ToLua.Push(L, func);
			}
			else
			{
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate func = DelegateFactory.CreateDelegate(typeof(System.Action), arg0, self);
				ToLua.Push(L, func);
			}

			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int System_Predicate_UnityEngine_Object(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);
			LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				// Predicate<UnityEngine.Object> returns bool, unlike the Action variants around
				// it, so the wrapped Lua function stands behind a delegate that has a result.
				Delegate func = DelegateFactory.CreateDelegate(typeof(System.Predicate<UnityEngine.Object>), arg0);
				ToLua.Push(L, func);
			}
			else
			{
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate func = DelegateFactory.CreateDelegate(typeof(System.Predicate<UnityEngine.Object>), arg0, self);
				ToLua.Push(L, func);
			}

			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int System_Action_UnityEngine_Object(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);
			LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				// Action<UnityEngine.Object> takes one Unity object and returns nothing.
				Delegate func = DelegateFactory.CreateDelegate(typeof(System.Action<UnityEngine.Object>), arg0);
				ToLua.Push(L, func);
			}
			else
			{
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate func = DelegateFactory.CreateDelegate(typeof(System.Action<UnityEngine.Object>), arg0, self);
				ToLua.Push(L, func);
			}

			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int System_Comparison_UnityEngine_Object(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);
			LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				// Comparison<UnityEngine.Object> takes two objects and returns an int.
				Delegate func = DelegateFactory.CreateDelegate(typeof(System.Comparison<UnityEngine.Object>), arg0);
				ToLua.Push(L, func);
			}
			else
			{
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate func = DelegateFactory.CreateDelegate(typeof(System.Comparison<UnityEngine.Object>), arg0, self);
				ToLua.Push(L, func);
			}

			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int System_Action_string_string_string(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);
			LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				// Action<string, string, string> takes three strings and is registered as
				// Action_string_string_string, which uses the C# keyword in place of the full type
				// name.
				Delegate func = DelegateFactory.CreateDelegate(typeof(System.Action<string, string, string>), arg0);
				ToLua.Push(L, func);
			}
			else
			{
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate func = DelegateFactory.CreateDelegate(typeof(System.Action<string, string, string>), arg0, self);
				ToLua.Push(L, func);
			}

			return 1;
		}
		catch(Exception e)
		{
			// Last entry point; like the others, it turns any exception into a Lua error.
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
