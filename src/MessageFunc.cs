/// <summary>
/// Delegate for message handlers; any number of arguments arrive as one array.
/// </summary>
public delegate void MessageFunc(params object[] args);
