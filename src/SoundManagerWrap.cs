using LuaInterface;
using UnityEngine;

/// <summary>
/// Lua binding for SoundManager: it has no members, so only the type is registered.
/// </summary>
public class SoundManagerWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(SoundManager), typeof(MonoBehaviour));
		L.EndClass();
	}
}
