/// <summary>
/// The socket under NetHandler (v1). The connection itself is NetworkMgr2's; this hands its
/// callbacks on to a v1 handler, which has no disconnect codes.
/// </summary>
public class NetworkMgr : NetworkMgr2.INetHandler2
{
	public interface INetHandler
	{
		void OnConnect(bool bSuccess);
		void OnDisconnect();
		void OnError(NetworkErrorCode errorCode, string msg);
		void OnClose();
		int OnRecv(byte[] data, int length);
	}

	// Same members and values as NetworkErrorCode2.
	public enum NetworkErrorCode
	{
		None,
		ServerException,
		NotValidDataException,
		NetRefuseException
	}

	public INetHandler NetHandler;

	private NetworkMgr2 _networkMgr = new NetworkMgr2();

	public NetworkMgr()
	{
		_networkMgr.NetHandler = this;
	}

	public void Connect(string ip, int port)
	{
		_networkMgr.Connect(ip, port);
	}

	public void Disconnect()
	{
		_networkMgr.Disconnect(NetworkMgr2.NetworkDisconnnectCode.ClientDisconnect);
		_networkMgr.DisconnectEnd();
	}

	public bool Send(byte[] data)
	{
		return _networkMgr.Send(data);
	}

	void NetworkMgr2.INetHandler2.OnConnect(bool bSuccess)
	{
		NetHandler.OnConnect(bSuccess);
	}

	void NetworkMgr2.INetHandler2.OnDisconnect(NetworkMgr2.NetworkDisconnnectCode code)
	{
		NetHandler.OnDisconnect();
	}

	void NetworkMgr2.INetHandler2.OnError(NetworkMgr2.NetworkErrorCode2 errorCode, string msg)
	{
		NetHandler.OnError((NetworkErrorCode)errorCode, msg);
	}

	void NetworkMgr2.INetHandler2.OnClose()
	{
		NetHandler.OnClose();
	}

	int NetworkMgr2.INetHandler2.OnRecv(byte[] data, int length)
	{
		return NetHandler.OnRecv(data, length);
	}
}
