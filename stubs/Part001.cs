// Stand-in for outside code used by 001_part only: MFC, Win32 and Winsock types
// and the functions 001_part declares partial.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;

internal partial class Module
{
    static int winsockStarts;

    public static unsafe partial void SysFreeString(char* p0)
    {
        FreeBstr(p0);
    }

    // WSADATA: the version asked for at +0, the highest version served (2.2) at +2.
    public static unsafe partial int WSAStartup(ushort p0, WSAData* p1)
    {
        *(ushort*)p1 = p0;
        *(ushort*)((byte*)p1 + 2) = 514;
        winsockStarts++;
        // Succeeds for any requested version and writes only the first two fields, copying the
        // asked version as the one in use. Winsock instead fails with WSAVERNOTSUPPORTED for
        // versions it cannot serve and fills the whole structure.
        return 0;
    }

    public static partial int WSACleanup()
    {
        if (winsockStarts == 0)
        {
            lastError = 10093;
            return -1;
        }
        winsockStarts--;
        return 0;
    }

    public static unsafe partial CDaoDatabase* ConstructDaoDatabase(CDaoDatabase* p0, CDaoWorkspace* p1)
    {
        // Only marks the object not open; the workspace is ignored and none of MFC's CDaoDatabase
        // set-up runs.
        DaoDatabases.Open.Remove((IntPtr)p0);
        return p0;
    }

    public static unsafe partial int IsDaoDatabaseOpen(CDaoDatabase* p0)
    {
        return DaoDatabases.Open.Contains((IntPtr)p0) ? 1 : 0;
    }
}

// MFC stand-in: no windows are drawn. Objects live in the program's memory; the
// stand-in keeps each window's state itself, keyed by the object's address.
// A CWnd is 80 bytes and a CDialog 112; a dialog's vtable (at +0, set by its
// constructor) holds DoDataExchange in slot 0 and OnInitDialog in slot 1.
// DoModal prints the dialog, reads "id=value" lines from standard input until an
// empty line, then does what OK does and returns IDOK.
internal class MfcControl
{
    public int Id;
    public string Kind;
    public string Text = "";
    public int Check;
    public int GroupStart;
    public double Date;
    public uint Address;
    public IntPtr Icon;
    public bool Enabled = true;
}

internal class MfcDialog
{
    public uint Template;
    public IntPtr Icon;
    public SortedDictionary<int, MfcControl> Controls = new SortedDictionary<int, MfcControl>();
}

internal partial class Module
{
    static readonly Dictionary<IntPtr, MfcDialog> dialogs = new Dictionary<IntPtr, MfcDialog>();
    static readonly Dictionary<IntPtr, string> controlKinds = new Dictionary<IntPtr, string>();
    static readonly Dictionary<IntPtr, MfcControl> attachedControls = new Dictionary<IntPtr, MfcControl>();
    static readonly Encoding ansi = Encoding.GetEncoding(932);
    static readonly Dictionary<uint, IntPtr> icons = new Dictionary<uint, IntPtr>();
    static unsafe CWinApp* currentApp;

    public static unsafe partial CWinApp* ConstructWinApp(CWinApp* p0, sbyte* p1)
    {
        // Only records the object for AfxGetApp; the name is ignored and none of MFC's CWinApp
        // set-up runs.
        currentApp = p0;
        return p0;
    }

    public static unsafe partial void DestroyWinApp(CWinApp* p0)
    {
        if (currentApp == p0)
            currentApp = null;
    }

    public static unsafe partial CWinApp* AfxGetApp()
    {
        return currentApp;
    }

    // An icon handle points at the resource id of the icon; one handle an id.
    public static unsafe partial HICON__* LoadAppIcon(CWinApp* p0, uint p1)
    {
        // Loads no resource and never returns null, unlike MFC's LoadIcon, which gives null for a
        // missing icon.
        if (!icons.TryGetValue(p1, out IntPtr icon))
        {
            icons[p1] = icon = Marshal.AllocHGlobal(4);
            *(int*)icon = (int)p1;
        }
        return (HICON__*)icon;
    }

