/// <summary>
/// The 18-byte header of a v1 frame, in the order ProtoUtil reads and writes it.
/// </summary>
public struct SCliProtoHead
{
	public ushort dwMark;
	public ushort dwCheckSum;
	public uint dwSyncKey;
	public ulong qwPlayerId;
	public ushort dwDataLen;
}
