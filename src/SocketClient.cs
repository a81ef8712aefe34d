/*
 * TCP endpoint that either connects out (Connect, ReConnect) or listens for one client at a time
 * (Linsten). It reads length-prefixed packets and posts each one, together with connection events,
 * to MessageCenter under "Socket". Reads and writes complete in async callbacks on thread-pool
 * threads. Received bytes collect in readStream, which OnReceive splits into whole packets,
 * keeping any unfinished tail. Any failure ends in OnDisconnected, which closes the client while
 * keeping the listener and posts a Protocal code.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using LuaInterface;
using UnityEngine;

/// <summary>
/// 客户端socket通信
/// </summary>
public class SocketClient {
	/// <summary>
	/// Non-null only in listening mode. Close checks it to decide whether to accept the next
	/// client, and OnAccept checks it to decide whether to report an error.
	/// </summary>
	private TcpListener server;
	private TcpClient client;
	/// <summary>
	/// While this is empty, ReConnect does nothing.
	/// </summary>
	public string iSocketAddress = string.Empty;
	public int iSocketPort = 0;

	NetworkStream outStream;
	MemoryStream readStream;
	BinaryReader reader;
	/// <summary>
	/// Size of each async read; a packet longer than this arrives over several reads and is joined
	/// in readStream.
	/// </summary>
	const int MAX_READ = 8192;
	byte[] readBuffer = new byte[MAX_READ];
	/// <summary>
	/// Size of the length prefix that starts each packet.
	/// </summary>
	const int HEAD_LEN = 4;

	public SocketClient() {
		readStream = new MemoryStream();
		reader = new BinaryReader(readStream);
	}

	/// <summary>
	/// Binds to the device's current address and accepts one client; the next accept is started
	/// only from Close.
	/// </summary>
	public void Linsten(int port)
	{
		try{
			string ip = Network.player.ipAddress;
			server = new TcpListener(IPAddress.Parse(ip), port);
			server.Start();
			server.BeginAcceptTcpClient(new AsyncCallback(OnAccept), this);
		}catch(Exception e) {
			OnDisconnected(Protocal.Exception, e.Message);
		}
	}

	void OnAccept(IAsyncResult asr) {
		// Drops leftover bytes from an earlier client. An exception after Close has set server to
		// null is not reported.
		readStream.SetLength(0);
		try{
			client = server.EndAcceptTcpClient(asr);
			client.SendTimeout = 10000;
			client.ReceiveTimeout = 10000;
			client.NoDelay = true;

			outStream = client.GetStream();
			PostMessage(Protocal.Connected, null);
			client.GetStream().BeginRead(readBuffer, 0, MAX_READ, new AsyncCallback(OnRead), null);
		}catch(Exception e) {
			if (server != null) {
				OnDisconnected(Protocal.Exception, e.Message);
			}
		}
	}

	//----------------------------------------
	~SocketClient() {
		Close();
		reader.Close();
		readStream.Close();
	}

	// 连接到指定服务器
	public void Connect(string addr, int port) {
		this.iSocketAddress = addr;
		this.iSocketPort = port;
		ReConnect();
	}

	/// <summary>
	/// Does nothing while a client exists, so after a failure it only works once OnDisconnected or
	/// Close has set client to null.
	/// </summary>
	public void ReConnect()
	{
		if (client != null || this.iSocketAddress == string.Empty)
		{
			return;
		}
		this.client = new TcpClient();
		this.client.SendTimeout = 10000;
		this.client.ReceiveTimeout = 10000;
		this.client.NoDelay = true;
		try{
			this.client.BeginConnect(this.iSocketAddress, this.iSocketPort, new AsyncCallback(OnConnect), null);
		}catch (Exception e) {
			OnDisconnected(Protocal.Exception, e.Message);
		}
	}

	protected void PostMessage(int protocal, object buffer = null) {
		// Posts [this, code, buffer], where code is either a Protocal value or the protocol number
		// read from a packet.
		MessageCenter.Post("Socket", new object[]{this, protocal, buffer});
	}

	//-----------------CALLBACK------------------
	void OnConnect(IAsyncResult asr) {
		// Drops bytes kept from the previous connection so the first read starts at a packet
		// boundary.
		readStream.SetLength(0);
		try {
			client.EndConnect(asr);
			outStream = client.GetStream();
			PostMessage(Protocal.Connected, null);
			client.GetStream().BeginRead(readBuffer, 0, MAX_READ, new AsyncCallback(OnRead), null);
		}catch(Exception e) {
			OnDisconnected(Protocal.Exception, e.Message);
		}
	}
	
	//-----------------SEND-----------------
	public void WriteMessage(byte[] message, int length = -1) {
		try {
			// A length of -1 means the whole array is sent.
			if (length == -1) length = message.Length;
			outStream.BeginWrite(message, 0, length, new AsyncCallback(OnWrite), null);
		}catch(Exception e) {
			OnDisconnected(Protocal.Exception, e.Message);
		}
	}
	
	//-----------------READ-----------------
	/// <summary>
	/// 异步读取消息体。
	/// lock 解决:
	/// [Fatal Error] Unrecognized windows sock error: 10004:0
	///  System.IO.IOException: IOException: Unrecognized windows sock error: 10004:0
	/// at System.Net.Sockets.NetworkStream.Read (System.Byte[] buffer, Int32 offset, Int32 size)
	/// at System.Net.Sockets.NetworkStream.EndRead(IAsyncResult asyncResult)
	/// </summary>
	void OnRead(IAsyncResult asr) {
		int bytesRead = 0;
		try {
			lock(client.GetStream()) {
    			bytesRead = client.GetStream().EndRead(asr);
			}
			if (bytesRead < 1) {
				//包尺寸有问题，断线处理
				OnDisconnected(Protocal.Disconnect, "bytesRead < 1");
				return;
			}
			OnReceive(readBuffer, bytesRead);   //分析数据包内容，抛给逻辑层
			lock(client.GetStream()) {
				Array.Clear(readBuffer, 0, readBuffer.Length);   //清空数组
				client.GetStream().BeginRead(readBuffer, 0, MAX_READ, new AsyncCallback(OnRead), null);
			}
		}catch(Exception ex) {
			OnDisconnected(Protocal.Exception, ex.Message);
		}
	}

	/// <summary>
	/// 丢失链接
	/// </summary>
	void OnDisconnected(int protocal, string msg) {
		// Reports only while a client exists, so a second failure on the same connection posts
		// nothing. Close(true) keeps a listener accepting.
		if (client != null)
		{
		  Close(true);   //关掉客户端链接
		  PostMessage(protocal, null);
		  Util.LogError(msg);
		}
	}

	/// <summary>
	/// 写数据回调
	/// </summary>
	void OnWrite(IAsyncResult r) {
		try {
			outStream.EndWrite(r);
		}catch(Exception ex) {
			OnDisconnected(Protocal.Exception, ex.Message);
		}
	}

	/// <summary>
	/// 接收到消息
	/// </summary>
	void OnReceive(byte[] bytes, int length) {
		//防止发生SOCKET丢包少包出现的粘包情况(缺什么包就会造成后续的包只取到一部分)
		//如果出现丢包 那么 readStream.Length 会变得越来越大而无法进入循环内,就引发错误
		readStream.Seek(0, SeekOrigin.End);
		readStream.Write(bytes, 0, length);
		readStream.Seek(0, SeekOrigin.Begin);
		//解析封包长度 一定要确定是大尾模式还是小尾模式，避免出现前后封包地址和大小不一致导致后续的解析都是错误的
		//在此之前确保 readStream.Length > 4是有意义的
		while (RemainingBytes() >= HEAD_LEN) {
			// BinaryReader reads little-endian. msgLen counts the 4-byte protocol number plus the
			// payload but not itself; a header of 10 means 4 protocol bytes and 6 payload bytes,
			// and 10 bytes must follow the header.
			int msgLen = (int)reader.ReadUInt32();
			if (RemainingBytes() >= msgLen) {
				int protocalNumber = reader.ReadInt32();

				PostMessage(protocalNumber, new LuaByteBuffer(reader.ReadBytes(msgLen - 4)));
			} else {
				//如果还没有接受到完整的一个包 必须把已读的包头退回去 否则在下次的封包解析中
				//长度标记位会被误读 导致服务器和客户端封包内容不同步
				readStream.Position = readStream.Position - HEAD_LEN;
				break;
			}
		}

		//牢记 这句话的位置要放插在当前位置 否则丢包后堆积的数据在下次解析中也会出现丢包情况
		byte[] leftover = reader.ReadBytes((int)RemainingBytes());
		readStream.SetLength(0); //清空readStream
		// readStream now holds only the partial packet, and the next read is appended after it.
		readStream.Write(leftover, 0, leftover.Length);
	}

	long RemainingBytes() {
		return readStream.Length - readStream.Position;
	}

	//--------------------------------------
	/// <summary>
	/// 关闭连接; keepListening 时监听模式继续接受下一个客户端
	/// </summary>
	public void Close(bool keepListening = false) {
		if (server != null && !keepListening){
			var s = server;
			server = null;
			s.Stop();
		}
		if (client != null) {
			var c = client;
			client = null;
			c.Close();
			if (server != null){
				try
				{
					server.BeginAcceptTcpClient(new AsyncCallback(OnAccept), this);
				}catch(Exception e) {
					OnDisconnected(Protocal.Exception, e.Message);
				}
			}
		}
	}

	/// <summary>
	/// Writes the command before the payload; an empty payload sends the command alone.
	/// </summary>
	public void Send(int command, LuaByteBuffer msg) {
		ByteBuffer buf = new ByteBuffer();

		buf.BeginWrite(0);
		buf.WriteInt(command);
		if (msg.Length > 0) {
			buf.WriteBuffer(msg);
		}
		buf.EndWrite();
		WriteMessage(buf.GetBuffer(), buf.GetLength());
	}

	//发送缓存消息
	public void SendBuffer(ByteBuffer buf)
	{
		WriteMessage(buf.GetBuffer(), buf.GetLength());
	}


	public bool IsConnected() {
		return client !=null && client.Connected;
	}
}
