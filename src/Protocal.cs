/// <summary>
/// Negative status codes SocketClient posts for connect, error and disconnect events.
/// </summary>
public class Protocal
{
    public const int Connected = -1;
    public const int Exception = -2;
    public const int Disconnect = -3;
}
