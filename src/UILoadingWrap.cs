using LuaInterface;
using UnityEngine;

/// <summary>
/// Lua binding for UILoading: it has no members, so only the type is registered.
/// </summary>
public class UILoadingWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(UILoading), typeof(MonoBehaviour));
		L.EndClass();
	}
}
