/*
 * Holds the bodies of the small ATL/MFC helpers that the mail program uses. The main part is a
 * copy-on-write ANSI string whose reference-counted header sits 16 bytes before its character
 * pointer. Writes go through GetBuffer, which forks a shared header or grows a short one, and
 * SetLength then fixes the length; any source offset must be taken before GetBuffer, because
 * growth can move the buffer. The rest covers array helpers that read a count at offset 8,
 * index-by-pointer iterators over address arrays, dialog maps that bind control ids to member
 * offsets, socket and BSTR lifetime helpers, and a JIS-to-Shift-JIS line converter.
 */
using System.Security;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class Module
{
    /// <summary>
    /// Empties both address arrays of the mail record: the one at offset 0 that GetMailSender reads
    /// and the one at offset 20 that GetNextMailReceiver walks. It returns true in every case.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe bool ClearMail(MAIL* p)
    {
        RemoveAll((MailAddrArray*)p);
        RemoveAll((MailAddrArray*)((byte*)p + 20));
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe bool GetMailSender(MAIL* p, ATL.CStringT* Sndr)
    {
        // With no sender entry, Sndr is left as it was and false is returned.
        if (GetArraySize((MailAddrArray*)p) == 0)
            return false;
        // Each element holds two strings. The one 4 bytes in is the address copied out here, and
        // only element 0 is used.
        AssignString(Sndr, (ATL.CStringT*)((byte*)ElementAt((MailAddrArray*)p, 0) + 4));
        return true;
    }

    /// <summary>
    /// Iterator: start *index at 0 and call until it returns false. With two receivers, the calls
    /// return true with index 1, then true with index 2, then false with the index left at 2.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe bool GetNextMailReceiver(MAIL* p, int* index, ATL.CStringT* Rcvr)
    {
        int current = *index;
        int count = GetArraySize((MailAddrArray*)((byte*)p + 20));
        if (current >= count)
            return false;
        AssignString(Rcvr, (ATL.CStringT*)((byte*)ElementAt((MailAddrArray*)((byte*)p + 20), current) + 4));
        *index = current + 1;
        return true;
    }

    public static unsafe ATL.CStringT* AssignString(ATL.CStringT* p, ATL.CStringT* strSrc)
    {
        AssignSimpleString((ATL.CSimpleStringT*)p, (ATL.CSimpleStringT*)strSrc);
        return p;
    }

    /// <summary>
    /// Copies strSrc into p, either by sharing strSrc's header or by copying its characters.
    /// </summary>
    public static unsafe ATL.CSimpleStringT* AssignSimpleString(ATL.CSimpleStringT* p, ATL.CSimpleStringT* strSrc)
    {
        ATL.CStringData* srcData = GetData(strSrc);
        ATL.CStringData* oldData = GetData(p);
        // When both strings already share one header there is nothing to do. This also makes
        // assigning a string to itself a no-op.
        if (srcData != oldData)
        {
            // The header can be shared only when the destination header is not locked and both
            // headers hold the same pointer in their first field. Otherwise the characters are
            // copied into p's own buffer.
            if (IsLocked(oldData) || *(void**)srcData != *(void**)oldData)
            {
                SetString(p, GetString(strSrc), GetLength(strSrc));
            }
            else
            {
                // p drops its old header and attaches the one CloneData returns for the source.
                // Both strings then use one buffer until a write makes PrepareWrite fork it.
                ATL.CStringData* newData = CloneData(srcData);
                ReleaseData(oldData);
                AttachData(p, newData);
            }
        }
        return p;
    }

    /// <summary>
    /// Every array type here keeps its element count in the int at offset 8.
    /// </summary>
    public static unsafe int GetArraySize(MailAddrArray* p)
    {
        return *(int*)((byte*)p + 8);
    }

    /// <summary>
    /// Sets the size to 0. The -1 leaves the growth step as it was, following CArray::SetSize.
    /// </summary>
    public static unsafe void RemoveAll(MailAddrArray* p)
    {
        SetSize(p, 0, -1);
    }

    /// <summary>
    /// Always runs teardown. Bit 0 of flags also releases the block through delete, which is libc
    /// free. p is returned either way, and when the bit was set its memory has already been
    /// released.
    /// </summary>
    public static unsafe void* DestroyAndFree(MAILADDR* p, uint flags)
    {
        DestroyMailAddr(p);
        if ((flags & 1u) != 0u)
            delete(p);
        return p;
    }

    /// <summary>
    /// Copies both strings of the record: the label at offset 0 and the address at offset 4.
    /// </summary>
    public static unsafe MAILADDR* AssignRecord(MAILADDR* p, MAILADDR* source)
    {
        AssignString((ATL.CStringT*)p, (ATL.CStringT*)source);
        AssignString((ATL.CStringT*)((byte*)p + 4), (ATL.CStringT*)((byte*)source + 4));
        return p;
    }

    /// <summary>
    /// Placement form: it ignores size and returns the storage passed in, so the caller owns that
    /// memory.
    /// </summary>
    public static unsafe void* @new(uint size, void* _P)
    {
        return _P;
    }

    /// <summary>
    /// Stores the character pointer 16 bytes past the header. GetData later subtracts those 16
    /// bytes to find the header again.
    /// </summary>
    public static unsafe void AttachData(ATL.CSimpleStringT* p, ATL.CStringData* pData)
    {
        *(void**)p = GetDataBuffer(pData);
    }

    public static unsafe void* GetDataBuffer(ATL.CStringData* p)
    {
        return (byte*)p + 16;
    }

    /// <summary>
    /// Raises the same code that AllocateHeap and ConstructBstrCopy raise when an allocation comes
    /// back null.
    /// </summary>
    public static void ThrowOutOfMemory()
    {
        AtlThrow(-2147024882);
    }

    public static unsafe void CopyChars(sbyte* pchDest, sbyte* pchSrc, int nChars)
    {
        memcpy(pchDest, pchSrc, (uint)nChars);
    }

    public static unsafe sbyte* GetString(ATL.CSimpleStringT* p)
    {
        return *(sbyte**)p;
    }

    public static unsafe int GetLength(ATL.CSimpleStringT* p)
    {
        return *(int*)((byte*)GetData(p) + 4);
    }

    /// <summary>
    /// Replaces p's contents with nLength bytes from pszSrc. pszSrc may point into p's own buffer.
    /// </summary>
    public static unsafe void SetString(ATL.CSimpleStringT* p, sbyte* pszSrc, int nLength)
    {
        // A zero length empties the string even when pszSrc is null.
        if (nLength == 0)
        {
            Empty(p);
        }
        else
        {
            // A null source with a nonzero length cannot be copied, so it is raised as an error
            // through AtlThrow.
            if (pszSrc == null)
                AtlThrow(-2147024809);
            uint oldLength = (uint)GetLength(p);
            // Taken before GetBuffer, because GetBuffer may move the buffer. As an unsigned
            // number, a source placed before the buffer wraps to a large value and fails the test
            // below.
            uint offset = (uint)(pszSrc - GetString(p));
            sbyte* buffer = GetBuffer(p, nLength);
            // A source inside the current text (offset 0 to oldLength) is rebased onto the
            // possibly moved buffer and copied with memmove, because the two regions may overlap.
            // For example, assigning a string its own tail from offset 3 copies from buffer+3.
            if (offset <= oldLength)
                CopyCharsOverlapped(buffer, buffer + (int)offset, nLength);
            else
                CopyChars(buffer, pszSrc, nLength);
            // SetLength records the new length after the copy. The buffer from GetBuffer only
            // guarantees room, not the length.
            SetLength(p, nLength);
        }
    }

    public static unsafe void CopyCharsOverlapped(sbyte* pchDest, sbyte* pchSrc, int nChars)
    {
        memmove(pchDest, pchSrc, (uint)nChars);
    }

    /// <summary>
    /// The header's int at offset 12 is the reference count, and a negative value marks the buffer
    /// as locked.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe bool IsLocked(ATL.CStringData* p)
    {
        return *(int*)((byte*)p + 12) < 0;
    }

    /// <summary>
    /// The header sits 16 bytes before the characters. Every string helper depends on the character
    /// pointer having been set by AttachData.
    /// </summary>
    public static unsafe ATL.CStringData* GetData(ATL.CSimpleStringT* p)
    {
        return (ATL.CStringData*)(*(byte**)p - 16);
    }

    public static unsafe int FormatString(sbyte* pszBuffer, sbyte* pszFormat, sbyte* args)
    {
        return vsprintf(pszBuffer, pszFormat, args);
    }

    public static unsafe sbyte* GetBuffer(ATL.CSimpleStringT* p, int nMinBufferLength)
    {
        return PrepareWrite(p, nMinBufferLength);
    }

    /// <summary>
    /// Makes sure p owns a buffer that can hold nLength bytes, and returns its character pointer.
    /// </summary>
    public static unsafe sbyte* PrepareWrite(ATL.CSimpleStringT* p, int nLength)
    {
        ATL.CStringData* data = GetData(p);
        // shared is negative only when the count at offset 12 is above 1. tooShort is negative
        // only when the capacity at offset 8 is below nLength.
        int shared = 1 - *(int*)((byte*)data + 12);
        int tooShort = *(int*)((byte*)data + 8) - nLength;
        // OR-ing the two numbers leaves the sign bit set if either is negative. For example, count
        // 1 with capacity 10 and a request for 8 skips the slow path, while a request for 12 or a
        // count of 2 takes it. A locked count, being negative, makes shared positive.
        if ((shared | tooShort) < 0)
            PrepareWrite2(p, nLength);
        return *(sbyte**)p;
    }

    public static unsafe void PrepareWrite2(ATL.CSimpleStringT* p, int nLength)
    {
        ATL.CStringData* data = GetData(p);
        // The size is raised to at least the current length, so a fork or a reallocation keeps
        // every existing character.
        if (*(int*)((byte*)data + 4) > nLength)
            nLength = *(int*)((byte*)data + 4);
        // A shared header is never written in place. Fork gives p a private copy of the required
        // size.
        if (IsShared(data))
        {
            Fork(p, nLength);
        }
        else if (*(int*)((byte*)data + 8) < nLength)
        {
            int newLength = *(int*)((byte*)data + 8);
            // Growth doubles small capacities and adds 1024 to large ones, and never goes below
            // the request. Capacity 100 needing 150 grows to 200; 2000 needing 2100 grows to 3024;
            // 100 needing 300 grows to 300.
            if (newLength > 1024)
                newLength = newLength + 1024;
            else
                newLength = newLength * 2;
            if (newLength < nLength)
                newLength = nLength;
            Reallocate(p, newLength);
        }
    }

    /// <summary>
    /// The count at offset 12 of the header above 1 means more than one string uses this buffer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe bool IsShared(ATL.CStringData* p)
    {
        return *(int*)((byte*)p + 12) > 1;
    }

    /// <summary>
    /// The result excludes the terminator, so a buffer for FormatString needs this value plus one
    /// byte.
    /// </summary>
    public static unsafe int GetFormattedLength(sbyte* pszFormat, sbyte* args)
    {
        return _vscprintf(pszFormat, args);
    }

    public static unsafe void TraceV(ATL.CTrace* p, sbyte* pszFileName, int nLine, uint dwCategory, uint nLevel, sbyte* pszFmt, sbyte* args)
    {
        AtlTraceVA(*(uint*)((byte*)p + 4), pszFileName, nLine, dwCategory, nLevel, pszFmt, args);
    }

    [SpecialName]
    public static unsafe ATL.CTraceFileAndLineInfo* ConstructTraceFileAndLineInfo(ATL.CTraceFileAndLineInfo* p, sbyte* pszFileName, int nLineNo)
    {
        *(sbyte**)p = pszFileName;
        *(int*)((byte*)p + 4) = nLineNo;
        return p;
    }

    public static unsafe uint GetTraceCategory(ATL.CTraceCategory* p)
    {
        return *(uint*)p;
    }

    /// <summary>
    /// Returns 1 only for a non-null pointer that IsBadStringPtrA accepts for nMaxLength bytes, and
    /// 0 otherwise.
    /// </summary>
    public static unsafe int IsValidString(sbyte* psz, uint nMaxLength)
    {
        if (psz == null)
            return 0;
        return IsBadStringPtrA(psz, nMaxLength) == 0 ? 1 : 0;
    }

    [SpecialName]
    public static unsafe ATL.CStringT* ConstructString(ATL.CStringT* p, ATL.CStringT* strSrc)
    {
        ConstructSimpleString((ATL.CSimpleStringT*)p, (ATL.CSimpleStringT*)strSrc);
        return p;
    }

    /// <summary>
    /// Makes p use the header that CloneData returns for strSrc's header, with no character copy.
    /// </summary>
    [SpecialName]
    public static unsafe ATL.CSimpleStringT* ConstructSimpleString(ATL.CSimpleStringT* p, ATL.CSimpleStringT* strSrc)
    {
        ATL.CStringData* data = CloneData(GetData(strSrc));
        AttachData(p, data);
        return p;
    }

    /// <summary>
    /// Releasing the header is the only teardown a string needs. The buffer itself is handled by
    /// ReleaseData.
    /// </summary>
    public static unsafe void DestroySimpleString(ATL.CSimpleStringT* p)
    {
        ReleaseData(GetData(p));
    }

    [SpecialName]
    public static unsafe ATL.CStringT* ConstructString(ATL.CStringT* p)
    {
        // Initializes p through ConstructSimpleString, passing the pointer that
        // AfxGetStringManager returns.
        ConstructSimpleString((ATL.CSimpleStringT*)p, GetStringManager());
        return p;
    }

    public static unsafe ATL.IAtlStringMgr* GetStringManager()
    {
        return AfxGetStringManager();
    }

    public static unsafe sbyte* GetStringPointer(ATL.CSimpleStringT* p)
    {
        return *(sbyte**)p;
    }

    public static unsafe void DestroyString(ATL.CStringT* p)
    {
        DestroySimpleString((ATL.CSimpleStringT*)p);
    }

    public static unsafe void DestroyMailClosetApp(CMailClosetApp* p)
    {
        DestroyWinApp((CWinApp*)p);
    }

    public static unsafe void DestroyMailClosetDlg(CMailClosetDlg* p)
    {
        DestroyDialog((CDialog*)p);
    }

    public static unsafe void MailClosetDlgDoDataExchange(CMailClosetDlg* p, CDataExchange* pDX)
    {
        WndDoDataExchange((CWnd*)p, pDX);
    }

    /// <summary>
    /// Every system command reaching this handler is ignored.
    /// </summary>
    public static unsafe void MailClosetDlgOnSysCommand(CMailClosetDlg* p, uint nID, int lParam)
    {
    }

    /// <summary>
    /// Returns the icon pointer stored at offset 112 of the dialog, the same offset
    /// McMainOnInitDialog reads for its icon.
    /// </summary>
    public static unsafe HICON__* MailClosetDlgOnQueryDragIcon(CMailClosetDlg* p)
    {
        return *(HICON__**)((byte*)p + 112);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe bool IsEmpty(ATL.CSimpleStringT* p)
    {
        return GetLength(p) == 0;
    }

    /// <summary>
    /// Returns 0 without touching p when no module holds the string id. Otherwise it loads the
    /// string from the module found.
    /// </summary>
    public static unsafe int LoadString(ATL.CStringT* p, uint nID)
    {
        HINSTANCE__* instance = FindStringResourceHandle(nID);
        if (instance == null)
            return 0;
        return LoadString(p, instance, nID);
    }

    public static unsafe HINSTANCE__* FindStringResourceHandle(uint nID)
    {
        return AfxFindStringResourceHandle(nID);
    }

    public static unsafe int LoadString(ATL.CStringT* p, HINSTANCE__* hInstance, uint nID)
    {
        // The resource image starts with a ushort count of UTF-16 characters, and the characters
        // follow at offset 2.
        ATL.ATLSTRINGRESOURCEIMAGE* image = AtlGetStringResourceImage(hInstance, nID);
        if (image == null)
            return 0;
        // Sizes the buffer by the converted byte count, because a character can take more than one
        // byte after conversion.
        int length = GetBaseTypeLength((char*)((byte*)image + 2), *(ushort*)image);
        sbyte* buffer = GetBuffer((ATL.CSimpleStringT*)p, length);
        ConvertToBaseType(buffer, length, (char*)((byte*)image + 2), *(ushort*)image);
        // The conversion writes no terminator, so SetLength sets the length from the computed
        // count.
        SetLength((ATL.CSimpleStringT*)p, length);
        return 1;
    }

    public static unsafe int GetBaseTypeLength(char* pszSource, int nLength)
    {
        // A null output buffer with size 0 makes WideCharToMultiByte return the bytes needed. With
        // an explicit length, no terminator is counted.
        return WideCharToMultiByte(GetThreadAnsiCodePage(), 0u, pszSource, nLength, null, 0, null, null);
    }

    /// <summary>
    /// Returns the fixed value 3. Every WideCharToMultiByte call here passes it as the code page.
    /// </summary>
    public static uint GetThreadAnsiCodePage()
    {
        return 3u;
    }

    public static unsafe void* InterlockedExchangePointer(void** pp, void* pNew)
    {
        // Treats the pointer slot as an int for the 32-bit InterlockedExchange, and returns the
        // old value as a pointer.
        return (void*)InterlockedExchange((int*)pp, (int)pNew);
    }

    public static unsafe void ConvertToBaseType(sbyte* pszDest, int nDestLength, char* pszSrc, int nSrcLength)
    {
        WideCharToMultiByte(GetThreadAnsiCodePage(), 0u, pszSrc, nSrcLength, pszDest, nDestLength, null, null);
    }

    public static unsafe void DestroyAboutDlg(CAboutDlg* p)
    {
        DestroyDialog((CDialog*)p);
    }

    public static unsafe void AboutDlgDoDataExchange(CAboutDlg* p, CDataExchange* pDX)
    {
        WndDoDataExchange((CWnd*)p, pDX);
    }

    /// <summary>
    /// Binds five controls to members 80 bytes apart from offset 116. McMainOnInitDialog puts icons
    /// on the same offsets.
    /// </summary>
    public static unsafe void McMainDoDataExchange(McMain* p, CDataExchange* pDX)
    {
        WndDoDataExchange((CWnd*)p, pDX);
        DDX_Control(pDX, 1004, (CWnd*)((byte*)p + 116));
        DDX_Control(pDX, 1006, (CWnd*)((byte*)p + 196));
        DDX_Control(pDX, 1005, (CWnd*)((byte*)p + 276));
        DDX_Control(pDX, 1001, (CWnd*)((byte*)p + 356));
        DDX_Control(pDX, 1023, (CWnd*)((byte*)p + 436));
    }

    public static unsafe int McMainOnInitDialog(McMain* p)
    {
        DialogOnInitDialog((CDialog*)p);
        // The dialog's icon at offset 112 is set twice, with flag 1 and with flag 0, so both of
        // the window's icon slots show it.
        SetWindowIcon((CWnd*)p, *(HICON__**)((byte*)p + 112), 1);
        SetWindowIcon((CWnd*)p, *(HICON__**)((byte*)p + 112), 0);
        // Each button gets its own application icon: 129 at offset 116, 132 at 276, 133 at 196,
        // 130 at 356 and 135 at 436.
        SetButtonIcon((CButton*)((byte*)p + 116), LoadAppIcon(AfxGetApp(), 129u));
        SetButtonIcon((CButton*)((byte*)p + 276), LoadAppIcon(AfxGetApp(), 132u));
        SetButtonIcon((CButton*)((byte*)p + 196), LoadAppIcon(AfxGetApp(), 133u));
        SetButtonIcon((CButton*)((byte*)p + 356), LoadAppIcon(AfxGetApp(), 130u));
        SetButtonIcon((CButton*)((byte*)p + 436), LoadAppIcon(AfxGetApp(), 135u));
        // When the static initmode is 1, four of the buttons are disabled and only the one at
        // offset 356, bound to control 1001, stays enabled.
        if (initmode == 1)
        {
            EnableWnd((CWnd*)((byte*)p + 116), 0);
            EnableWnd((CWnd*)((byte*)p + 196), 0);
            EnableWnd((CWnd*)((byte*)p + 276), 0);
            EnableWnd((CWnd*)((byte*)p + 436), 0);
        }
        // Returns 1 whatever DialogOnInitDialog returned.
        return 1;
    }

    /// <summary>
    /// Compares str1 with str2's characters through Compare and is true for any nonzero result.
    /// StringGreaterThan uses the same call and tests for a positive result.
    /// </summary>
    [SpecialName]
    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe bool StringNotEqual(ATL.CStringT* str1, ATL.CStringT* str2)
    {
        return Compare(str1, GetStringPointer((ATL.CSimpleStringT*)str2)) != 0;
    }

    /// <summary>
    /// Byte order only, because _mbscmp is bound to libc strcmp.
    /// </summary>
    public static unsafe int StringCompare(sbyte* pszA, sbyte* pszB)
    {
        return _mbscmp((byte*)pszA, (byte*)pszB);
    }

    public static unsafe int GetArraySize(StringArray* p)
    {
        return *(int*)((byte*)p + 8);
    }

    public static unsafe void RemoveAll(StringArray* p)
    {
        SetSize(p, 0, -1);
    }

    /// <summary>
    /// Same destroy-then-maybe-free pattern as the other DestroyAndFree methods, applied to a
    /// string.
    /// </summary>
    public static unsafe void* DestroyAndFree(ATL.CStringT* p, uint flags)
    {
        DestroyString(p);
        if ((flags & 1u) != 0u)
            delete(p);
        return p;
    }

    public static unsafe ATL.CStringT* AssignString(ATL.CStringT* p, sbyte* pszSrc)
    {
        AssignSimpleString((ATL.CSimpleStringT*)p, pszSrc);
        return p;
    }

    /// <summary>
    /// A null pszSrc gives length 0 through SafeStringLength, so SetString empties p instead of
    /// failing.
    /// </summary>
    public static unsafe ATL.CSimpleStringT* AssignSimpleString(ATL.CSimpleStringT* p, sbyte* pszSrc)
    {
        SetString(p, pszSrc);
        return p;
    }

    public static unsafe void SetString(ATL.CSimpleStringT* p, sbyte* pszSrc)
    {
        SetString(p, pszSrc, SafeStringLength(pszSrc));
    }

    /// <summary>
    /// Returns 0 for null, so callers can pass null and get an empty result.
    /// </summary>
    public static unsafe int SafeStringLength(sbyte* psz)
    {
        if (psz == null)
            return 0;
        return (int)strlen(psz);
    }

    /// <summary>
    /// Ids 1064, 1065, 1067, 1068 and 1069 are bound twice: once as values at offsets 112 to 148
    /// and once as controls from offset 152 on, in steps of 80.
    /// </summary>
    public static unsafe void McManageDoDataExchange(McManage* p, CDataExchange* pDX)
    {
        WndDoDataExchange((CWnd*)p, pDX);
        DDX_Check(pDX, 1063, (int*)((byte*)p + 112));
        DDX_DateTimeCtrl(pDX, 1064, (ATL.COleDateTime*)((byte*)p + 116));
        DDX_Text(pDX, 1065, (ATL.CStringT*)((byte*)p + 128));
        DDX_Text(pDX, 1067, (ATL.CStringT*)((byte*)p + 132));
        DDX_Text(pDX, 1068, (ATL.CStringT*)((byte*)p + 136));
        DDX_Text(pDX, 1069, (ATL.CStringT*)((byte*)p + 140));
        DDX_Radio(pDX, 1056, (int*)((byte*)p + 144));
        DDX_Radio(pDX, 1058, (int*)((byte*)p + 148));
        DDX_Control(pDX, 1069, (CWnd*)((byte*)p + 152));
        DDX_Control(pDX, 1065, (CWnd*)((byte*)p + 232));
        DDX_Control(pDX, 1067, (CWnd*)((byte*)p + 312));
        DDX_Control(pDX, 1068, (CWnd*)((byte*)p + 392));
        DDX_Control(pDX, 1079, (CWnd*)((byte*)p + 472));
        DDX_Control(pDX, 1064, (CWnd*)((byte*)p + 552));
    }

    /// <summary>
    /// These setters only change the radio index that DDX_Radio exchanges for groups 1056 and 1058.
    /// The buttons on screen follow at the next exchange that writes to the controls.
    /// </summary>
    public static unsafe void McManageSetFirstGroup0(McManage* p)
    {
        *(int*)((byte*)p + 144) = 0;
    }

    public static unsafe void McManageSetFirstGroup1(McManage* p)
    {
        *(int*)((byte*)p + 144) = 1;
    }

    public static unsafe void McManageSetSecondGroup0(McManage* p)
    {
        *(int*)((byte*)p + 148) = 0;
    }

    public static unsafe void McManageSetSecondGroup1(McManage* p)
    {
        *(int*)((byte*)p + 148) = 1;
    }

    public static unsafe void McManageEmptyHandler1(McManage* p)
    {
    }

    public static unsafe void McManageEmptyHandler2(McManage* p)
    {
    }

    public static unsafe ATL.CStringT* AppendString(ATL.CStringT* p, sbyte* pszSrc)
    {
        AppendSimpleString((ATL.CSimpleStringT*)p, pszSrc);
        return p;
    }

    public static unsafe ATL.CSimpleStringT* AppendSimpleString(ATL.CSimpleStringT* p, sbyte* pszSrc)
    {
        Append(p, pszSrc);
        return p;
    }

    public static unsafe void Append(ATL.CSimpleStringT* p, sbyte* pszSrc)
    {
        Append(p, pszSrc, SafeStringLength(pszSrc));
    }

    /// <summary>
    /// Appends nLength bytes of pszSrc to p. pszSrc may point into p's own text.
    /// </summary>
    public static unsafe void Append(ATL.CSimpleStringT* p, sbyte* pszSrc, int nLength)
    {
        // Taken before GetBuffer can move the buffer. A source outside the buffer gives a large
        // unsigned offset.
        uint offset = (uint)(pszSrc - GetString(p));
        uint oldLength = (uint)GetLength(p);
        int newLength = (int)oldLength + nLength;
        sbyte* buffer = GetBuffer(p, newLength);
        // A source inside the old text is rebased onto the new buffer. For example, appending a
        // string to itself takes offset 0 and copies from the new buffer start.
        if (offset <= oldLength)
            pszSrc = buffer + (int)offset;
        // Writes after the old end and then sets the length. For "ab" plus "cd": oldLength 2,
        // newLength 4, 2 bytes copied to buffer+2.
        CopyChars(buffer + (int)oldLength, pszSrc, nLength);
        SetLength(p, newLength);
    }

    /// <summary>
    /// Binds five strings at 4-byte steps from offset 192. The ids are not in offset order.
    /// </summary>
    public static unsafe void McManageInfoDoDataExchange(McManageInfo* p, CDataExchange* pDX)
    {
        WndDoDataExchange((CWnd*)p, pDX);
        DDX_Text(pDX, 1073, (ATL.CStringT*)((byte*)p + 192));
        DDX_Text(pDX, 1074, (ATL.CStringT*)((byte*)p + 196));
        DDX_Text(pDX, 1077, (ATL.CStringT*)((byte*)p + 200));
        DDX_Text(pDX, 1076, (ATL.CStringT*)((byte*)p + 204));
        DDX_Text(pDX, 1075, (ATL.CStringT*)((byte*)p + 208));
    }

    /// <summary>
    /// Binds one string at offset 112 and the radio index at offset 120 for the group starting at
    /// 1093.
    /// </summary>
    public static unsafe void McResendDoDataExchange(McResend* p, CDataExchange* pDX)
    {
        WndDoDataExchange((CWnd*)p, pDX);
        DDX_Text(pDX, 1095, (ATL.CStringT*)((byte*)p + 112));
        DDX_Radio(pDX, 1093, (int*)((byte*)p + 120));
    }

    /// <summary>
    /// Accepts only dotted text with exactly three dots that inet_addr also accepts. It writes the
    /// network-order address and returns 1; otherwise it returns 0 and leaves the output unchanged.
    /// </summary>
    public static unsafe int WspiapiParseV4Address(sbyte* pszAddress, uint* pdwAddress)
    {
        int dots = 0;
        for (sbyte* c = pszAddress; *c != 0; c++)
        {
            if (*c == '.')
                dots++;
        }
        // "1.2.3" has two dots and is rejected here, before inet_addr is called.
        if (dots != 3)
            return 0;
        uint address = inet_addr(pszAddress);
        // inet_addr returns all ones for malformed text, so that value is rejected, which also
        // turns away the literal 255.255.255.255.
        if (address == uint.MaxValue)
            return 0;
        *pdwAddress = address;
        return 1;
    }

    /// <summary>
    /// Frees a whole addrinfo chain. For each node it frees the name at offset 20, the address at
    /// offset 24 and then the node, with libc free.
    /// </summary>
    public static unsafe void WspiapiLegacyFreeAddrInfo(addrinfo* ptHead)
    {
        for (addrinfo* current = ptHead; current != null; current = ptHead)
        {
            void* canonName = *(void**)((byte*)current + 20);
            if (canonName != null)
                free(canonName);
            void* address = *(void**)((byte*)current + 24);
            if (address != null)
                free(address);
            // The next pointer at offset 28 is read before the node is freed, because the node's
            // memory cannot be read afterwards.
            ptHead = *(addrinfo**)((byte*)current + 28);
            free(current);
        }
    }

    /// <summary>
    /// Comma, semicolon, space and the terminating NUL all end an address, so the last address of a
    /// list needs no trailing separator.
    /// </summary>
    public static int IsAddressSeparator(sbyte ch)
    {
        return (ch == ',' || ch == ';' || ch == ' ' || ch == 0) ? 1 : 0;
    }

    /// <summary>
    /// Clears the started flag in the first byte before InitWsaStartup runs, so the flag only shows
    /// a start done by this object.
    /// </summary>
    [SpecialName]
    public static unsafe CSMTPWSAStartup* ConstructWsaStartup(CSMTPWSAStartup* p)
    {
        *(sbyte*)p = 0;
        InitWsaStartup(p);
        return p;
    }

    public static unsafe void DestroyWsaStartup(CSMTPWSAStartup* p)
    {
        CleanupWsaStartup(p);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe bool CleanupWsaStartup(CSMTPWSAStartup* p)
    {
        // With the flag clear, no WSACleanup call is made. When WSACleanup fails, false is
        // returned and the flag stays set.
        if (*(byte*)p != 0 && WSACleanup() != 0)
            return false;
        *(sbyte*)p = 0;
        return true;
    }

    /// <summary>
    /// A socket field of -1 means not connected, which IsSmtpConnected tests. The 20 zeroed bytes
    /// cover offsets 4 to 23, including the event handle at 20.
    /// </summary>
    [SpecialName]
    public static unsafe ATL.CSMTPConnection* ConstructSmtpConnection(ATL.CSMTPConnection* p)
    {
        *(int*)p = -1;
        memset((byte*)p + 4, 0, 20u);
        return p;
    }

    public static unsafe void DestroySmtpConnection(ATL.CSMTPConnection* p)
    {
        DisconnectSmtp(p);
    }

    /// <summary>
    /// Returns 0 when not connected. Otherwise it returns 1 only when both shutdown and close
    /// succeed.
    /// </summary>
    public static unsafe int DisconnectSmtp(ATL.CSMTPConnection* p)
    {
        if (IsSmtpConnected(p) == 0)
            return 0;
        int result = 1;
        // Shutdown with 2 and close both run even when the other fails, and either failure sets
        // the result to 0.
        if (shutdown(*(uint*)p, 2) != 0)
            result = 0;
        if (closesocket(*(uint*)p) != 0)
            result = 0;
        // Afterwards the object is reset to its constructed state, so a second call, including the
        // one from the destructor, returns 0 and does nothing.
        CloseHandle(*(void**)((byte*)p + 20));
        *(int*)p = -1;
        memset((byte*)p + 4, 0, 20u);
        return result;
    }

    public static unsafe int IsSmtpConnected(ATL.CSMTPConnection* p)
    {
        return *(int*)p == -1 ? 0 : 1;
    }

    /// <summary>
    /// Ids 1007 to 1010 each bind a control and then the string stored 80 bytes after it. The two
    /// checks are at offsets 536 and 540, and the two date pickers store their values at 624 and
    /// 716.
    /// </summary>
    public static unsafe void McSearchDoDataExchange(McSearch* p, CDataExchange* pDX)
    {
        WndDoDataExchange((CWnd*)p, pDX);
        DDX_Control(pDX, 1007, (CWnd*)((byte*)p + 116));
        DDX_Text(pDX, 1007, (ATL.CStringT*)((byte*)p + 196));
        DDX_Control(pDX, 1008, (CWnd*)((byte*)p + 200));
        DDX_Text(pDX, 1008, (ATL.CStringT*)((byte*)p + 280));
        DDX_Control(pDX, 1009, (CWnd*)((byte*)p + 284));
        DDX_Text(pDX, 1009, (ATL.CStringT*)((byte*)p + 364));
        DDX_Control(pDX, 1010, (CWnd*)((byte*)p + 368));
        DDX_Text(pDX, 1010, (ATL.CStringT*)((byte*)p + 448));
        DDX_Check(pDX, 1013, (int*)((byte*)p + 536));
        DDX_Check(pDX, 1014, (int*)((byte*)p + 540));
        DDX_Control(pDX, 1015, (CWnd*)((byte*)p + 544));
        DDX_DateTimeCtrl(pDX, 1015, (ATL.COleDateTime*)((byte*)p + 624));
        DDX_Control(pDX, 1016, (CWnd*)((byte*)p + 636));
        DDX_DateTimeCtrl(pDX, 1016, (ATL.COleDateTime*)((byte*)p + 716));
        DDX_Control(pDX, 1021, (CWnd*)((byte*)p + 728));
        DDX_Text(pDX, 1031, (ATL.CStringT*)((byte*)p + 532));
        DDX_Control(pDX, 1031, (CWnd*)((byte*)p + 452));
    }

    /// <summary>
    /// Disconnects through DestroySmtpConnection first, then frees when bit 0 of flags is set.
    /// </summary>
    public static unsafe void* DestroyAndFree(ATL.CSMTPConnection* p, uint flags)
    {
        DestroySmtpConnection(p);
        if ((flags & 1u) != 0u)
            delete(p);
        return p;
    }

    /// <summary>
    /// Flips the value at offset 536 that DDX_Check binds to control 1013: 1 becomes 0, and any
    /// other value becomes 1.
    /// </summary>
    public static unsafe void McSearchToggleFirstCheck(McSearch* p)
    {
        if (*(int*)((byte*)p + 536) == 1)
            *(int*)((byte*)p + 536) = 0;
        else
            *(int*)((byte*)p + 536) = 1;
    }

    /// <summary>
    /// Same flip for the value at offset 540, which is bound to control 1014.
    /// </summary>
    public static unsafe void McSearchToggleSecondCheck(McSearch* p)
    {
        if (*(int*)((byte*)p + 540) == 1)
            *(int*)((byte*)p + 540) = 0;
        else
            *(int*)((byte*)p + 540) = 1;
    }

    [SpecialName]
    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe bool StringGreaterThan(ATL.CStringT* str1, ATL.CStringT* str2)
    {
        return Compare(str1, GetStringPointer((ATL.CSimpleStringT*)str2)) > 0;
    }

    /// <summary>
    /// Stores the pointer only, with no copy or conversion, so psz must stay alive for as long as
    /// GetConverted is used.
    /// </summary>
    [SpecialName]
    public static unsafe ATL.CA2CAEX* ConstructConverter(ATL.CA2CAEX* p, sbyte* psz)
    {
        *(sbyte**)p = psz;
        return p;
    }

    public static unsafe void DestroyConverter(ATL.CA2CAEX* p)
    {
    }

    public static unsafe sbyte* GetConverted(ATL.CA2CAEX* p)
    {
        return *(sbyte**)p;
    }

    public static unsafe int GetArraySize(MessageDataArray* p)
    {
        return *(int*)((byte*)p + 8);
    }

    /// <summary>
    /// Reads the same count field at offset 8 as GetArraySize.
    /// </summary>
    public static unsafe int GetArrayCount(MessageDataArray* p)
    {
        return *(int*)((byte*)p + 8);
    }

    public static unsafe void RemoveAll(MessageDataArray* p)
    {
        SetSize(p, 0, -1);
    }

    /// <summary>
    /// Destroys the message record and frees it when bit 0 of flags is set.
    /// </summary>
    public static unsafe void* DestroyAndFree(MessageData* p, uint flags)
    {
        DestroyMessageData(p);
        if ((flags & 1u) != 0u)
            delete(p);
        return p;
    }

    public static unsafe void FreeMemory(void* p)
    {
        free(p);
    }

    public static unsafe void* AllocateMemory(uint nBytes)
    {
        return malloc(nBytes);
    }

    public static unsafe void RaiseNativeException(uint dwExceptionCode, uint dwExceptionFlags)
    {
        RaiseException(dwExceptionCode, dwExceptionFlags, 0u, null);
    }

    /// <summary>
    /// Grows the buffer to nLength and fixes the length at once. The returned pointer can then be
    /// filled up to nLength bytes.
    /// </summary>
    public static unsafe sbyte* GetBufferSetLength(ATL.CSimpleStringT* p, int nLength)
    {
        sbyte* buffer = GetBuffer(p, nLength);
        ReleaseBufferSetLength(p, nLength);
        return buffer;
    }

    public static unsafe void ReleaseBuffer(ATL.CSimpleStringT* p, int nNewLength)
    {
        // -1 means the caller wrote a NUL-terminated string, so the length is measured with
        // strlen.
        if (nNewLength == -1)
            nNewLength = SafeStringLength(*(sbyte**)p);
        ReleaseBufferSetLength(p, nNewLength);
    }

    public static unsafe void DestroyTempBuffer(ATL.CTempBuffer* p)
    {
        // The pointer equals the inline storage at p+4 when no heap block was taken, and then
        // nothing is freed.
        if (*(byte**)p != (byte*)p + 4)
            FreeHeap(p);
    }

    public static unsafe void FreeHeap(ATL.CTempBuffer* p)
    {
        FreeMemory(*(void**)p);
    }

    public static unsafe sbyte* AllocateTempBuffer(ATL.CTempBuffer* p, uint nElements)
    {
        return AllocateBytes(p, nElements);
    }

    public static unsafe void AllocateHeap(ATL.CTempBuffer* p, uint nBytes)
    {
        sbyte* buffer = (sbyte*)AllocateMemory(nBytes);
        // A failed malloc raises the same error as ThrowOutOfMemory, so the pointer is never left
        // null.
        if (buffer == null)
            AtlThrow(-2147024882);
        *(sbyte**)p = buffer;
    }

    public static unsafe sbyte* GetTempBuffer(ATL.CTempBuffer* p)
    {
        return *(sbyte**)p;
    }

    public static unsafe void DestroyBstr(ATL.CComBSTR* p)
    {
        SysFreeString(*(char**)p);
    }

    public static int LastErrorToHResult()
    {
        uint error = GetLastError();
        // Zero and values with the top bit set are returned unchanged.
        if ((int)error <= 0)
            return (int)error;
        // Keeps the low 16 bits and adds 0x70000 and the top bit. Error 5 becomes 0x80070005 and
        // error 2 becomes 0x80070002.
        return (int)(error & 65535u | 458752u | 2147483648u);
    }

    [SpecialName]
    public static unsafe ATL.CComCriticalSection* ConstructCriticalSection(ATL.CComCriticalSection* p)
    {
        // Only zeroes the 24 bytes. Nothing is initialized with the system here.
        memset(p, 0, 24u);
        return p;
    }

    public static unsafe void* GetNodeData(ATL._ATL_SAFE_ALLOCA_IMPL.CAtlSafeAllocBufferManager.CAtlSafeAllocBufferNode* p)
    {
        // The node's data begins 8 bytes after its start.
        return (byte*)p + 8;
    }

    [SpecialName]
    public static unsafe ATL._ATL_SAFE_ALLOCA_IMPL.CAtlSafeAllocBufferManager* ConstructSafeAllocManager(ATL._ATL_SAFE_ALLOCA_IMPL.CAtlSafeAllocBufferManager* p)
    {
        *(void**)p = null;
        return p;
    }

    public static unsafe int TermCriticalSection(ATL.CComCriticalSection* p)
    {
        // Always returns 0.
        DeleteCriticalSection((_RTL_CRITICAL_SECTION*)p);
        return 0;
    }

    /// <summary>
    /// Values 1090 and 1091 are exchanged before their controls are bound, and four more controls
    /// follow at 80-byte steps from offset 284.
    /// </summary>
    public static unsafe void McServiceDoDataExchange(McService* p, CDataExchange* pDX)
    {
        WndDoDataExchange((CWnd*)p, pDX);
        DDX_Text(pDX, 1090, (ATL.CStringT*)((byte*)p + 196));
        DDX_Text(pDX, 1091, (ATL.CStringT*)((byte*)p + 280));
        DDX_Control(pDX, 1090, (CWnd*)((byte*)p + 116));
        DDX_Control(pDX, 1091, (CWnd*)((byte*)p + 200));
        DDX_Control(pDX, 1087, (CWnd*)((byte*)p + 284));
        DDX_Control(pDX, 1088, (CWnd*)((byte*)p + 364));
        DDX_Control(pDX, 1085, (CWnd*)((byte*)p + 444));
        DDX_Control(pDX, 1086, (CWnd*)((byte*)p + 524));
    }

    /// <summary>
    /// The IP address control 1028 is exchanged as a uint at offset 128, next to the string
    /// members.
    /// </summary>
    public static unsafe void McSettingDoDataExchange(McSetting* p, CDataExchange* pDX)
    {
        WndDoDataExchange((CWnd*)p, pDX);
        DDX_Text(pDX, 1007, (ATL.CStringT*)((byte*)p + 112));
        DDX_Text(pDX, 1008, (ATL.CStringT*)((byte*)p + 116));
        DDX_Text(pDX, 1009, (ATL.CStringT*)((byte*)p + 120));
        DDX_Text(pDX, 1010, (ATL.CStringT*)((byte*)p + 124));
        DDX_IPAddress(pDX, 1028, (uint*)((byte*)p + 128));
        DDX_Text(pDX, 1031, (ATL.CStringT*)((byte*)p + 132));
        DDX_Control(pDX, 1035, (CWnd*)((byte*)p + 156));
        DDX_Control(pDX, 1008, (CWnd*)((byte*)p + 236));
        DDX_Text(pDX, 1092, (ATL.CStringT*)((byte*)p + 316));
    }

    /// <summary>
    /// Converts a UTF-16 string into p. Null or empty input empties p.
    /// </summary>
    public static unsafe ATL.CStringT* AssignString(ATL.CStringT* p, char* pszSrc)
    {
        // A null source counts as length 0, so it reaches Empty instead of the converter.
        int length = pszSrc != null ? GetBaseTypeLength(pszSrc) : 0;
        if (length > 0)
        {
            sbyte* buffer = GetBuffer((ATL.CSimpleStringT*)p, length);
            // -1 lets the converter find the source's end on its own. SetLength then fixes the
            // length from the precomputed count.
            ConvertToBaseType(buffer, length, pszSrc, -1);
            SetLength((ATL.CSimpleStringT*)p, length);
        }
        else
        {
            Empty((ATL.CSimpleStringT*)p);
        }
        return p;
    }

    public static unsafe int GetBaseTypeLength(char* pszSource)
    {
        // With -1, the count returned includes the terminator, so 1 is taken off: "abc" gives 4
        // and then 3.
        return WideCharToMultiByte(GetThreadAnsiCodePage(), 0u, pszSource, -1, null, 0, null, null) - 1;
    }

    /// <summary>
    /// The combo box 1048 is bound as a control at offset 112 and its text as a string at 216. Two
    /// date values at 192 and 204 belong to pickers 1053 and 1054.
    /// </summary>
    public static unsafe void McStatusticDoDataExchange(McStatustic* p, CDataExchange* pDX)
    {
        WndDoDataExchange((CWnd*)p, pDX);
        DDX_Control(pDX, 1048, (CWnd*)((byte*)p + 112));
        DDX_CBString(pDX, 1048, (ATL.CStringT*)((byte*)p + 216));
        DDX_DateTimeCtrl(pDX, 1053, (ATL.COleDateTime*)((byte*)p + 192));
        DDX_DateTimeCtrl(pDX, 1054, (ATL.COleDateTime*)((byte*)p + 204));
        DDX_Control(pDX, 1053, (CWnd*)((byte*)p + 244));
        DDX_Control(pDX, 1054, (CWnd*)((byte*)p + 324));
        DDX_Control(pDX, 1055, (CWnd*)((byte*)p + 404));
    }

    [SpecialName]
    public static unsafe StaticData* ConstructStaticData(StaticData* p)
    {
        // The record's first field is a string, so building and destroying the record only handles
        // that string.
        ConstructString((ATL.CStringT*)p);
        return p;
    }

    public static unsafe void DestroyStaticData(StaticData* p)
    {
        DestroyString((ATL.CStringT*)p);
    }

    public static unsafe void McStatusticEmptyHandler(McStatustic* p)
    {
    }

    /// <summary>
    /// Sets the notification result to 0 and does nothing else.
    /// </summary>
    public static unsafe void McStatusticOnListNotify(McStatustic* p, tagNMHDR* pNMHDR, int* pResult)
    {
        *pResult = 0;
    }

    public static unsafe int GetArraySize(StaticDataArray* p)
    {
        return *(int*)((byte*)p + 8);
    }

    public static unsafe void RemoveAll(StaticDataArray* p)
    {
        SetSize(p, 0, -1);
    }

    public static unsafe void* DestroyAndFree(StaticData* p, uint flags)
    {
        DestroyStaticData(p);
        if ((flags & 1u) != 0u)
            delete(p);
        return p;
    }

    /// <summary>
    /// Copies the string at offset 0, the int at offset 4 and the 8-byte value at offset 8.
    /// </summary>
    public static unsafe StaticData* AssignRecord(StaticData* p, StaticData* source)
    {
        AssignString((ATL.CStringT*)p, (ATL.CStringT*)source);
        *(int*)((byte*)p + 4) = *(int*)((byte*)source + 4);
        *(long*)((byte*)p + 8) = *(long*)((byte*)source + 8);
        return p;
    }

    [SpecialName]
    public static unsafe ATL.CComBSTR* ConstructBstrCopy(ATL.CComBSTR* p, ATL.CComBSTR* src)
    {
        *(char**)p = CopyBstr(src);
        // A null copy is an error only when the source was not null. Copying a null BSTR gives
        // null without throwing.
        if (!IsBstrNull(src) && *(char**)p == null)
            AtlThrow(-2147024882);
        return p;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe bool IsBstrNull(ATL.CComBSTR* p)
    {
        return *(char**)p == null;
    }

    /// <summary>
    /// Same as the char overload, but uses the ushort conversion helpers.
    /// </summary>
    public static unsafe ATL.CStringT* AssignString(ATL.CStringT* p, ushort* pszSrc)
    {
        int length = pszSrc != null ? GetBaseTypeLength(pszSrc) : 0;
        if (length > 0)
        {
            sbyte* buffer = GetBuffer((ATL.CSimpleStringT*)p, length);
            ConvertToBaseType(buffer, length, pszSrc, -1);
            SetLength((ATL.CSimpleStringT*)p, length);
        }
        else
        {
            Empty((ATL.CSimpleStringT*)p);
        }
        return p;
    }

    public static unsafe int GetBaseTypeLength(ushort* pszSource)
    {
        return WideCharToMultiByte(GetThreadAnsiCodePage(), 0u, pszSource, -1, null, 0, null, null) - 1;
    }

    public static unsafe void ConvertToBaseType(sbyte* pszDest, int nDestLength, ushort* pszSrc, int nSrcLength)
    {
        WideCharToMultiByte(GetThreadAnsiCodePage(), 0u, pszSrc, nSrcLength, pszDest, nDestLength, null, null);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe bool McDBIsOpen(McDB* p)
    {
        // The first field of the database wrapper is the CDaoDatabase pointer, and it must be set
        // before this is called.
        return IsDaoDatabaseOpen(*(CDaoDatabase**)p) != 0;
    }

    [SpecialName]
    public static unsafe McFolder* ConstructMcFolder(McFolder* p)
    {
        return p;
    }

    public static unsafe void DestroyMcFolder(McFolder* p)
    {
    }

    /// <summary>
    /// Copies lpOrg to lpDest until the NUL. It turns JIS two-byte text into Shift-JIS and lone LFs
    /// into CRLF. Each lone LF adds a byte, while each escape removes 3, so lpDest must be sized
    /// for that.
    /// </summary>
    public static unsafe void JisToSjis(McMailParse* p, sbyte* lpOrg, sbyte* lpDest)
    {
        int src = 0;
        int dest = 0;
        bool kanji = false;
        while (true)
        {
            // ESC $ B switches to two-byte mode and ESC ( B switches back. The escape bytes
            // themselves are not copied.
            if (lpOrg[src] == 27 && lpOrg[src + 1] == '$' && lpOrg[src + 2] == 'B')
            {
                kanji = true;
                src += 3;
            }
            else if (lpOrg[src] == 27 && lpOrg[src + 1] == '(' && lpOrg[src + 2] == 'B')
            {
                kanji = false;
                src += 3;
            }
            else if (lpOrg[src] >= 33 && lpOrg[src] <= 126 && kanji && lpOrg[src + 1] != 0)
            {
                // In two-byte mode, a byte from 33 to 126 and the byte after it form one JIS code,
                // which _mbcjistojms turns into a high and a low output byte. Bytes above 127 are
                // negative as sbyte, so they never match.
                ushort jis = (ushort)((byte)lpOrg[src + 1] | (byte)lpOrg[src] << 8);
                lpDest[dest] = (sbyte)(_mbcjistojms(jis) >> 8);
                lpDest[dest + 1] = (sbyte)(_mbcjistojms(jis) & 255);
                src += 2;
                dest += 2;
            }
            else if (src == 0 && *lpOrg == 10)
            {
                // An LF at the very start has no byte before it to check, so it is handled here
                // and expanded to CRLF.
                lpDest[dest] = 13;
                lpDest[dest + 1] = 10;
                src += 1;
                dest += 2;
            }
            else if (lpOrg[src] == 10 && lpOrg[src - 1] != 13)
            {
                // An LF not preceded by CR becomes CRLF, so "a\nb" comes out as "a\r\nb" while
                // "a\r\nb" is copied as it is.
                lpDest[dest] = 13;
                lpDest[dest + 1] = 10;
                src += 1;
                dest += 2;
            }
            else
            {
                // The NUL is copied before the loop ends, so the output is always terminated.
                if (lpOrg[src] == 0)
                {
                    lpDest[dest] = lpOrg[src];
                    break;
                }
                lpDest[dest] = lpOrg[src];
                dest++;
                src++;
            }
        }
    }

    /// <summary>
    /// Iterates over the same array at offset 80 as GetNextToAddress, but copies only the address
    /// at offset 4 of each element.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe bool GetNextReceiver(McMailParse* p, int* index, ATL.CStringT* Rcvr)
    {
        int current = *index;
        int count = GetArraySize((McMpAddrArray*)((byte*)p + 80));
        if (current >= count)
            return false;
        AssignString(Rcvr, (ATL.CStringT*)((byte*)ElementAt((McMpAddrArray*)((byte*)p + 80), current) + 4));
        *index = current + 1;
        return true;
    }

    /// <summary>
    /// Copies the label at offset 0 and the address at offset 4 of each element in the To array at
    /// offset 80. The index works as in the other iterators.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe bool GetNextToAddress(McMailParse* p, int* index, ATL.CStringT* Label, ATL.CStringT* Addr)
    {
        int current = *index;
        int count = GetArraySize((McMpAddrArray*)((byte*)p + 80));
        if (current >= count)
            return false;
        AssignString(Label, (ATL.CStringT*)ElementAt((McMpAddrArray*)((byte*)p + 80), current));
        AssignString(Addr, (ATL.CStringT*)((byte*)ElementAt((McMpAddrArray*)((byte*)p + 80), current) + 4));
        *index = current + 1;
        return true;
    }

    /// <summary>
    /// Same walk over the From array at offset 60.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe bool GetNextFromAddress(McMailParse* p, int* index, ATL.CStringT* Label, ATL.CStringT* Addr)
    {
        int current = *index;
        int count = GetArraySize((McMpAddrArray*)((byte*)p + 60));
        if (current >= count)
            return false;
        AssignString(Label, (ATL.CStringT*)ElementAt((McMpAddrArray*)((byte*)p + 60), current));
        AssignString(Addr, (ATL.CStringT*)((byte*)ElementAt((McMpAddrArray*)((byte*)p + 60), current) + 4));
        *index = current + 1;
        return true;
    }

    /// <summary>
    /// Same walk over the Cc array at offset 100.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe bool GetNextCcAddress(McMailParse* p, int* index, ATL.CStringT* Label, ATL.CStringT* Addr)
    {
        int current = *index;
        int count = GetArraySize((McMpAddrArray*)((byte*)p + 100));
        if (current >= count)
            return false;
        AssignString(Label, (ATL.CStringT*)ElementAt((McMpAddrArray*)((byte*)p + 100), current));
        AssignString(Addr, (ATL.CStringT*)((byte*)ElementAt((McMpAddrArray*)((byte*)p + 100), current) + 4));
        *index = current + 1;
        return true;
    }

    /// <summary>
    /// True when the line holds only CR and LF bytes or is empty: "\r\n" and "" give true, and "
    /// \r\n" gives false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe bool IsBlankLine(McMailParse* p, sbyte* line)
    {
        int index = (int)strlen(line) - 1;
        while (index >= 0 && (line[index] == 13 || line[index] == 10))
            index--;
        return index < 0;
    }

    public static unsafe ATL.CStringT* AppendString(ATL.CStringT* p, ATL.CSimpleStringT* str)
    {
        AppendSimpleString((ATL.CSimpleStringT*)p, str);
        return p;
    }

    public static unsafe ATL.CSimpleStringT* AppendSimpleString(ATL.CSimpleStringT* p, ATL.CSimpleStringT* strSrc)
    {
        Append(p, strSrc);
        return p;
    }

    /// <summary>
    /// Passes strSrc's characters and length to the offset-aware Append, so appending a string to
    /// itself works.
    /// </summary>
    public static unsafe void Append(ATL.CSimpleStringT* p, ATL.CSimpleStringT* strSrc)
    {
        Append(p, GetString(strSrc), GetLength(strSrc));
    }

    public static unsafe int GetArraySize(McMpAddrArray* p)
    {
        return *(int*)((byte*)p + 8);
    }

    public static unsafe void RemoveAll(McMpAddrArray* p)
    {
        SetSize(p, 0, -1);
    }

    /// <summary>
    /// Destroys the address record and frees it when bit 0 of flags is set.
    /// </summary>
    public static unsafe void* DestroyAndFree(McMPADDR* p, uint flags)
    {
        DestroyMcMpAddr(p);
        if ((flags & 1u) != 0u)
            delete(p);
        return p;
    }

    public static unsafe McMPADDR* AssignRecord(McMPADDR* p, McMPADDR* source)
    {
        AssignString((ATL.CStringT*)p, (ATL.CStringT*)source);
        AssignString((ATL.CStringT*)((byte*)p + 4), (ATL.CStringT*)((byte*)source + 4));
        return p;
    }
}
