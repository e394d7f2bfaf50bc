/*
 * Starts the application and builds its dialog objects in raw memory. Main puts the application
 * object and the main dialog in stack buffers, runs the dialog modally, then destroys them in
 * reverse order. Each constructor runs the base dialog constructor with its template id, then
 * overwrites the pointer at +0 with a fresh two-slot table holding its own DoDataExchange and an
 * OnInitDialog, then builds its members at fixed offsets from +112. Only McMain has its own
 * OnInitDialog; every other dialog uses DialogOnInitDialog.
 */
using System.Runtime.CompilerServices;

// The start of the application and the constructors of its dialogs.
internal partial class Module
{
    // Dialog template ids, one a dialog.
    public const uint IDD_ABOUTBOX = 100u;
    public const uint IDD_MAILCLOSET_DIALOG = 102u;
    public const uint IDD_MCMAIN = 136u;
    public const uint IDD_MCMANAGE = 137u;
    public const uint IDD_MCMANAGEINFO = 138u;
    public const uint IDD_MCRESEND = 139u;
    public const uint IDD_MCSEARCH = 140u;
    public const uint IDD_MCSERVICE = 141u;
    public const uint IDD_MCSETTING = 142u;
    public const uint IDD_MCSTATUSTIC = 143u;

    public static int initmode;

    public static unsafe int Main()
    {
        // Sized to McMain: its last button starts at +436 and, being 80 bytes long, ends at +516.
        byte* app = stackalloc byte[256];
        byte* dialog = stackalloc byte[516];
        // The application must exist first, because ConstructMcMain finds it through AfxGetApp to
        // load its icon.
        ConstructWinApp((CWinApp*)app, null);
        ConstructMcMain((McMain*)dialog, null);
        DoModal((CDialog*)dialog);
        DestroyDialog((CDialog*)dialog);
        DestroyMailClosetApp((CMailClosetApp*)app);
        return 0;
    }

    // A dialog's vtable: slot 0 DoDataExchange, slot 1 OnInitDialog.
    public static unsafe void** DialogVtable(void* doDataExchange, void* onInitDialog)
    {
        // Each call allocates a new table, so no two dialogs share one.
        void** vtable = (void**)malloc(8u);
        vtable[0] = doDataExchange;
        vtable[1] = onInitDialog;
        return vtable;
    }

    [SpecialName]
    public static unsafe McMain* ConstructMcMain(McMain* p, CWnd* pParent)
    {
        // The base constructor runs first; the table written next replaces whatever it left at +0.
        ConstructDialog((CDialog*)p, IDD_MCMAIN, pParent);
        *(void***)p = DialogVtable((delegate*<McMain*, CDataExchange*, void>)&McMainDoDataExchange, (delegate*<McMain*, int>)&McMainOnInitDialog);
        *(HICON__**)((byte*)p + 112) = LoadAppIcon(AfxGetApp(), 128u);
        // Icon 128 goes to +112, then five buttons at 116, 196, 276, 356 and 436.
        for (int offset = 116; offset <= 436; offset += 80)
            ConstructButton((CButton*)((byte*)p + offset));
        return p;
    }

    [SpecialName]
    public static unsafe CMailClosetDlg* ConstructMailClosetDlg(CMailClosetDlg* p, CWnd* pParent)
    {
        // Same icon at +112 as McMain, but no controls and the common OnInitDialog.
        ConstructDialog((CDialog*)p, IDD_MAILCLOSET_DIALOG, pParent);
        *(void***)p = DialogVtable((delegate*<CMailClosetDlg*, CDataExchange*, void>)&MailClosetDlgDoDataExchange, (delegate*<CDialog*, int>)&DialogOnInitDialog);
        *(HICON__**)((byte*)p + 112) = LoadAppIcon(AfxGetApp(), 128u);
        return p;
    }

    [SpecialName]
    public static unsafe CAboutDlg* ConstructAboutDlg(CAboutDlg* p)
    {
        ConstructDialog((CDialog*)p, IDD_ABOUTBOX, null);
        *(void***)p = DialogVtable((delegate*<CAboutDlg*, CDataExchange*, void>)&AboutDlgDoDataExchange, (delegate*<CDialog*, int>)&DialogOnInitDialog);
        return p;
    }

    [SpecialName]
    public static unsafe McManage* ConstructMcManage(McManage* p, CWnd* pParent)
    {
        // Layout: an int cleared at +112, a date at 116 that runs 12 bytes to 128, strings at 128
        // to 140, ints at 144 and 148, edits at 152, 232, 312 and 392, a progress control at 472
        // and a date-time control at 552.
        ConstructDialog((CDialog*)p, IDD_MCMANAGE, pParent);
        *(void***)p = DialogVtable((delegate*<McManage*, CDataExchange*, void>)&McManageDoDataExchange, (delegate*<CDialog*, int>)&DialogOnInitDialog);
        *(int*)((byte*)p + 112) = 0;
        ConstructOleDateTime((ATL.COleDateTime*)((byte*)p + 116));
        for (int offset = 128; offset <= 140; offset += 4)
            ConstructString((ATL.CStringT*)((byte*)p + offset));
        *(int*)((byte*)p + 144) = 0;
        *(int*)((byte*)p + 148) = 0;
        for (int offset = 152; offset <= 392; offset += 80)
            ConstructEdit((CEdit*)((byte*)p + offset));
        ConstructProgressCtrl((CProgressCtrl*)((byte*)p + 472));
        ConstructDateTimeCtrl((CDateTimeCtrl*)((byte*)p + 552));
        return p;
    }

