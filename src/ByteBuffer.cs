/*
 * Builds outgoing packets in one memory stream: BeginWrite writes a placeholder length, WriteInt
 * and WriteBuffer append after it, EndWrite patches it, and GetBuffer copies out everything
 * written so far.
 */
using System.IO;
using LuaInterface;

/// <summary>
/// 发送缓存: 4字节包头(其后的字节数) + 内容, 小尾模式, 与 SocketClient 的读取一致
/// </summary>
public class ByteBuffer
{
    MemoryStream stream;
    BinaryWriter writer;
    long headPos = 0;

    public ByteBuffer()
    {
        stream = new MemoryStream();
        writer = new BinaryWriter(stream);
    }

    public void BeginWrite(int n)
    {
        headPos = stream.Position;
        writer.Write(n);
    }

    /// <summary>
    /// 用包头之后写入的字节数改写包头
    /// </summary>
    public void EndWrite()
    {
        // E.g. header at 0, then 4 + 6 bytes written: end 14, header 14 - 0 - 4 = 10.
        long end = stream.Position;
        stream.Position = headPos;
        writer.Write((int)(end - headPos - 4));
        stream.Position = end;
    }

    public void WriteInt(int v)
    {
        writer.Write(v);
    }

    public void WriteBuffer(LuaByteBuffer strBuffer)
    {
        writer.Write(strBuffer.buffer, 0, strBuffer.Length);
    }

    public byte[] GetBuffer()
    {
        return stream.ToArray();
    }

    public int GetLength()
    {
        return (int)stream.Length;
    }
}
