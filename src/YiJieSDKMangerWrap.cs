using LuaInterface;
using UnityEngine;

/// <summary>
/// Lua binding for YiJieSDKManger: it has no members, so only the type is registered.
/// </summary>
public class YiJieSDKMangerWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(YiJieSDKManger), typeof(MonoBehaviour));
		L.EndClass();
	}
}
