// The library's own types and the decompiler's names for its template instances.
// Most are only pointed to; their layouts are the offsets that Module reads.
internal struct McMailParse { }
internal struct McDB { }
internal struct McMPADDR { }
internal struct ab { }
internal struct ad { }

namespace ATL
{
    internal struct f { }
    internal struct z { }
    internal struct ba { }
    internal struct bb { }
    internal struct bc { }
    internal struct bd { }
    internal struct be { }
    internal struct bq { }
    internal struct br { }

    namespace _ATL_SAFE_ALLOCA_IMPL
    {
        internal struct az
        {
            internal struct CAtlSafeAllocBufferNode { }
        }
    }
}

namespace std
{
    internal struct al { }
    internal struct am { }
    internal struct bi { }
    internal struct bj { }
    internal struct bk { }
    internal struct bu { }
    internal struct bv { }
}
