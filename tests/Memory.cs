/*
 * Helpers both parts share: zeroed unmanaged memory, Shift_JIS C strings and reading a CString
 * back as text; tests run one at a time.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Zeroed memory, Shift_JIS C strings and the text of CStrings for the tests of both parts.
static unsafe partial class Native
{
    public static readonly Encoding Sjis = Encoding.GetEncoding(932);

    public static byte* Alloc(int size)
    {
        // Fields such as reference counts must start at zero, so each byte is cleared.
        byte* p = (byte*)Marshal.AllocHGlobal(size);
        for (int i = 0; i < size; i++)
            p[i] = 0;
        return p;
    }

    public static sbyte* Bytes(string text)
    {
        // The appended "\0" terminates the C string.
        byte[] bytes = Sjis.GetBytes(text + "\0");
        byte* p = Alloc(bytes.Length);
        Marshal.Copy(bytes, 0, (IntPtr)p, bytes.Length);
        return (sbyte*)p;
    }

    public static string Text(void* p)
    {
        // GetLength counts bytes, so exactly that many are decoded.
        return Sjis.GetString((byte*)Module.GetString((ATL.CSimpleStringT*)p), Module.GetLength((ATL.CSimpleStringT*)p));
    }
}
