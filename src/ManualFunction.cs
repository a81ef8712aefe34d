/// <summary>
/// Delegate type taking a TryCatchInfo and returning nothing.
/// </summary>
public delegate void ManualFunction(TryCatchInfo T);