    static unsafe string ShowIcon(IntPtr icon)
    {
        return icon == IntPtr.Zero ? "" : " icon=" + *(int*)icon;
    }

    public static unsafe partial CDialog* ConstructDialog(CDialog* p0, uint p1, CWnd* p2)
    {
        memset(p0, 0, 112u);
        dialogs[(IntPtr)p0] = new MfcDialog { Template = p1 };
        return p0;
    }

    public static unsafe partial void DestroyDialog(CDialog* p0)
    {
        dialogs.Remove((IntPtr)p0);
    }

    static unsafe void ConstructControl(void* p, string kind)
    {
        memset(p, 0, 80u);
        controlKinds[(IntPtr)p] = kind;
    }

    public static unsafe partial CButton* ConstructButton(CButton* p0) { ConstructControl(p0, "button"); return p0; }
    public static unsafe partial CEdit* ConstructEdit(CEdit* p0) { ConstructControl(p0, "edit"); return p0; }
    public static unsafe partial CComboBox* ConstructComboBox(CComboBox* p0) { ConstructControl(p0, "combobox"); return p0; }
    public static unsafe partial CListCtrl* ConstructListCtrl(CListCtrl* p0) { ConstructControl(p0, "list"); return p0; }
    public static unsafe partial CDateTimeCtrl* ConstructDateTimeCtrl(CDateTimeCtrl* p0) { ConstructControl(p0, "datetime"); return p0; }
    public static unsafe partial CProgressCtrl* ConstructProgressCtrl(CProgressCtrl* p0) { ConstructControl(p0, "progress"); return p0; }

    // COleDateTime: the OLE date at +0, its status at +8 (0: valid).
    public static unsafe partial ATL.COleDateTime* ConstructOleDateTime(ATL.COleDateTime* p0)
    {
        *(double*)p0 = 0;
        *(int*)((byte*)p0 + 8) = 0;
        return p0;
    }

    public static unsafe partial void WndDoDataExchange(CWnd* p0, CDataExchange* p1)
    {
    }

    static unsafe void UpdateData(CDialog* dialog, bool save)
    {
        byte* exchange = stackalloc byte[8];
        *(int*)exchange = save ? 1 : 0;
        *(CDialog**)(exchange + 4) = dialog;
        ((delegate*<CDialog*, CDataExchange*, void>)(*(void***)dialog)[0])(dialog, (CDataExchange*)exchange);
    }

    public static unsafe partial int DialogOnInitDialog(CDialog* p0)
    {
        UpdateData(p0, false);
        return 1;
    }

    public static unsafe partial int DoModal(CDialog* p0)
    {
        MfcDialog dialog = dialogs[(IntPtr)p0];
        ((delegate*<CDialog*, int>)(*(void***)p0)[1])(p0);
        Console.WriteLine("dialog {0}{1}", dialog.Template, ShowIcon(dialog.Icon));
        foreach (MfcControl control in dialog.Controls.Values)
            Console.WriteLine("  {0} {1}{2} {3}", control.Id, control.Kind, ShowValue(control), control.Enabled ? "enabled" : "disabled");
        string line;
        while (!string.IsNullOrEmpty(line = Console.In.ReadLine()))
        {
            string[] parts = line.Split(new[] { '=' }, 2);
            int id = parts.Length == 2 && int.TryParse(parts[0].Trim(), out id) ? id : 0;
            // A radio button after the last one known joins its group.
            if (!dialog.Controls.ContainsKey(id) && dialog.Controls.TryGetValue(id - 1, out MfcControl before) && before.Kind == "radio")
                dialog.Controls[id] = new MfcControl { Id = id, Kind = "radio", GroupStart = before.GroupStart };
            if (!dialog.Controls.TryGetValue(id, out MfcControl control))
                Console.WriteLine("no control: {0}", line);
            else if (!TrySetValue(dialog, control, parts[1]))
                Console.WriteLine("bad value: {0}", line);
        }
        UpdateData(p0, true);
        return 1;
    }

