/// <summary>
/// A class with no members; Lua sees only its registered type.
/// </summary>
public class AndroidCall
{
}
