// The program's own types and the decompiler's names for its template instances.
// Most are only pointed to; their layouts are the offsets that Module reads.
internal struct MAIL { }
internal struct MAILADDR { }
internal struct McMPADDR { }
internal struct StaticData { }
internal struct MessageData { }
internal struct McMailParse { }
internal struct McDB { }
internal struct McFolder { }
internal struct CMailClosetApp { }
internal struct CMailClosetDlg { }
internal struct CAboutDlg { }
internal struct McMain { }
internal struct McManage { }
internal struct McManageInfo { }
internal struct McResend { }
internal struct McSearch { }
internal struct McService { }
internal struct McSetting { }
internal struct McStatustic { }
internal struct CSMTPWSAStartup { }
internal struct m { }
internal struct ae { }
internal struct bf { }
internal struct be { }
internal struct bq { }

namespace ATL
{
    internal struct i { }
    internal struct l { }
    internal struct du { }
    internal struct fu { }
    internal struct CSMTPConnection { }

    namespace _ATL_SAFE_ALLOCA_IMPL
    {
        internal struct bu
        {
            internal struct CAtlSafeAllocBufferNode { }
        }
    }
}
