/*
 * Exercises networking against real loopback sockets and an HttpListener. A SocketClient driven
 * from Lua connects to, or listens for, a TcpClient; Frame builds the frames exchanged and Read
 * reads them back, while a Lua handler for the 'Socket' message records each event in the global
 * msgs. Socket events and ThreadManager completions arrive only when the host runs a frame, so
 * every wait goes through FramesUntil. Protocols -1, -2 and -3 arrive with a nil body on
 * connecting, on a refused connection and on the peer closing.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>
/// SocketClient from Lua against a peer on 127.0.0.1, ThreadManager.Do, and
/// ThreadManager.DownloadFile from a local HTTP server.
/// </summary>
public class NetworkTests
{
    /// <summary>
    /// Checks the condition once more after the loop, so a timeout gives false and the assertion
    /// fails instead of hanging. The short sleep gives socket threads time between frames.
    /// </summary>
    static bool FramesUntil(Func<bool> done)
    {
        Stopwatch watch = Stopwatch.StartNew();
        while (!done() && watch.Elapsed < TimeSpan.FromSeconds(5))
        {
            Host.Frame();
            Thread.Sleep(5);
        }
        return done();
    }

    /// <summary>
    /// Binding port 0 lets the system pick an unused port. Stopping the listener leaves nothing
    /// there, so a connection to it is refused until something listens on it.
    /// </summary>
    static int FreePort()
    {
        TcpListener l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    /// <summary>
    /// The layout is a four-byte length that counts the command and body but not itself, then the
    /// four-byte command, then the body, in BitConverter's byte order. Frame(7, "hi") gives length
    /// 6 and ten bytes in all.
    /// </summary>
    static byte[] Frame(int cmd, string body)
    {
        byte[] b = Encoding.ASCII.GetBytes(body);
        byte[] f = new byte[8 + b.Length];
        BitConverter.GetBytes((uint)(4 + b.Length)).CopyTo(f, 0);
        BitConverter.GetBytes(cmd).CopyTo(f, 4);
        b.CopyTo(f, 8);
        return f;
    }

    /// <summary>
    /// A stream read may return fewer bytes than asked for, so this loops. A return of 0 means the
    /// peer closed, and the bytes read so far are returned, which is an empty array when the stream
    /// had already ended.
    /// </summary>
    static byte[] Read(NetworkStream s, int n)
    {
        byte[] b = new byte[n];
        int got = 0;
        while (got < n)
        {
            int r = s.Read(b, got, n - got);
            if (r == 0) break;
            got += r;
        }
        return got == n ? b : b[..got];
    }

    // Number of "Socket" messages received and the last one, as "protocol:body".
    static string Last()
    {
        // For example, '4|300:split'.
        return (string)Game.Global("#msgs .. '|' .. msgs[#msgs]");
    }

    [Fact]
    public void SocketConnectsListensSendsAndReceivesFramesFromLua()
    {
        Game.Start();
        // tostring of a nil buffer gives 'nil', which is how the connection events show up in
        // msgs.
        Game.Lua(@"msgs = {}
            MessageCenter.Register('Socket', function(client, protocol, buffer)
                msgs[#msgs + 1] = protocol .. ':' .. tostring(buffer)
                lastClient = client
            end)");

        // connect mode
        TcpListener peer = new TcpListener(IPAddress.Loopback, 0);
        peer.Start();
        Game.Lua("s = SocketClient.New() s:Connect('127.0.0.1', " + ((IPEndPoint)peer.LocalEndpoint).Port + ")");
        // Poll waits up to 5,000,000 microseconds, five seconds, for the client's connection to be
        // pending.
        Assert.True(peer.Server.Poll(5000000, SelectMode.SelectRead));
        TcpClient remote = peer.AcceptTcpClient();
        remote.NoDelay = true;
        remote.ReceiveTimeout = 5000;
        NetworkStream stream = remote.GetStream();
        // a peer that sends at once: two frames in one read, after Connected
        stream.Write([.. Frame(1, "a"), .. Frame(2, "bc")]);
        Assert.True(FramesUntil(() => (double)Game.Global("#msgs") >= 3));
        Assert.Equal("-1:nil,1:a,2:bc", Game.Global("table.concat(msgs, ',')"));
        Assert.Equal(new object[] { true, true }, Game.Lua("return rawequal(lastClient, s), s:IsConnected()"));

        Game.Lua(@"s:Send(7, 'hi')
            local b = ByteBuffer.New() b:BeginWrite(0) b:WriteInt(9) b:WriteBuffer('xyz') b:EndWrite()
            s:SendBuffer(b)");
        // Send(7, 'hi') frames the string itself: length 6, command 7, then the body.
        Assert.Equal(new byte[] { 6, 0, 0, 0, 7, 0, 0, 0, (byte)'h', (byte)'i' }, Read(stream, 10));
        // The ByteBuffer built with BeginWrite and EndWrite around an int command and a body gives
        // the same eleven bytes as Frame(9, "xyz").
        Assert.Equal(Frame(9, "xyz"), Read(stream, 11));

        // one frame split across two reads
        byte[] split = Frame(300, "split");
        // This sends ten of the thirteen bytes, the header and two body bytes; no message may
        // arrive until the rest does.
        stream.Write(split, 0, 10);
        Thread.Sleep(200);
        Game.Frames(2);
        Assert.Equal(3.0, Game.Global("#msgs"));
        stream.Write(split, 10, split.Length - 10);
        Assert.True(FramesUntil(() => (double)Game.Global("#msgs") >= 4));
        Assert.Equal("4|300:split", Last());

        // the peer closing
        remote.Close();
        // Game.Log keeps the engine's log output from the close out of the test output.
        Game.Log(() => Assert.True(FramesUntil(() => (double)Game.Global("#msgs") >= 5)));
        Assert.Equal("5|-3:nil", Last());
        Assert.Equal(false, Game.Global("s:IsConnected()"));
        peer.Stop();

        // a refused connection
        string log = Game.Log(() =>
        {
            Game.Lua("r = SocketClient.New() r:Connect('127.0.0.1', " + FreePort() + ")");
            Assert.True(FramesUntil(() => (double)Game.Global("#msgs") >= 6));
        });
        Assert.Equal("6|-2:nil", Last());
        Assert.Contains("refused", log);

        // listen mode: one client, both ways; the next one once it leaves; then Close
        int port = FreePort();
        // Linsten is the method's name as the class spells it.
        Game.Lua("l = SocketClient.New() l:Linsten(" + port + ")");
        TcpClient c = new TcpClient();
        c.Connect(Network.player.ipAddress, port);
        c.ReceiveTimeout = 5000;
        c.GetStream().Write(Frame(5, "up"));
        Assert.True(FramesUntil(() => (double)Game.Global("#msgs") >= 8));
        // The accepted client raises -1 as the seventh message, before its frame.
        Assert.Equal("-1:nil", Game.Global("msgs[7]"));
        Assert.Equal("8|5:up", Last());
        Game.Lua("l:Send(6, 'down')");
        Assert.Equal(Frame(6, "down"), Read(c.GetStream(), 12));
        // it leaves in the middle of a frame
        c.GetStream().Write(Frame(5, "cut"), 0, 6);
        Thread.Sleep(200);
        c.Close();
        Game.Log(() => Assert.True(FramesUntil(() => (double)Game.Global("#msgs") >= 9)));
        Assert.Equal("9|-3:nil", Last());
        c = new TcpClient();
        c.Connect(Network.player.ipAddress, port);
        c.ReceiveTimeout = 5000;
        c.GetStream().Write(Frame(4, "again"));
        // The new client brings a -1 and then its frame, two more messages.
        Assert.True(FramesUntil(() => (double)Game.Global("#msgs") >= 11));
        Assert.Equal("11|4:again", Last());
        Game.Lua("l:Close()");
        // Close ends the accepted connection, so the client's next read hits end of stream and
        // gets an empty array.
        Assert.Empty(Read(c.GetStream(), 1));
        Assert.Equal(false, Game.Global("l:IsConnected()"));
        c.Close();
    }

    [Fact]
    public void DoRunsWorkOffTheMainThreadAndCompletesOnTheMainLoop()
    {
        Game.Start();
        Thread main = Thread.CurrentThread;
        ManualResetEventSlim release = new ManualResetEventSlim(false);
        Thread worker = null, completer = null, failing = null;
        bool workEnded = false, completedAfterWork = false, completedAfterThrow = false;
        string log = Game.Log(() =>
        {
            // The work blocks on release, so the test can show that its completion waits for it.
            ThreadManager.Do(() => { worker = Thread.CurrentThread; release.Wait(5000); workEnded = true; }, () =>
            {
                completer = Thread.CurrentThread;
                completedAfterWork = workEnded;
            });
            ThreadManager.Do(() => { failing = Thread.CurrentThread; throw new InvalidOperationException("work fails"); },
                () => completedAfterThrow = true);
            // SpinUntil confirms the failing work has started on its thread before any frames run.
            Assert.True(SpinWait.SpinUntil(() => failing != null, 5000));
            Game.Frames(2);
            // Two frames have passed while the first work is still blocked, and its completion has
            // not run.
            Assert.Null(completer);
            release.Set();
            // Once released, the completion runs during a pumped frame on the test's own thread,
            // and sees workEnded already true.
            Assert.True(FramesUntil(() => completer != null));
        });
        Assert.True(completedAfterWork);
        Assert.Same(main, completer);
        Assert.NotSame(main, worker);
        // a failed work is logged and not completed
        Assert.False(completedAfterThrow);
        Assert.Contains("work fails", log);
    }

    [Fact]
    public void DownloadFileFromLocalServerCallsBackWithSizesAndErrors()
    {
        Game.Start();
        byte[] content = new byte[50000];
        // Seed 1 makes the 50,000 bytes the same on every run.
        new Random(1).NextBytes(content);
        int port = FreePort();
        HttpListener http = new HttpListener();
        http.Prefixes.Add("http://127.0.0.1:" + port + "/");
        http.Start();
        Thread server = new Thread(() =>
        {
            try
            {
                while (true)
                {
                    // GetContext throws once http.Stop runs in the finally block, and the empty
                    // catch turns that into the end of this thread; IsBackground keeps the thread
                    // from holding the process open.
                    HttpListenerContext ctx = http.GetContext();
                    // "/empty.bin" is sent in chunks, with no length ahead, and has none
                    bool streamed = ctx.Request.Url.AbsolutePath == "/empty.bin";
                    bool found = streamed || ctx.Request.Url.AbsolutePath == "/file.bin";
                    ctx.Response.StatusCode = found ? 200 : 404;
                    if (streamed) ctx.Response.SendChunked = true;
                    else ctx.Response.ContentLength64 = found ? content.Length : 0;
                    if (found && !streamed) ctx.Response.OutputStream.Write(content);
                    ctx.Response.Close();
                }
            }
            catch (Exception) { }
        });
        server.IsBackground = true;
        server.Start();
        try
        {
            string dir = Path.Combine(Game.Data, "downloads-" + Guid.NewGuid().ToString("N"));
            string path = Path.Combine(dir, "sub", "file.bin");
            // A Lua function wrapped as MessageFunc gets the download as t and copies its fields
            // into the global done.
            MessageFunc onDone = (MessageFunc)Game.Global(@"MessageFunc(function(t)
                done = {t.fileSize, t.bytesReceived, t.progress, tostring(t.error), t.isComplete, t.path} end)");
            // The target's folders do not exist yet, so a success also shows that the download
            // creates them.
            ThreadManager.DownloadFile("http://127.0.0.1:" + port + "/file.bin", path, onDone);
            Assert.True(FramesUntil(() => Game.Global("done") != null));
            // The values are fileSize, bytesReceived, a progress of 100, a nil error, isComplete
            // and the path.
            Assert.Equal(new object[] { 50000.0, 50000.0, 100.0, "nil", true, path }, Game.Lua("return table.unpack(done)"));
            Assert.Equal(content, File.ReadAllBytes(path));
            // No file with .data appended to the path remains after completion.
            Assert.False(File.Exists(path + ".data"));

            string empty = Path.Combine(dir, "empty.bin");
            ThreadDownloadFile emptyDone = null;
            // A C# lambda also serves as the MessageFunc; its first argument is the
            // ThreadDownloadFile.
            ThreadManager.DownloadFile("http://127.0.0.1:" + port + "/empty.bin", empty, args => emptyDone = (ThreadDownloadFile)args[0]);
            Assert.True(FramesUntil(() => emptyDone != null));
            Assert.Null(emptyDone.error);
            // A chunked response with no length and no body completes without error and leaves an
            // empty file.
            Assert.Empty(File.ReadAllBytes(empty));

            string missing = Path.Combine(dir, "missing.bin");
            ThreadDownloadFile failed = null;
            string log = Game.Log(() =>
            {
                ThreadManager.DownloadFile("http://127.0.0.1:" + port + "/missing.bin", missing, args => failed = (ThreadDownloadFile)args[0]);
                Assert.True(FramesUntil(() => failed != null));
            });
            // A 404 sets error, leaves no file at the target, and is logged with 'faild' as the
            // code spells it.
            Assert.Contains("404", failed.error);
            Assert.False(File.Exists(missing));
            Assert.Contains("missing.bin faild", log);
        }
        finally
        {
            http.Stop();
        }
    }
}