    static string ShowValue(MfcControl control)
    {
        switch (control.Kind)
        {
            case "edit":
            case "combobox": return " text=\"" + control.Text + "\"";
            case "check": return " check=" + control.Check;
            case "radio": return " radio=" + control.Check;
            case "datetime": return " date=" + DateTime.FromOADate(control.Date).ToString("yyyy-MM-dd HH:mm:ss");
            case "ipaddress": return " address=" + (control.Address >> 24) + "." + (control.Address >> 16 & 255) + "." + (control.Address >> 8 & 255) + "." + (control.Address & 255);
            case "button": return ShowIcon(control.Icon);
            default: return "";
        }
    }

    static bool TrySetValue(MfcDialog dialog, MfcControl control, string value)
    {
        try
        {
            SetValue(dialog, control, value);
            return true;
        }
        catch (FormatException)
        {
            return false;
        }
        catch (OverflowException)
        {
            return false;
        }
    }

    static void SetValue(MfcDialog dialog, MfcControl control, string value)
    {
        switch (control.Kind)
        {
            case "check": control.Check = int.Parse(value); break;
            case "radio":
                int check = int.Parse(value);
                if (check != 0)
                    foreach (MfcControl other in dialog.Controls.Values)
                        if (other.Kind == "radio" && other.GroupStart == control.GroupStart)
                            other.Check = 0;
                control.Check = check;
                break;
            case "datetime": control.Date = DateTime.Parse(value).ToOADate(); break;
            case "ipaddress":
                string[] octets = value.Split('.');
                if (octets.Length != 4)
                    throw new FormatException();
                uint address = 0;
                foreach (string octet in octets)
                    address = address << 8 | byte.Parse(octet, NumberStyles.None);
                control.Address = address;
                break;
            default: control.Text = value; break;
        }
    }

    static unsafe MfcDialog ExchangeDialog(CDataExchange* exchange)
    {
        return dialogs[*(IntPtr*)((byte*)exchange + 4)];
    }

    static unsafe MfcControl DialogControl(CDataExchange* exchange, int id, string kind)
    {
        MfcDialog dialog = ExchangeDialog(exchange);
        if (!dialog.Controls.TryGetValue(id, out MfcControl control))
            dialog.Controls[id] = control = new MfcControl { Id = id, Kind = kind };
        return control;
    }

    static unsafe bool Saving(CDataExchange* exchange)
    {
        return *(int*)exchange != 0;
    }

    public static unsafe partial void DDX_Control(CDataExchange* p0, int p1, CWnd* p2)
    {
        string kind = controlKinds[(IntPtr)p2];
        MfcControl control = DialogControl(p0, p1, kind);
        control.Kind = kind;
        attachedControls[(IntPtr)p2] = control;
    }

    static unsafe void ExchangeText(CDataExchange* exchange, int id, ATL.CStringT* value, string kind)
    {
        MfcControl control = DialogControl(exchange, id, kind);
        if (!Saving(exchange))
        {
            control.Text = ansi.GetString((byte*)GetString((ATL.CSimpleStringT*)value), GetLength((ATL.CSimpleStringT*)value));
            return;
        }
        fixed (byte* text = ansi.GetBytes(control.Text + "\0"))
            AssignString(value, (sbyte*)text);
    }

    public static unsafe partial void DDX_Text(CDataExchange* p0, int p1, global::ATL.CStringT* p2)
    {
        ExchangeText(p0, p1, p2, "edit");
    }

    public static unsafe partial void DDX_CBString(CDataExchange* p0, int p1, global::ATL.CStringT* p2)
    {
        ExchangeText(p0, p1, p2, "combobox");
    }

    public static unsafe partial void DDX_Check(CDataExchange* p0, int p1, int* p2)
    {
        MfcControl control = DialogControl(p0, p1, "check");
        if (Saving(p0))
            *p2 = control.Check;
        else
            control.Check = *p2;
    }

