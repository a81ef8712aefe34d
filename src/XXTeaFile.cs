/// <summary>
/// Declares an empty class with no members, state or behaviour.
/// </summary>
public class XXTeaFile
{
}
