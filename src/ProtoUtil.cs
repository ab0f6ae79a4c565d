/*
 * Frames and unframes protobuf messages in two wire formats. ProtoUtil reads and writes an 18-byte
 * big-endian header (mark, checksum, sync key, player id, data length), then a protocol id and the
 * body. Its Parse stores the last received sync key in static state, and Make writes that key and
 * the static PlayerId into outgoing headers. ProtoUtil2 handles a machine-byte-order frame of
 * total length, 16-bit type, body and 32-bit session id, carried in Protocol2. Both Parse paths
 * return 0 when more bytes are needed, -1 for a bad frame, or the frame length consumed, after
 * which ParseProto deserializes the body.
 */
using System;
using System.IO;
using System.Text;
using UnityEngine;

public class ProtoUtil
{
	private static ushort MARK = 0XAAAC;
	/// <summary>
	/// The header is 2 mark + 2 checksum + 4 sync key + 8 player id + 2 data length, 18 bytes in
	/// all.
	/// </summary>
	private static int PROTO_HEAD_SIZE = 4 + 2 + 8 + 4;

	/// <summary>
	/// Overwritten by every Parse that gets past the size check, even when the frame later turns
	/// out incomplete or is rejected.
	/// </summary>
	public static uint SyncKey;
	/// <summary>
	/// Only read, by Make; Parse does not update it.
	/// </summary>
	public static ulong PlayerId;
	/// <summary>
	/// The protocol id counts toward dwDataLen but is stripped from the body given to Protocol.
	/// </summary>
	private static int PROTO_ID_SIZE = 2;

	/// <summary>
	/// Returns 0 when the frame is not yet complete, so the caller can wait for more bytes. Returns
	/// -1 on a checksum, mark or minimum-length failure. Otherwise it returns 18 + dwDataLen, the
	/// bytes consumed, so the caller can advance offset.
	/// </summary>
	public static int Parse(byte[] buffer, int offset, int size, out Protocol protocol)
	{
		protocol = null;
		if (size < PROTO_HEAD_SIZE) {
			return 0;
		}

		int nPos = 0;
		SCliProtoHead vHead = new SCliProtoHead();
		vHead.dwMark = ToUInt16 (buffer, offset + nPos);
		nPos += 2;
		vHead.dwCheckSum = ToUInt16 (buffer, offset + nPos);
		nPos += 2;
		vHead.dwSyncKey = ToUInt32 (buffer, offset + nPos);
		SyncKey = vHead.dwSyncKey;
		nPos += 4;
		vHead.qwPlayerId = ToUInt64 (buffer, offset + nPos);
		nPos += 8;
		vHead.dwDataLen = ToUInt16 (buffer, offset + nPos);
		nPos += 2;

		// For example, dwDataLen 10 gives nNeedSize 28, and the validity checks run only once all
		// 28 bytes are present.
		int nNeedSize = nPos + vHead.dwDataLen;
		if (size < nNeedSize) {
			return 0;
		}

		// The checksum depends only on the length. For 10, 0x000A ^ 0xAABB = 0xAAB1, and masking
		// with 0x88AA gives 0x88A0. Make computes it the same way.
		ushort checkSum = (ushort)((vHead.dwDataLen ^ 0xaabb) & 0x88aa);
		if (checkSum != vHead.dwCheckSum) {
			return -1;
		}

		if (vHead.dwMark != MARK) {
			return -1;
		}

		// This ensures room for the protocol id, so the body length below is never negative. A
		// value of exactly 2 yields an empty body.
		if (vHead.dwDataLen < PROTO_ID_SIZE) {
			return -1;
		}

		UInt16 nProtoID = ToUInt16 (buffer, offset + nPos);
		byte[] proto = new byte[vHead.dwDataLen - PROTO_ID_SIZE];
		Array.Copy (buffer, offset + nPos + PROTO_ID_SIZE, proto, 0, vHead.dwDataLen - PROTO_ID_SIZE);

		protocol = new Protocol (nProtoID, proto);



		return nNeedSize;
	}