    // The group is the run of radio buttons from the first id on.
    public static unsafe partial void DDX_Radio(CDataExchange* p0, int p1, int* p2)
    {
        MfcDialog dialog = ExchangeDialog(p0);
        bool saving = Saving(p0);
        for (int index = 0; index <= (saving ? 0 : Math.Max(0, *p2)); index++)
            DialogControl(p0, p1 + index, "radio").GroupStart = p1;
        if (saving)
            *p2 = -1;
        for (int id = p1; dialog.Controls.TryGetValue(id, out MfcControl control) && control.Kind == "radio" && control.GroupStart == p1; id++)
        {
            if (!saving)
                control.Check = id - p1 == *p2 ? 1 : 0;
            else if (control.Check != 0)
                *p2 = id - p1;
        }
    }

    public static unsafe partial void DDX_DateTimeCtrl(CDataExchange* p0, int p1, global::ATL.COleDateTime* p2)
    {
        MfcControl control = DialogControl(p0, p1, "datetime");
        if (Saving(p0))
        {
            *(double*)p2 = control.Date;
            *(int*)((byte*)p2 + 8) = 0;
        }
        else
        {
            control.Date = *(double*)p2;
        }
    }

    public static unsafe partial void DDX_IPAddress(CDataExchange* p0, int p1, uint* p2)
    {
        MfcControl control = DialogControl(p0, p1, "ipaddress");
        if (Saving(p0))
            *p2 = control.Address;
        else
            control.Address = *p2;
    }

    public static unsafe partial HICON__* SetWindowIcon(CWnd* p0, HICON__* p1, int p2)
    {
        // The size flag is ignored, so one icon serves both sizes, while WM_SETICON keeps big and
        // small icons apart; a window that is not a dialog throws here.
        MfcDialog dialog = dialogs[(IntPtr)p0];
        IntPtr previous = dialog.Icon;
        dialog.Icon = (IntPtr)p1;
        return (HICON__*)previous;
    }

    public static unsafe partial HICON__* SetButtonIcon(CButton* p0, HICON__* p1)
    {
        MfcControl control = attachedControls[(IntPtr)p0];
        IntPtr previous = control.Icon;
        control.Icon = (IntPtr)p1;
        return (HICON__*)previous;
    }

    public static unsafe partial int EnableWnd(CWnd* p0, int p1)
    {
        MfcControl control = attachedControls[(IntPtr)p0];
        bool wasDisabled = !control.Enabled;
        control.Enabled = p1 != 0;
        return wasDisabled ? 1 : 0;
    }
}

internal struct CWnd { }
internal struct CDialog { }
internal struct CWinApp { }
internal struct CCmdTarget { }
internal struct CDataExchange { }
internal struct CButton { }
internal struct CEdit { }
internal struct CComboBox { }
internal struct CListCtrl { }
internal struct CDateTimeCtrl { }
internal struct CProgressCtrl { }
internal struct CFileDialog { }
internal struct CMenu { }
internal struct CDC { }
internal struct CPaintDC { }
internal struct CRect { }
internal struct COccManager { }
internal struct HDC__ { }
internal struct HICON__ { }
internal struct HINSTANCE__ { }
internal struct HRSRC__ { }
internal struct HWND__ { }
internal struct UDATE { }
internal struct WSAData { }
internal struct _ITEMIDLIST { }
internal struct _QualityOfService { }
internal struct _RTL_CRITICAL_SECTION { }
internal struct _ULARGE_INTEGER { }
internal struct _WSABUF { }
internal struct _WSANETWORKEVENTS { }
internal struct _WSAPROTOCOL_INFOA { }
internal struct _browseinfoA { }
internal struct _finddata_t { }
internal struct _stat { }
internal struct addrinfo { }
internal struct hostent { }
internal struct in_addr { }
internal struct servent { }
internal struct sockaddr { }
internal struct tagLVCOLUMNA { }
internal struct tagLVITEMA { }
internal struct tagNMHDR { }
internal struct tagRECT { }

namespace ATL
{
    internal struct ATLSTRINGRESOURCEIMAGE { }
    internal struct CComCriticalSection { }
    internal struct COleDateTimeSpan { }
    internal struct _ATL_WIN_MODULE70 { }
}
