/// <summary>
/// A v1 packet: a 16-bit protocol id and its body, framed by ProtoUtil.
/// </summary>
public class Protocol
{
	public ushort protocolId;
	public byte[] protoData;
	public int incomingTime;

	public Protocol(ushort protoId, byte[] data)
	{
		protocolId = protoId;
		protoData = data;
	}

	public ushort ProtocolId()
	{
		return protocolId;
	}

	public byte[] Bytes()
	{
		return protoData;
	}
}