	/// <summary>
	/// Builds one frame in the layout Parse reads, with big-endian header fields and a length that
	/// counts the protocol id plus the body. Returns null for a null protocol.
	/// </summary>
	public static byte[] Make(Protocol protocol)
	{
		if (protocol == null)
			return null;
		byte[] protoData = protocol.Bytes();
		byte[] buffer = new byte[protoData.Length + PROTO_ID_SIZE + PROTO_HEAD_SIZE];

		// The length field is 16 bits, so only bodies of at most 65533 bytes can be represented.
		ushort len = (ushort)(protoData.Length + PROTO_ID_SIZE);
		ushort checkSum = (ushort)((len ^ 0xaabb) & 0x88aa);

		int nPos = 0;
		byte[] tmp = GetBytes(MARK);
		System.Array.Copy(tmp, 0, buffer, nPos, tmp.Length);
		nPos += 2;
		tmp = GetBytes(checkSum);
		System.Array.Copy(tmp, 0, buffer, nPos, tmp.Length);
		nPos += 2;
		tmp = GetBytes(SyncKey);
		System.Array.Copy(tmp, 0, buffer, nPos, tmp.Length);
		nPos += 4;
		tmp = GetBytes((long)PlayerId);
		System.Array.Copy(tmp, 0, buffer, nPos, tmp.Length);
		nPos += 8;
		tmp = GetBytes(len);
		System.Array.Copy(tmp, 0, buffer, nPos, tmp.Length);
		nPos += 2;
		tmp = GetBytes(protocol.ProtocolId());
		System.Array.Copy(tmp, 0, buffer, nPos, tmp.Length);
		// Advances by however many bytes GetBytes produced for the id, so the body follows the id
		// directly.
		nPos += tmp.Length;
		System.Array.Copy(protoData, 0, buffer, nPos, protoData.Length);

		return buffer;
	}

	/// <summary>
	/// Deserializes the whole body as the given type. The as-cast yields null when the result does
	/// not implement IExtensible.
	/// </summary>
	public static ProtoBuf.IExtensible ParseProto(Protocol protocol, Type type)
	{
		using (MemoryStream stream = new MemoryStream(protocol.Bytes()))
		{
			ProtoBuf.IExtensible recvProto = ProtoBuf.Serializer.Deserialize(type, stream) as ProtoBuf.IExtensible;
			return recvProto;
		}
	}

	public static T ParseProto<T>(Protocol protocol)
	{
		T recvProto;
		using (MemoryStream stream = new MemoryStream(protocol.Bytes()))
		{
			recvProto = ProtoBuf.Serializer.Deserialize<T>(stream);
		}

		return recvProto;
	}

	public static ushort ToUInt16(byte[] value, int startIndex)
	{
		return (ushort)CheckedFromBytes(value, startIndex, 2);
	}

	public static uint ToUInt32(byte[] value, int startIndex)
	{
		return (uint)CheckedFromBytes(value, startIndex, 4);
	}

	public static uint ToUInt64(byte[] value, int startIndex)
	{
		return (uint)CheckedFromBytes(value, startIndex, 8);
	}

	/// <summary>
	/// Checks bounds first so that FromBytes never reads past the array.
	/// </summary>
	private static long CheckedFromBytes(byte[] value, int startIndex, int bytesToConvert)
	{
		CheckByteArgument(value, startIndex, bytesToConvert);
		return FromBytes(value, startIndex, bytesToConvert);
	}

	private static void CheckByteArgument(byte[] value, int startIndex, int bytesRequired)
	{
		if (value == null)
		{
			throw new ArgumentNullException("value");
		}
		// Rejects a start where fewer than bytesRequired bytes remain, for example start 9 in a
		// 10-byte array when 2 bytes are needed.
		if (startIndex < 0 || startIndex > value.Length - bytesRequired)
		{
			throw new ArgumentOutOfRangeException("startIndex");
		}
	}

	/// <summary>
	/// Reads big-endian: each byte shifts the earlier ones left by 8 bits, so {0x12, 0x34} gives
	/// 0x1234.
	/// </summary>
	protected static long FromBytes(byte[] buffer, int startIndex, int bytesToConvert)
	{
		long ret = 0;
		for(int i = 0; i < bytesToConvert; i++)
		{
			ret = unchecked((ret << 8) | buffer[startIndex + i]);
		}

		return ret;
	}

	/// <summary>
	/// 将数字转化为网络字节顺序(网络字节顺序是高位优先)
	/// </summary>
	private static byte[] GetBytes(long value, int bytes)
	{
		byte[] buffer = new byte[bytes];
		CopyBytes(value, bytes, buffer, 0);
		return buffer;
	}

	public static byte[] GetBytes(ushort value)
	{
		return GetBytes(value, 2);
	}

	public static byte[] GetBytes(uint value)
	{
		return GetBytes(value, 4);
	}

	public static byte[] GetBytes(long value)
	{
		return GetBytes(value, 8);
	}

	private static void CopyBytes(long value, int bytes, byte[] buffer, int index)
	{
		if (buffer == null)
		{
			throw new ArgumentNullException("buffer", "Byte array must not be null");
		}

		// At least bytes slots must be free from index onward.
		if (buffer.Length < index + bytes)
		{
			throw new ArgumentOutOfRangeException("Buffer not big enough for value");
		}

		CopyBytesImpl(value, bytes, buffer, index);
	}

