/*
 * Wraps a native library's encrypt and decrypt entry points so whole byte arrays can be
 * transformed with one built-in key. Each wrapper pins the input and the key, then passes the
 * length by reference so the native call can report the output length. It copies that many bytes
 * out of the returned native buffer and then hands the buffer to the native free function with
 * both lengths. Empty input comes back unchanged and the native code is not called.
 */
using System.Runtime.InteropServices; //要包含這行
using UnityEngine;

public class EncryptDecryptDLL
{   
    //這個常數(const)要用來確定DLL庫的名稱
    private const string DLL = "encryptdecrypt";

    //DLL 函式宣告
    [DllImport(DLL, EntryPoint = "Encrypt_d", CallingConvention = CallingConvention.Cdecl)]
    public static extern unsafe System.IntPtr Encrypt_d(byte* str, ref int size, byte* customKey, int customKeySize);

    /// <summary>
    /// Must be called on every pointer returned by Encrypt_d or Decrypt_d, and only after its bytes
    /// have been copied out; it takes the input length and the result length.
    /// </summary>
    [DllImport(DLL, EntryPoint = "Free_d", CallingConvention = CallingConvention.Cdecl)]
    public static extern void Free_d(System.IntPtr ptr,int preSize ,int retSize); //釋放記憶體

    [DllImport(DLL, EntryPoint = "Decrypt_d", CallingConvention = CallingConvention.Cdecl)]
    public static extern unsafe System.IntPtr Decrypt_d(byte* str, ref int size, byte* customKey, int customKeySize);

    public static unsafe byte[] encryptFile(byte[] bytes)
    {
        int oSize = bytes.Length;
        // Returning early is required because &bytes[0] throws on an empty array.
        if (oSize == 0) {
            return bytes;
        }
        // oldSize keeps the input length, because the native call overwrites oSize through ref
        // with the output length.
        int oldSize = oSize;
        int keySize = key.Length;
        // Pinning keeps the garbage collector from moving the key and input while native code
        // reads them.
        fixed (byte* customKey = &key[0]) {
            fixed (byte* encryptStr = &bytes[0]) {
                System.IntPtr resultPtr = Encrypt_d(encryptStr, ref oSize, customKey, keySize); //return encrypt char*

                byte[] resultStr = new byte[oSize];
                System.Runtime.InteropServices.Marshal.Copy(resultPtr, resultStr, 0, oSize);
                // Freeing before the copy would read released native memory.
                Free_d(resultPtr, oldSize, oSize);

                return resultStr;
            }
        }
    }

    public static unsafe byte[] decryptFile(byte[] bytes) {
        int oSize = bytes.Length;
        if (oSize == 0) {
            return bytes;
        }
        int oldSize = oSize;
        int keySize = key.Length;
        fixed (byte* customKey = &key[0]) {
            fixed (byte* decryptStr = &bytes[0]) {
                System.IntPtr resultPtr = Decrypt_d(decryptStr, ref oSize, customKey, keySize); //return decrypt char*

                byte[] resultStr = new byte[oSize];
                System.Runtime.InteropServices.Marshal.Copy(resultPtr, resultStr, 0, oSize);
                Free_d(resultPtr, oldSize,oSize);

                return resultStr;
            }
        }
    }

    /// <summary>
    /// Both wrappers pass this same array, so changing it changes the key given to both native
    /// calls.
    /// </summary>
    private static byte[] key = new byte[] { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08 };
}
