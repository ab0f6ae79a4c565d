// Stand-in for QuickLZ: writes a QuickLZ block (9-byte header: flags, packed size, original size) holding the bytes
// stored, not compressed, as QuickLZ itself writes an incompressible block.
using System;

public static class quicklz
{
    public static byte[] compressBuffer(byte[] source)
    {
        byte[] result = new byte[source.Length + 9];
        result[0] = 0x46; // flags 01SSLLHC: the bit always set, level 1, 9-byte header, not compressed
        BitConverter.GetBytes(result.Length).CopyTo(result, 1);
        BitConverter.GetBytes(source.Length).CopyTo(result, 5);
        Buffer.BlockCopy(source, 0, result, 9, source.Length);
        return result;
    }
}
