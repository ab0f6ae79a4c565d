// Stand-in for QuickLZ: writes a QuickLZ-style block (9-byte header: flags, packed size, original size) holding the bytes stored, not compressed.
using System;

public static class quicklz
{
    public static byte[] compressBuffer(byte[] source)
    {
        byte[] result = new byte[source.Length + 9];
        result[0] = 0x02; // long header, not compressed
        BitConverter.GetBytes(result.Length).CopyTo(result, 1);
        BitConverter.GetBytes(source.Length).CopyTo(result, 5);
        Buffer.BlockCopy(source, 0, result, 9, source.Length);
        return result;
    }
}
