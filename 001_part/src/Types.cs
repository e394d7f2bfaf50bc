// The program's own types and the instances of the library templates it uses.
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
internal struct MailAddrArray { }
internal struct StringArray { }
internal struct MessageDataArray { }
internal struct StaticDataArray { }
internal struct McMpAddrArray { }

namespace ATL
{
    internal struct CStringT { }
    internal struct CSimpleStringT { }
    internal struct CA2CAEX { }
    internal struct CTempBuffer { }
    internal struct CSMTPConnection { }

    namespace _ATL_SAFE_ALLOCA_IMPL
    {
        internal struct CAtlSafeAllocBufferManager
        {
            internal struct CAtlSafeAllocBufferNode { }
        }
    }
}
