// Stand-in for outside code used by 002_part only: COM, C++ runtime and
// standard library types and the functions 002_part declares partial.
using System;
using System.Runtime.InteropServices;

internal unsafe partial class Module
{
    // Bit 31 clear: a Windows NT system; the version of the system it runs on.
    public static partial uint GetVersion()
    {
        Version version = Environment.OSVersion.Version;
        return (uint)(version.Major & 255 | (version.Minor & 255) << 8 | (version.Build & 32767) << 16);
    }

    public static partial int lstrlenW(char* p0)
    {
        return p0 == null ? 0 : new string(p0).Length;
    }

    public static partial void ThrowOutOfRange(std._String_base* p0)
    {
        throw new ArgumentOutOfRangeException(null, "invalid string position");
    }

    public static partial void ThrowLengthError(std._String_base* p0)
    {
        throw new InvalidOperationException("string too long");
    }

    // VARIANT: the type at +0, the value at +8; a BSTR is copied deep.
    public static partial int VariantCopy(tagVARIANT* p0, tagVARIANT* p1)
    {
        ushort type = *(ushort*)p1;
        if ((type & 0x0FFF) > 23 || (type & 0x2000) != 0)
            return -2147352568;
        if (*(ushort*)p0 == 8)
            FreeBstr(*(char**)((byte*)p0 + 8));
        Buffer.MemoryCopy(p1, p0, 16, 16);
        if (type == 8)
        {
            char* source = *(char**)((byte*)p1 + 8);
            *(char**)((byte*)p0 + 8) = source == null ? null : SysAllocStringByteLen((sbyte*)source, SysStringByteLen(source));
        }
        return 0;
    }

    public static partial CDaoDatabase* DatabaseCtor(CDaoDatabase* p0, CDaoWorkspace* p1)
    {
        DaoDatabases.Open.Remove((IntPtr)p0);
        return p0;
    }

    public static partial int DatabaseIsOpen(CDaoDatabase* p0)
    {
        return DaoDatabases.Open.Contains((IntPtr)p0) ? 1 : 0;
    }
}
internal struct IUnknown { }
internal struct _s__ThrowInfo { }

namespace ATL
{
    internal struct CComVariant { }
}

namespace std
{
    internal struct _DebugHeapString { }
    internal struct _DebugHeapTag_t { }
    internal struct _Lockit { }
    internal struct _String_base { }
    internal struct _Timevec { }
    internal struct locale { }
}
