using LuaInterface;
using UnityEngine;

/// <summary>
/// Lua binding for DoTween: it has no members, so only the type is registered.
/// </summary>
public class DoTweenWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(DoTween), typeof(MonoBehaviour));
		L.EndClass();
	}
}
