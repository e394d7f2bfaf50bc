// Stand-in for outside code used by 001_part only: MFC, Win32 and Winsock types
// and the functions 001_part declares partial.
using System;
using System.Runtime.InteropServices;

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
        DaoDatabases.Open.Remove((IntPtr)p0);
        return p0;
    }

    public static unsafe partial int IsDaoDatabaseOpen(CDaoDatabase* p0)
    {
        return DaoDatabases.Open.Contains((IntPtr)p0) ? 1 : 0;
    }

    public static void Main() { }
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
