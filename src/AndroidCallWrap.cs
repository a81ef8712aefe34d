using LuaInterface;

/// <summary>
/// Lua binding for AndroidCall: it has no members, so only the type is registered.
/// </summary>
public class AndroidCallWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(AndroidCall), typeof(object));
		L.EndClass();
	}
}