	//改为java中的高位对应数组的低位
	protected static void CopyBytesImpl(long value, int bytes, byte[] buffer, int index)
	{
		// Fills from the last index backward, lowest byte first, so 0x1234 in 2 bytes becomes
		// {0x12, 0x34}, the inverse of FromBytes. Bytes above the width are dropped.
		int endIndex = index + bytes - 1;
		for(int i = 0; i < bytes; i++)
		{
			buffer[endIndex - i] = (byte)(value & 0xFF);
			value >>= 8;
		}
	}
}


/// <summary>
/// Holds one frame for ProtoUtil2. The data array reference is stored as given.
/// </summary>
public class Protocol2
{
	public uint protocolId;
	public byte[] protoData;
	/// <summary>
	/// The constructor does not set this, so it stays 0 until assigned.
	/// </summary>
	public int incomingTime;
	public uint sessionId;

	public Protocol2(uint protoId, byte[] data, uint session)
	{
		protocolId = protoId;
		protoData = data;
		sessionId = session;
	}

	public uint ProtocolId()
	{
		return protocolId;
	}

	public byte[] Bytes()
	{
		return protoData;
	}

	public uint SessionId()
	{
		return sessionId;
	}
}


/// <summary>
/// protobuf-net contract with action as field 1 and payload bytes as field 2.
/// </summary>
[ProtoBuf.ProtoContract]
class NetMsg
{
	public NetMsg()
	{
	}
	[ProtoBuf.ProtoMember(1)]
	public uint action { get; set; }
	[ProtoBuf.ProtoMember(2)]
	public byte[] payload{ get; set; }
}

// 新版本直接解析,无需客户端做协议头转换


public class Protocol2Buffer
{
	public byte[] buffer = null;

	public Protocol2Buffer(byte[] data)
	{
		buffer = data;
	}

	public byte[] Bytes()
	{
		return buffer;
	}
};

public class ProtoUtil2
{
	private static ushort MARK = 0XAAAC;
	private static int PROTO_HEAD_SIZE = 2;
	/// <summary>
	/// The size of the session id that Make_new_server appends after the body.
	/// </summary>
	private static int PROTO_TAIL_SIZE_SEND = 4;
	private static int PROTO_TAIL_SIZE_RECEIVE = 4+1;

	public static uint SyncKey;
	public static ulong PlayerId;

	/// <summary>
	/// Uses the same 0 / -1 / length return convention as ProtoUtil.Parse.
	/// </summary>
	public static int Parse(byte[] buffer, int offset, int size, out Protocol2 protocol)
	{
		return ProtoUtil2.Parse_new_server(buffer, offset, size, out protocol);
	}

	public static byte[] Make(Protocol2 protocol)
	{
		return ProtoUtil2.Make_new_server(protocol);
	}



	/// <summary>
	/// 这个是服务器使用的协议
	/// </summary>
	private static int Parse_new_server(byte[] buffer, int offset, int size, out Protocol2 protocol)
	{
		protocol = null;
		// Six bytes are needed to read the length and type fields.
		if (size < 6 )
		{
			return 0;
		}
		
		int nPos = 0;
		// BitConverter uses machine byte order, unlike the big-endian helpers in this class.
		// headLen counts the whole frame, including these 4 bytes.
		Int32 headLen = System.BitConverter.ToInt32(buffer, offset+nPos);
		nPos += 4;

		Int16 protoType = System.BitConverter.ToInt16(buffer, offset+nPos);
		nPos += 2;

		// 10 is the smallest frame: length, type and session id with an empty body.
		if (headLen < 4 + 2 + 4)
		{
			return -1;
		}

		if(size < headLen) 
		{
			return 0;
		}

		// For example, headLen 14 gives a 4-byte body at offset+6 and the session id at offset+10.
		int msgLen = headLen - 4 - 2 - 4;
		byte[] msg = new byte[msgLen];

		uint sessionId = 0;

		if (msgLen >= 0) 
		{
			if (msgLen > 0) 
			{
				Array.Copy (buffer, offset + nPos, msg, 0, msgLen);
				nPos += msgLen;
			}

			sessionId = BitConverter.ToUInt32(buffer, offset + nPos);
		}

		protocol = new Protocol2 ((uint)protoType, msg, sessionId);

		// Returning headLen lets the caller skip past the session id as well.
		return headLen;
	}

