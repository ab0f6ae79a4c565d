using System;
using System.Net.Sockets;
using System.Threading;

/// <summary>
/// The socket under NetHandler2. Connect and receive run on a thread of their own, so every
/// handler callback may come off the main thread; Send blocks its caller and may be called from
/// any thread. OnRecv gets all bytes not yet consumed and returns how many it used.
/// </summary>
public class NetworkMgr2
{
	public interface INetHandler2
	{
		void OnConnect(bool bSuccess);
		void OnDisconnect(NetworkDisconnnectCode code);
		void OnError(NetworkErrorCode2 errorCode, string msg);
		void OnClose();
		int OnRecv(byte[] data, int length);
	}

	public enum NetworkDisconnnectCode
	{
		NetDisconnect,
		ServerDisconnect,
		ClientDisconnect
	}

	public enum NetworkErrorCode2
	{
		None,
		ServerException,
		NotValidDataException,
		NetRefuseException
	}

	public INetHandler2 NetHandler;

	private volatile Socket _socket;
	private Thread _thread;
	private Thread _closedThread;
	private readonly object _lock = new object();

	public void Connect(string ip, int port)
	{
		Socket socket = new Socket(SocketType.Stream, ProtocolType.Tcp);
		socket.NoDelay = true;
		Thread thread = new Thread(() => Run(socket, ip, port));
		thread.IsBackground = true;
		lock (_lock)
		{
			_socket = socket;
			_thread = thread;
		}
		thread.Start();
	}

	void Run(Socket socket, string ip, int port)
	{
		try
		{
			socket.Connect(ip, port);
		}
		catch (Exception e)
		{
			// The socket stays set, so the Disconnect that follows the error reports it.
			if (socket == _socket)
			{
				NetHandler.OnConnect(false);
				NetHandler.OnError(NetworkErrorCode2.NetRefuseException, e.Message);
			}
			return;
		}
		if (socket != _socket)
		{
			return;
		}
		NetHandler.OnConnect(true);

		byte[] buffer = new byte[8192];
		int length = 0;
		NetworkDisconnnectCode code = NetworkDisconnnectCode.ServerDisconnect;
		try
		{
			while (true)
			{
				if (length == buffer.Length)
				{
					Array.Resize(ref buffer, buffer.Length * 2);
				}
				int n = socket.Receive(buffer, length, buffer.Length - length, SocketFlags.None);
				if (n <= 0)
				{
					break;
				}
				length += n;
				int used = NetHandler.OnRecv(buffer, length);
				length -= used;
				Array.Copy(buffer, used, buffer, 0, length);
			}
		}
		catch (SocketException)
		{
			code = NetworkDisconnnectCode.NetDisconnect;
		}
		catch (ObjectDisposedException)
		{
		}
		Close(socket, code);
	}

	public bool Send(byte[] data)
	{
		lock (_lock)
		{
			Socket socket = _socket;
			if (data == null || socket == null || !socket.Connected)
			{
				return false;
			}
			try
			{
				for (int sent = 0; sent < data.Length; )
				{
					sent += socket.Send(data, sent, data.Length - sent, SocketFlags.None);
				}
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}
	}

	/// <summary>
	/// Closes the socket and reports the code through OnDisconnect. Does nothing when no socket is
	/// open or connecting.
	/// </summary>
	public void Disconnect(NetworkDisconnnectCode code)
	{
		Close(null, code);
	}

	void Close(Socket only, NetworkDisconnnectCode code)
	{
		Socket socket;
		lock (_lock)
		{
			socket = _socket;
			if (socket == null || (only != null && socket != only))
			{
				return;
			}
			_socket = null;
			_closedThread = _thread;
			_thread = null;
		}
		try
		{
			// Shutdown also wakes a receive blocked on this socket.
			socket.Shutdown(SocketShutdown.Both);
		}
		catch (SocketException)
		{
		}
		socket.Close();
		NetHandler.OnClose();
		NetHandler.OnDisconnect(code);
	}

	/// <summary>
	/// Waits for the thread of the closed connection to end, so nothing of it arrives later.
	/// </summary>
	public void DisconnectEnd()
	{
		Thread thread = _closedThread;
		_closedThread = null;
		if (thread != null && thread != Thread.CurrentThread)
		{
			thread.Join();
		}
	}
}