    [SpecialName]
    public static unsafe McManageInfo* ConstructMcManageInfo(McManageInfo* p, CWnd* pParent)
    {
        ConstructDialog((CDialog*)p, IDD_MCMANAGEINFO, pParent);
        *(void***)p = DialogVtable((delegate*<McManageInfo*, CDataExchange*, void>)&McManageInfoDoDataExchange, (delegate*<CDialog*, int>)&DialogOnInitDialog);
        // Five strings at +192 to +208; +112 to +191 is not touched here.
        for (int offset = 192; offset <= 208; offset += 4)
            ConstructString((ATL.CStringT*)((byte*)p + offset));
        return p;
    }

    [SpecialName]
    public static unsafe McResend* ConstructMcResend(McResend* p, CWnd* pParent)
    {
        ConstructDialog((CDialog*)p, IDD_MCRESEND, pParent);
        *(void***)p = DialogVtable((delegate*<McResend*, CDataExchange*, void>)&McResendDoDataExchange, (delegate*<CDialog*, int>)&DialogOnInitDialog);
        // A string at +112 and an int cleared at +120; +116 is not touched here.
        ConstructString((ATL.CStringT*)((byte*)p + 112));
        *(int*)((byte*)p + 120) = 0;
        return p;
    }

    [SpecialName]
    public static unsafe McSearch* ConstructMcSearch(McSearch* p, CWnd* pParent)
    {
        ConstructDialog((CDialog*)p, IDD_MCSEARCH, pParent);
        *(void***)p = DialogVtable((delegate*<McSearch*, CDataExchange*, void>)&McSearchDoDataExchange, (delegate*<CDialog*, int>)&DialogOnInitDialog);
        // Each 84-byte step is an 80-byte edit and the string after it: edits at 116, 200, 284,
        // 368 and 452.
        for (int offset = 116; offset <= 452; offset += 84)
        {
            ConstructEdit((CEdit*)((byte*)p + offset));
            ConstructString((ATL.CStringT*)((byte*)p + offset + 80));
        }
        *(int*)((byte*)p + 536) = 0;
        *(int*)((byte*)p + 540) = 0;
        // Each 92-byte step is a date-time control and the 12-byte date after it: controls at 544
        // and 636, dates at 624 and 716, so the list control starts at 728.
        for (int offset = 544; offset <= 636; offset += 92)
        {
            ConstructDateTimeCtrl((CDateTimeCtrl*)((byte*)p + offset));
            ConstructOleDateTime((ATL.COleDateTime*)((byte*)p + offset + 80));
        }
        ConstructListCtrl((CListCtrl*)((byte*)p + 728));
        return p;
    }

    [SpecialName]
    public static unsafe McService* ConstructMcService(McService* p, CWnd* pParent)
    {
        ConstructDialog((CDialog*)p, IDD_MCSERVICE, pParent);
        *(void***)p = DialogVtable((delegate*<McService*, CDataExchange*, void>)&McServiceDoDataExchange, (delegate*<CDialog*, int>)&DialogOnInitDialog);
        // Two edit-and-string pairs at 116 and 200, then four buttons at 284, 364, 444 and 524.
        for (int offset = 116; offset <= 200; offset += 84)
        {
            ConstructEdit((CEdit*)((byte*)p + offset));
            ConstructString((ATL.CStringT*)((byte*)p + offset + 80));
        }
        for (int offset = 284; offset <= 524; offset += 80)
            ConstructButton((CButton*)((byte*)p + offset));
        return p;
    }

    [SpecialName]
    public static unsafe McSetting* ConstructMcSetting(McSetting* p, CWnd* pParent)
    {
        ConstructDialog((CDialog*)p, IDD_MCSETTING, pParent);
        *(void***)p = DialogVtable((delegate*<McSetting*, CDataExchange*, void>)&McSettingDoDataExchange, (delegate*<CDialog*, int>)&DialogOnInitDialog);
        // Strings at 112 to 124, a value cleared at 128 and a string at 132, then a button at 156,
        // an edit at 236 and a string at 316; 136 to 155 is not touched here.
        for (int offset = 112; offset <= 124; offset += 4)
            ConstructString((ATL.CStringT*)((byte*)p + offset));
        *(uint*)((byte*)p + 128) = 0u;
        ConstructString((ATL.CStringT*)((byte*)p + 132));
        ConstructButton((CButton*)((byte*)p + 156));
        ConstructEdit((CEdit*)((byte*)p + 236));
        ConstructString((ATL.CStringT*)((byte*)p + 316));
        return p;
    }

    [SpecialName]
    public static unsafe McStatustic* ConstructMcStatustic(McStatustic* p, CWnd* pParent)
    {
        ConstructDialog((CDialog*)p, IDD_MCSTATUSTIC, pParent);
        *(void***)p = DialogVtable((delegate*<McStatustic*, CDataExchange*, void>)&McStatusticDoDataExchange, (delegate*<CDialog*, int>)&DialogOnInitDialog);
        // The 80-byte combo box ends where the first date starts at 192; each date takes 12 bytes,
        // up to the string at 216.
        ConstructComboBox((CComboBox*)((byte*)p + 112));
        ConstructOleDateTime((ATL.COleDateTime*)((byte*)p + 192));
        ConstructOleDateTime((ATL.COleDateTime*)((byte*)p + 204));
        ConstructString((ATL.CStringT*)((byte*)p + 216));
        ConstructDateTimeCtrl((CDateTimeCtrl*)((byte*)p + 244));
        ConstructDateTimeCtrl((CDateTimeCtrl*)((byte*)p + 324));
        ConstructListCtrl((CListCtrl*)((byte*)p + 404));
        return p;
    }
}
