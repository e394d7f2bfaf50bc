// The library's own types and the instances of the library templates it uses.
// Most are only pointed to; their layouts are the offsets that Module reads.
internal struct McMailParse { }
internal struct McDB { }
internal struct McMPADDR { }
internal struct StringArray { }
internal struct McMpAddrArray { }

namespace ATL
{
    internal struct CStringT { }
    internal struct CSimpleStringT { }
    internal struct CW2AEX { }
    internal struct CTempBuffer { }
    internal struct CComPtr { }
    internal struct CComQIPtrIUnknown { }
    internal struct CComPtrIUnknown { }
    internal struct CComPtrBase { }
    internal struct CComPtrBaseIUnknown { }

    namespace _ATL_SAFE_ALLOCA_IMPL
    {
        internal struct CAtlSafeAllocBufferManager
        {
            internal struct CAtlSafeAllocBufferNode { }
        }
    }
}

namespace std
{
    internal struct al { }
    internal struct basic_string { }
    internal struct allocator { }
    internal struct _DebugHeapAllocator { }
    internal struct _DebugHeapBasicString { }
    internal struct _String_val { }
    internal struct _DebugHeapString_val { }
}
