using LuaInterface;

/// <summary>
/// Lua binding for XXTeaFile: it has no members, so only the type is registered.
/// </summary>
public class XXTeaFileWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(XXTeaFile), typeof(object));
		L.EndClass();
	}
}