	/// <summary>
	/// 这个是服务器使用的协议
	/// </summary>
	private static byte[] Make_new_server(Protocol2 protocol)
	{
		// For example, a 4-byte body gives a size of 14, which is written first so that the length
		// includes its own 4 bytes.
		if (protocol == null)
			return null;

		byte[] protoData = protocol.Bytes();
		int size = 4 + 2 + protoData.Length + PROTO_TAIL_SIZE_SEND;
		byte[] buffer = new byte[size];

		int nPos = 0;
		byte[] tmp = System.BitConverter.GetBytes(size);
		Array.Copy (tmp, 0, buffer, nPos, tmp.Length);
		nPos += tmp.Length;

		// Convert.ToInt16 throws OverflowException for ids above 32767, so ids must fit a signed
		// 16-bit field.
		Int16 protoType = Convert.ToInt16(protocol.ProtocolId());
		tmp = System.BitConverter.GetBytes(protoType);
		Array.Copy(tmp, 0, buffer, nPos, tmp.Length);
		nPos += tmp.Length;

		Array.Copy(protoData, 0, buffer, nPos, protoData.Length);
		nPos += protoData.Length;

		uint reservedValue = protocol.SessionId();
		tmp = System.BitConverter.GetBytes(reservedValue);
		Array.Copy(tmp, 0, buffer, nPos, tmp.Length);

		return buffer;
	}


	/// <summary>
	/// Deserializes only the Protocol2 body, which excludes the type and the session id.
	/// </summary>
	public static ProtoBuf.IExtensible ParseProto(Protocol2 protocol, Type type)
	{
		using (MemoryStream stream = new MemoryStream(protocol.Bytes()))
		{
			ProtoBuf.IExtensible recvProto = ProtoBuf.Serializer.Deserialize(type, stream) as ProtoBuf.IExtensible;
			return recvProto;
		}
	}

	public static T ParseProto<T>(Protocol2 protocol)
	{
		T recvProto;
		using (MemoryStream stream = new MemoryStream(protocol.Bytes()))
		{
			recvProto = ProtoBuf.Serializer.Deserialize<T>(stream);
		}
		
		return recvProto;
	}

	/// <summary>
	/// These big-endian readers mirror ProtoUtil's, while Parse_new_server reads its header with
	/// BitConverter instead.
	/// </summary>
	public static byte ToByte(byte[] value, int startIndex)
	{
		return (byte)CheckedFromBytes(value, startIndex, 1);
	}
	
	public static ushort ToUInt16(byte[] value, int startIndex)
	{
		return (ushort)CheckedFromBytes(value, startIndex, 2);
	}
	
	public static uint ToUInt32(byte[] value, int startIndex)
	{
		return (uint)CheckedFromBytes(value, startIndex, 4);
	}
	
	public static uint ToUInt64(byte[] value, int startIndex)
	{
		return (uint)CheckedFromBytes(value, startIndex, 8);
	}
	
	private static long CheckedFromBytes(byte[] value, int startIndex, int bytesToConvert)
	{
		CheckByteArgument(value, startIndex, bytesToConvert);
		return FromBytes(value, startIndex, bytesToConvert);
	}
	
	private static void CheckByteArgument(byte[] value, int startIndex, int bytesRequired)
	{
		if (value == null)
		{
			throw new ArgumentNullException("value");
		}
		if (startIndex < 0 || startIndex > value.Length - bytesRequired)
		{
			throw new ArgumentOutOfRangeException("startIndex");
		}
	}
	
	protected static long FromBytes(byte[] buffer, int startIndex, int bytesToConvert)
	{
		long ret = 0;
		for(int i = 0; i < bytesToConvert; i++)
		{
			ret = unchecked((ret << 8) | buffer[startIndex + i]);
		}
		
		return ret;
	}
	
	/// <summary>
	/// 将数字转化为网络字节顺序(网络字节顺序是高位优先)
	/// </summary>
	private static byte[] GetBytes(long value, int bytes)
	{
		byte[] buffer = new byte[bytes];
		CopyBytes(value, bytes, buffer, 0);
		return buffer;
	}
	
	public static byte[] GetBytes(ushort value)
	{
		return GetBytes(value, 2);
	}
	
	public static byte[] GetBytes(uint value)
	{
		return GetBytes(value, 4);
	}
	
	public static byte[] GetBytes(long value)
	{
		return GetBytes(value, 8);
	}
	
	private static void CopyBytes(long value, int bytes, byte[] buffer, int index)
	{
		if (buffer == null)
		{
			throw new ArgumentNullException("buffer", "Byte array must not be null");
		}
		
		if (buffer.Length < index + bytes)
		{
			throw new ArgumentOutOfRangeException("Buffer not big enough for value");
		}
		
		CopyBytesImpl(value, bytes, buffer, index);
	}
	
	//改为java中的高位对应数组的低位
	protected static void CopyBytesImpl(long value, int bytes, byte[] buffer, int index)
	{
		// Writes the lowest byte at the highest index, producing big-endian output that FromBytes
		// reads back.
		int endIndex = index + bytes - 1;
		for(int i = 0; i < bytes; i++)
		{
			buffer[endIndex - i] = (byte)(value & 0xFF);
			value >>= 8;
		}
	}
}
