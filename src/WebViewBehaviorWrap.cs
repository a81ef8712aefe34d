using LuaInterface;
using UnityEngine;

/// <summary>
/// Lua binding for WebViewBehavior: it has no members, so only the type is registered.
/// </summary>
public class WebViewBehaviorWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(WebViewBehavior), typeof(MonoBehaviour));
		L.EndClass();
	}
}
