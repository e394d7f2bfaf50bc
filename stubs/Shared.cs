// Stand-in for outside code used by both parts: types of Win32, the C runtime,
// MFC, ATL and DAO, and the functions both parts declare partial. It is not the
// real Windows code: it does the work of the calls the parts make, on this machine.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

internal partial class Module
{
    static uint lastError;

    public static unsafe partial ATL.IAtlStringMgr* AfxGetStringManager()
    {
        return ATL.IAtlStringMgr.Instance();
    }

    public static unsafe partial int InterlockedIncrement(int* p0)
    {
        return Interlocked.Increment(ref *p0);
    }

    public static unsafe partial int InterlockedDecrement(int* p0)
    {
        return Interlocked.Decrement(ref *p0);
    }

    public static unsafe partial int InterlockedExchange(int* p0, int p1)
    {
        return Interlocked.Exchange(ref *p0, p1);
    }

    // Only a null pointer is known to be unreadable here.
    public static unsafe partial int IsBadStringPtrA(sbyte* p0, uint p1)
    {
        return p0 == null && p1 != 0 ? 1 : 0;
    }

    public static partial uint GetLastError()
    {
        return lastError;
    }

    public static partial void AfxThrowMemoryException()
    {
        throw new OutOfMemoryException();
    }

    public static partial void AfxThrowOleException(int p0)
    {
        throw new COMException("OLE exception", p0);
    }

    public static unsafe partial int WideCharToMultiByte(uint p0, uint p1, char* p2, int p3, sbyte* p4, int p5, sbyte* p6, int* p7)
    {
        // A length of -1: the text up to and with its closing 0.
        string text = p3 < 0 ? new string(p2) + "\0" : new string(p2, 0, p3);
        // CP_ACP and CP_THREAD_ACP: the ANSI code page of this Japanese program, Shift_JIS.
        Encoding encoding = Encoding.GetEncoding(p0 == 0 || p0 == 3 ? 932 : (int)p0);
        byte[] bytes = encoding.GetBytes(text);
        if (p5 == 0)
            return bytes.Length;
        // Like Windows, a buffer too small gets what fits, and the call fails.
        Marshal.Copy(bytes, 0, (IntPtr)p4, Math.Min(bytes.Length, p5));
        if (bytes.Length <= p5)
            return bytes.Length;
        lastError = 122;
        return 0;
    }

    public static unsafe partial int WideCharToMultiByte(uint p0, uint p1, ushort* p2, int p3, sbyte* p4, int p5, sbyte* p6, int* p7)
    {
        return WideCharToMultiByte(p0, p1, (char*)p2, p3, p4, p5, p6, p7);
    }

    // JIS X 0208 row and cell (both 0x21..0x7E) to the Shift_JIS code; 0 when out of range.
    public static partial uint _mbcjistojms(uint p0)
    {
        uint high = p0 >> 8, low = p0 & 255u;
        if (high < 0x21 || high > 0x7E || low < 0x21 || low > 0x7E)
            return 0;
        if ((high & 1) != 0)
            low += low < 0x60 ? 0x1Fu : 0x20u;
        else
            low += 0x7E;
        high = ((high - 0x21) >> 1) + 0x81;
        if (high > 0x9F)
            high += 0x40;
        return high << 8 | low;
    }

    // A BSTR: its byte length in the 4 bytes before the text, two zero bytes after it.
    public static unsafe partial char* SysAllocStringByteLen(sbyte* p0, uint p1)
    {
        byte* block = (byte*)Marshal.AllocHGlobal((int)p1 + 6);
        *(uint*)block = p1;
        if (p0 != null)
            Buffer.MemoryCopy(p0, block + 4, p1, p1);
        block[p1 + 4] = 0;
        block[p1 + 5] = 0;
        return (char*)(block + 4);
    }

    public static unsafe partial uint SysStringByteLen(char* p0)
    {
        return p0 == null ? 0 : *(uint*)((byte*)p0 - 4);
    }

    internal static unsafe void FreeBstr(char* bstr)
    {
        if (bstr != null)
            Marshal.FreeHGlobal((IntPtr)((byte*)bstr - 4));
    }

    // CArray::SetSize for an array of elementSize-byte elements: elements at +4, count at +8,
    // capacity at +12, grow-by at +16; new elements are zeroed, then constructed.
    public static unsafe void SetArraySize(void* p, int nNewSize, int nGrowBy, int elementSize, delegate*<byte*, void> construct, delegate*<byte*, void> destroy)
    {
        byte** data = (byte**)((byte*)p + 4);
        int* size = (int*)((byte*)p + 8);
        int* capacity = (int*)((byte*)p + 12);
        if (nGrowBy >= 0)
            *(int*)((byte*)p + 16) = nGrowBy;
        for (int index = nNewSize; index < *size; index++)
            destroy(*data + index * elementSize);
        if (nNewSize == 0)
        {
            free(*data);
            *data = null;
            *size = *capacity = 0;
            return;
        }
        if (nNewSize > *capacity)
        {
            int growBy = *(int*)((byte*)p + 16);
            if (growBy == 0)
                growBy = *size / 8 < 4 ? 4 : (*size / 8 > 1024 ? 1024 : *size / 8);
            int newCapacity = nNewSize > *capacity + growBy ? nNewSize : *capacity + growBy;
            byte* newData = (byte*)malloc((uint)(newCapacity * elementSize));
            if (newData == null)
                AfxThrowMemoryException();
            if (*data != null)
                memcpy(newData, *data, (uint)(*size * elementSize));
            free(*data);
            *data = newData;
            *capacity = newCapacity;
        }
        for (int index = *size; index < nNewSize; index++)
        {
            memset(*data + index * elementSize, 0, (uint)elementSize);
            construct(*data + index * elementSize);
        }
        *size = nNewSize;
    }

    // No call of the parts opens a handle: a null or invalid one fails with ERROR_INVALID_HANDLE.
    public static unsafe partial int CloseHandle(void* p0)
    {
        if (p0 == null || p0 == (void*)-1)
        {
            lastError = 6;
            return 0;
        }
        return 1;
    }
}

// DAO stand-in: keeps which database objects are open, by address; nothing here opens one.
internal static class DaoDatabases
{
    public static readonly HashSet<IntPtr> Open = new HashSet<IntPtr>();
}
internal struct CObject { }
internal struct CArchive { }
internal struct CDumpContext { }
internal struct CDaoDatabase { }
internal struct CDaoRecordset { }
internal struct CDaoTableDef { }
internal struct CDaoWorkspace { }
internal struct COleVariant { }
internal struct _OSVERSIONINFOA { }
internal struct _OVERLAPPED { }
internal struct _SECURITY_ATTRIBUTES { }
internal struct _iobuf { }
internal struct tm { }
internal struct tagVARIANT { }

namespace ATL
{
    internal struct CStringData { }

    // Stand-in for ATL's string manager: string data on the C heap and one shared empty string.
    internal unsafe struct IAtlStringMgr
    {
        static IAtlStringMgr* instance;
        static CStringData* nil;

        public static IAtlStringMgr* Instance()
        {
            if (instance == null)
            {
                instance = (IAtlStringMgr*)Marshal.AllocHGlobal(4);
                nil = (CStringData*)Marshal.AllocHGlobal(20);
                *(IAtlStringMgr**)nil = instance;
                *(int*)((byte*)nil + 4) = 0;
                *(int*)((byte*)nil + 8) = 0;
                *(int*)((byte*)nil + 12) = 2;
                *(int*)((byte*)nil + 16) = 0;
            }
            return instance;
        }

        public CStringData* Allocate(int nChars, int nCharSize)
        {
            CStringData* data = (CStringData*)Marshal.AllocHGlobal(16 + (nChars + 1) * nCharSize);
            fixed (IAtlStringMgr* self = &this)
                *(IAtlStringMgr**)data = self;
            *(int*)((byte*)data + 4) = 0;
            *(int*)((byte*)data + 8) = nChars;
            *(int*)((byte*)data + 12) = 1;
            return data;
        }

        public void Free(CStringData* pData)
        {
            Marshal.FreeHGlobal((IntPtr)pData);
        }

        public CStringData* Reallocate(CStringData* pData, int nChars, int nCharSize)
        {
            pData = (CStringData*)Marshal.ReAllocHGlobal((IntPtr)pData, (IntPtr)(16 + (nChars + 1) * nCharSize));
            *(int*)((byte*)pData + 8) = nChars;
            return pData;
        }

        public CStringData* GetNilString()
        {
            Interlocked.Increment(ref *(int*)((byte*)nil + 12));
            return nil;
        }
    }

    internal struct COleDateTime { }
    internal struct CComBSTR { }
    internal struct CTrace { }
    internal struct CTraceCategory { }
    internal struct CTraceFileAndLineInfo { }
}
