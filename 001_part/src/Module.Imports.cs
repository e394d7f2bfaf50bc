/*
 * Declares the native functions that the Module helpers call: C runtime string, memory, file and
 * time routines, Win32, shell and Winsock calls, and MFC/ATL helpers for strings, dialogs,
 * controls, archives, dates and DAO recordsets. Every declaration carries
 * MethodImplOptions.Unmanaged with PreserveSig, plus SuppressUnmanagedCodeSecurity, so each
 * signature is kept exactly as declared and HRESULTs and BOOL ints come back to the caller
 * unchanged. A few declarations carry DllImport("libc"). Some of those rename the entry point, so
 * delete and @new reach free and malloc, _mbscmp reaches strcmp and closesocket reaches close.
 * Pointer arguments are raw unmanaged memory that the caller owns and must keep valid for the
 * whole call.
 */
using System.Security;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class Module
{
    /// <summary>
    /// Bound to libc free. FreeMemory and WspiapiLegacyFreeAddrInfo release heap blocks through it,
    /// so only blocks that came from the matching malloc may be passed. Standard C makes a null
    /// argument a no-op.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("libc")]
    public static extern unsafe void free(void* p0);

    /// <summary>
    /// Standard C tokenizer. The first call passes the string and later calls pass null to continue
    /// from the same place, because it keeps its position in hidden state and writes NULs into the
    /// string it scans.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* strtok(sbyte* p0, sbyte* p1);

    /// <summary>
    /// Copies up to and including the terminator with no bound, so the destination must hold at
    /// least strlen(source) + 1 bytes.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* strcpy(sbyte* p0, sbyte* p1);

    /// <summary>
    /// libc malloc taking a 32-bit size. AllocateMemory wraps it, and AllocateHeap turns a null
    /// result into an AtlThrow.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("libc")]
    public static extern unsafe void* malloc(uint p0);

    /// <summary>
    /// Counts the bytes before the first NUL. SafeStringLength guards it against null, and
    /// IsBlankLine uses it to find the last character of a line.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("libc")]
    public static extern unsafe uint strlen(sbyte* p0);

    /// <summary>
    /// Each Construct* declaration here carries [SpecialName], takes the storage to build in as its
    /// first argument and returns a pointer of that same type. A matching Destroy* call ends the
    /// object's life.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [SpecialName]
    public static extern unsafe CObject* ConstructCObject(CObject* p0);

    /// <summary>
    /// MFC throw helper: it raises an exception instead of returning, so code placed after a call
    /// to it does not run.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void AfxThrowInvalidArgException();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int AfxAssertFailedLine(sbyte* p0, int p1);

    /// <summary>
    /// Teardown and storage release are separate steps: DestroyCObject runs teardown on the object
    /// and FreeCObjectMemory returns its memory. The DestroyAndFree methods make the same split
    /// with delete.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DestroyCObject(CObject* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void FreeCObjectMemory(void* p0);

    /// <summary>
    /// Takes the object, a source file name and a line number, so that a failed check can report
    /// where it was made.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void AfxAssertValidObject(CObject* p0, sbyte* p1, int p2);

    /// <summary>
    /// Schema get and set work on the archive's current object schema number. Reading code checks
    /// it to decide which stored layout to parse.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint GetArchiveObjectSchema(CArchive* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void SetArchiveObjectSchema(CArchive* p0, uint p1);

    /// <summary>
    /// Nonzero when the archive is writing. Serialization branches on it to choose WriteArchive or
    /// ReadArchive for the same fields.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int IsArchiveStoring(CArchive* p0);

    /// <summary>
    /// Base serialization for a CObject. Derived objects call it before handling their own fields,
    /// and the archive direction decides whether data is read or written.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void SerializeCObject(CObject* p0, CArchive* p1);

    /// <summary>
    /// Returns the depth setting of the dump context, which decides how much detail a dump writes.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int GetDumpDepth(CDumpContext* p0);

    /// <summary>
    /// Both WriteToDump overloads return the context they were given, so output of an int and of a
    /// string can be chained.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CDumpContext* WriteToDump(CDumpContext* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CDumpContext* WriteToDump(CDumpContext* p0, sbyte* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DumpCObject(CObject* p0, CDumpContext* p1);

    /// <summary>
    /// Checks a pointer for a byte count. The third argument asks, when nonzero, that the memory
    /// also be writable.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int AfxIsValidAddress(void* p0, uint p1, int p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void AssertValidCObject(CObject* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void OperatorDelete(void* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("libc", EntryPoint = "free")]
    public static extern unsafe void delete(void* p0);

    /// <summary>
    /// CopyChars copies through it. Source and destination must not overlap, so SetString switches
    /// to memmove when the source lies inside the buffer being written.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("libc")]
    public static extern unsafe void* memcpy(void* p0, void* p1, uint p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* OperatorNew(uint p0);

    /// <summary>
    /// ConstructSmtpConnection and DisconnectSmtp clear 20 bytes of connection state with it, and
    /// ConstructCriticalSection clears 24 bytes.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("libc")]
    public static extern unsafe void* memset(void* p0, int p1, uint p2);

    /// <summary>
    /// Allocation overload that also receives a source file name and line, so each block can be
    /// tagged with where it was requested.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* OperatorNew(uint p0, sbyte* p1, int p2);

    /// <summary>
    /// Returns the number of bytes actually read, which can be less than requested when the archive
    /// runs out.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint ReadArchive(CArchive* p0, void* p1, uint p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void WriteArchive(CArchive* p0, void* p1, uint p2);

    /// <summary>
    /// AfxThrowOleException takes an HRESULT, and both throw helpers end the call with an exception
    /// rather than a return value.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static partial void AfxThrowOleException(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static partial void AfxThrowMemoryException();

    /// <summary>
    /// TraceV forwards its arguments here and puts the uint at offset 4 of the trace object first.
    /// The last argument is a C va_list, so the format string must match what that list holds.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void AtlTraceVA(uint p0, sbyte* p1, int p2, uint p3, uint p4, sbyte* p5, sbyte* p6);

    /// <summary>
    /// Returns nonzero when the pointer cannot be read for up to the given length. IsValidString
    /// inverts that result and also treats null as invalid.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe partial int IsBadStringPtrA(sbyte* p0, uint p1);

    /// <summary>
    /// The increment and decrement calls are atomic and return the new value, so the caller can act
    /// on a count reaching zero without a race.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe partial int InterlockedDecrement(int* p0);

    /// <summary>
    /// GetStringManager returns this pointer unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe partial global::ATL.IAtlStringMgr* AfxGetStringManager();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe partial int InterlockedIncrement(int* p0);

    /// <summary>
    /// Returns the length that the formatted text would have, without the terminator. A buffer
    /// handed to vsprintf for the same format and arguments needs that length plus one byte.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int _vscprintf(sbyte* p0, sbyte* p1);

    /// <summary>
    /// FormatString calls this. It writes with no size limit, so the buffer must already be sized
    /// from _vscprintf.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int vsprintf(sbyte* p0, sbyte* p1, sbyte* p2);

    /// <summary>
    /// CopyCharsOverlapped calls this. It gives a correct result even when the two regions overlap,
    /// which SetString relies on when a string is assigned part of itself.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("libc")]
    public static extern unsafe void* memmove(void* p0, void* p1, uint p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void WinAppHelper(CWinApp* p0);

    /// <summary>
    /// Builds the application object in the given storage. The second argument is an ANSI name
    /// string.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [SpecialName]
    public static unsafe partial CWinApp* ConstructWinApp(CWinApp* p0, sbyte* p1);

    /// <summary>
    /// DestroyMailClosetApp calls this on the application object.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe partial void DestroyWinApp(CWinApp* p0);

    /// <summary>
    /// Runs the dialog modally and returns the code it was closed with.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe partial int DoModal(CDialog* p0);

    /// <summary>
    /// Shows a message box from text, style flags and a help context id, and returns the button the
    /// user chose.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int AfxMessageBox(sbyte* p0, uint p1, uint p2);

    /// <summary>
    /// A null argument asks MFC to use its default control container manager.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void AfxEnableControlContainer(COccManager* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int WinAppInitInstance(CWinApp* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void InitCommonControls();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void NativeRoutine1();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void NativeRoutine2();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void NativeRoutine3();

    /// <summary>
    /// Returns the running application object. McMainOnInitDialog asks it for every icon it puts on
    /// a button.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe partial CWinApp* AfxGetApp();

    /// <summary>
    /// Loads an icon by resource id. McMainOnInitDialog passes ids 129, 130, 132, 133 and 135.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe partial HICON__* LoadAppIcon(CWinApp* p0, uint p1);

    /// <summary>
    /// Builds a dialog from a template resource id and a parent window, which may be null.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [SpecialName]
    public static unsafe partial CDialog* ConstructDialog(CDialog* p0, uint p1, CWnd* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe partial void DestroyDialog(CDialog* p0);

    /// <summary>
    /// Each *DoDataExchange method calls this first, before it binds its own controls and values.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe partial void WndDoDataExchange(CWnd* p0, CDataExchange* p1);

    /// <summary>
    /// The flag chooses which of the window's two icon slots is set. McMainOnInitDialog calls it
    /// once with 1 and once with 0, with the same icon.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe partial HICON__* SetWindowIcon(CWnd* p0, HICON__* p1, int p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int AppendMenuItem(CMenu* p0, uint p1, uint p2, sbyte* p3);

    /// <summary>
    /// Returns the window's system menu. AppendMenuItem then adds entries to it by flags, command
    /// id and text.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CMenu* GetWndSystemMenu(CWnd* p0, int p1);

    /// <summary>
    /// McMainOnInitDialog runs this base step before it sets any icon, and ignores what it returns.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe partial int DialogOnInitDialog(CDialog* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DialogOnPaint(CDialog* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DestroyPaintDC(CPaintDC* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int DrawDCIcon(CDC* p0, int p1, int p2, HICON__* p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int RectWidth(CRect* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int RectHeight(CRect* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void GetWndClientRect(CWnd* p0, tagRECT* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [SpecialName]
    public static extern unsafe CRect* ConstructRect(CRect* p0);

    /// <summary>
    /// Returns a system metric for the index passed. The result is in pixels for size indices.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int GetSystemMetrics(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe HDC__* GetSafeHdc(CDC* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int SendWndMessage(CWnd* p0, uint p1, uint p2, int p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [SpecialName]
    public static extern unsafe CPaintDC* ConstructPaintDC(CPaintDC* p0, CWnd* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int IsWndIconic(CWnd* p0);

    /// <summary>
    /// Fills the version structure, whose size field must be set before the call. It returns zero
    /// on failure.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int GetVersionExA(_OSVERSIONINFOA* p0);

    /// <summary>
    /// InterlockedExchangePointer routes through this 32-bit exchange and returns the old value.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe partial int InterlockedExchange(int* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern uint GetACP();

    /// <summary>
    /// Called with a null buffer and length 0, it returns the size the locale string needs,
    /// terminator included.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int GetLocaleInfoA(uint p0, uint p1, sbyte* p2, int p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern uint GetThreadLocale();

    /// <summary>
    /// Resource access runs FindResourceA, then LoadResource, then LockResource for a pointer to
    /// the bytes; SizeofResource gives their count.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe HRSRC__* FindResourceA(HINSTANCE__* p0, sbyte* p1, sbyte* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint SizeofResource(HINSTANCE__* p0, HRSRC__* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* LockResource(void* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* LoadResource(HINSTANCE__* p0, HRSRC__* p1);

    /// <summary>
    /// FindStringResourceHandle returns this value unchanged, and LoadString stops with 0 when it
    /// is null.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe HINSTANCE__* AfxFindStringResourceHandle(uint p0);

    /// <summary>
    /// UTF-16 to multibyte conversion. GetBaseTypeLength calls it with a null output to get the
    /// byte count, and ConvertToBaseType calls it with a real buffer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe partial int WideCharToMultiByte(uint p0, uint p1, char* p2, int p3, sbyte* p4, int p5, sbyte* p6, int* p7);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [SpecialName]
    public static unsafe partial CButton* ConstructButton(CButton* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DestroyButton(CButton* p0);

    /// <summary>
    /// Ties a control id to a control member so that the member wraps the live window after the
    /// exchange.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe partial void DDX_Control(CDataExchange* p0, int p1, CWnd* p2);

    /// <summary>
    /// McMainOnInitDialog passes 0 to disable buttons. It returns the window's previous enabled
    /// state.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe partial int EnableWnd(CWnd* p0, int p1);

    /// <summary>
    /// Puts an icon on a button and returns the icon it had before.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe partial HICON__* SetButtonIcon(CButton* p0, HICON__* p1);

    /// <summary>
    /// BeginWaitCursor and EndWaitCursor must be paired around the slow work, Sleep included, or
    /// the wait cursor stays on.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void BeginWaitCursor(CCmdTarget* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void Sleep(uint p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void EndWaitCursor(CCmdTarget* p0);

    /// <summary>
    /// SetOleDate takes year, month and day, and SetOleTime takes hour, minute and second. Both
    /// return a nonzero-on-success status.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int SetOleDate(ATL.COleDateTime* p0, int p1, int p2, int p3);

    /// <summary>
    /// _mkdir, _access and _unlink return 0 on success and -1 on failure. _access tests a path with
    /// a mode argument.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int _mkdir(sbyte* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int _access(sbyte* p0, int p1);

    /// <summary>
    /// Bound to libc strcmp under the name _mbscmp, so StringCompare orders strings by raw byte
    /// values and takes no account of multibyte characters.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("libc", EntryPoint = "strcmp")]
    public static extern unsafe int _mbscmp(byte* p0, byte* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [SpecialName]
    public static unsafe partial CDateTimeCtrl* ConstructDateTimeCtrl(CDateTimeCtrl* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [SpecialName]
    public static unsafe partial CProgressCtrl* ConstructProgressCtrl(CProgressCtrl* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [SpecialName]
    public static unsafe partial CEdit* ConstructEdit(CEdit* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.COleDateTime* GetCurrentOleTime(ATL.COleDateTime* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DestroyEdit(CEdit* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DestroyProgressCtrl(CProgressCtrl* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DestroyDateTimeCtrl(CDateTimeCtrl* p0);

    /// <summary>
    /// DDX_Radio exchanges the index of the checked button in a group that starts at the given
    /// control id, as an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe partial void DDX_Radio(CDataExchange* p0, int p1, int* p2);

    /// <summary>
    /// DDX_Text copies between an edit control and a string member. The direction is set by the
    /// data-exchange object.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe partial void DDX_Text(CDataExchange* p0, int p1, global::ATL.CStringT* p2);

    /// <summary>
    /// DDX_DateTimeCtrl copies between a date-time picker and a date member.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe partial void DDX_DateTimeCtrl(CDataExchange* p0, int p1, global::ATL.COleDateTime* p2);

    /// <summary>
    /// DDX_Check exchanges a check box state as an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe partial void DDX_Check(CDataExchange* p0, int p1, int* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int SetDateTimeFormat(CDateTimeCtrl* p0, sbyte* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void SetWndText(CWnd* p0, sbyte* p1);

    /// <summary>
    /// Copies at most the given count and pads with NULs. No terminator is added when the source is
    /// at least that long.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* strncpy(sbyte* p0, sbyte* p1, uint p2);

    /// <summary>
    /// A folder browse runs SHBrowseForFolderA for an item list, then SHGetPathFromIDListA to turn
    /// it into a path; SHFree releases that list.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void SHFree(void* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int SHGetPathFromIDListA(_ITEMIDLIST* p0, sbyte* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe _ITEMIDLIST* SHBrowseForFolderA(_browseinfoA* p0);

    /// <summary>
    /// Returns the whole-day part of a date-time span.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int GetSpanDays(ATL.COleDateTimeSpan* p0);

    /// <summary>
    /// One SubtractDateTime overload gives the span between two dates, and the other gives a date
    /// moved back by a span.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.COleDateTimeSpan* SubtractDateTime(global::ATL.COleDateTime* p0, ATL.COleDateTimeSpan* p1, global::ATL.COleDateTime* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe global::ATL.COleDateTime* SubtractDateTime(global::ATL.COleDateTime* p0, global::ATL.COleDateTime* p1, ATL.COleDateTimeSpan p2);

    /// <summary>
    /// Sets a span from days, hours, minutes and seconds.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void SetDateTimeSpan(ATL.COleDateTimeSpan* p0, int p1, int p2, int p3, int p4);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int _unlink(sbyte* p0);

    /// <summary>
    /// The flags argument decides how the move behaves, for example whether an existing target file
    /// may be replaced.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int MoveFileExA(sbyte* p0, sbyte* p1, uint p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int SetOleTime(ATL.COleDateTime* p0, int p1, int p2, int p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int SetProgressPos(CProgressCtrl* p0, int p1);

    /// <summary>
    /// Takes the range bounds as shorts, so a range set through it stays within -32768 to 32767.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void SetProgressRange(CProgressCtrl* p0, short p1, short p2);

    /// <summary>
    /// Returns 0 both for the text "0" and for text with no leading digits, so callers cannot tell
    /// the two apart.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int atoi(sbyte* p0);

    /// <summary>
    /// Copies the window text into a string.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void GetWndText(CWnd* p0, global::ATL.CStringT* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int GetDateTimeField1(ATL.COleDateTime* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int GetDateTimeField2(ATL.COleDateTime* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int GetDateTimeField3(ATL.COleDateTime* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int GetDateTimeField4(ATL.COleDateTime* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int GetDateTimeField5(ATL.COleDateTime* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [SpecialName]
    public static extern unsafe ATL.COleDateTimeSpan* ConstructDateTimeSpan(ATL.COleDateTimeSpan* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [SpecialName]
    public static unsafe partial ATL.COleDateTime* ConstructOleDateTime(global::ATL.COleDateTime* p0);

    /// <summary>
    /// Plain byte comparison. It returns a negative, zero or positive value.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int strcmp(sbyte* p0, sbyte* p1);

    /// <summary>
    /// The third argument, when nonzero, makes the copy fail if the target already exists.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int CopyFileA(sbyte* p0, sbyte* p1, int p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int GetDateTimeField6(ATL.COleDateTime* p0);

    /// <summary>
    /// Both comparison results are marshaled as one byte with U1, to match a native one-byte bool
    /// return.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe bool CompareDateTime1(global::ATL.COleDateTime* p0, ATL.COleDateTime* p1);

    [return: MarshalAs(UnmanagedType.U1)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe bool CompareDateTime2(global::ATL.COleDateTime* p0, ATL.COleDateTime* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int TermWinModule(global::ATL._ATL_WIN_MODULE70* p0);

    /// <summary>
    /// Multibyte to UTF-16. Called with a null output buffer, it returns the needed length in
    /// characters.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int MultiByteToWideChar(uint p0, uint p1, sbyte* p2, int p3, char* p4, int p5);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int _resetstkoflw();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe char* wcscpy(char* p0, char* p1);

    /// <summary>
    /// TermCriticalSection calls this. The section must not be in use when it is deleted.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DeleteCriticalSection(_RTL_CRITICAL_SECTION* p0);

    /// <summary>
    /// DisconnectSmtp closes the connection's event handle with it and ignores the result.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe partial int CloseHandle(void* p0);

    /// <summary>
    /// LastErrorToHResult reads the thread's last error through this call.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static partial uint GetLastError();

    /// <summary>
    /// DestroyBstr frees the held string with this call.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe partial void SysFreeString(char* p0);

    /// <summary>
    /// Copies at most the given number of bytes of a multibyte string.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe byte* _mbsnbcpy(byte* p0, byte* p1, uint p2);

    /// <summary>
    /// WSAStartup and WSACleanup are paired per successful start. CleanupWsaStartup calls
    /// WSACleanup only while its started flag is set.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static partial int WSACleanup();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe partial int WSAStartup(ushort p0, WSAData* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void NativeRoutine4();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [SpecialName]
    public static unsafe partial CListCtrl* ConstructListCtrl(CListCtrl* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DestroyListCtrl(CListCtrl* p0);

    /// <summary>
    /// Inserts a list-view column described by the column structure at the given index, and returns
    /// the column's index or -1.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int InsertListColumn(CListCtrl* p0, int p1, tagLVCOLUMNA* p2);

    /// <summary>
    /// Inserts a row and returns its index or -1. SetListItem changes an existing row, and
    /// DeleteAllListItems clears all rows.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int InsertListItem(CListCtrl* p0, tagLVITEMA* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int SetListItem(CListCtrl* p0, tagLVITEMA* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int DeleteAllListItems(CListCtrl* p0);

    /// <summary>
    /// Sets year, month, day, hour, minute and second at once.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int SetOleDateTime(ATL.COleDateTime* p0, int p1, int p2, int p3, int p4, int p5, int p6);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int SetDateTimeCtrlTime(CDateTimeCtrl* p0, ATL.COleDateTime* p1);

    /// <summary>
    /// Returns 0 when the formatted text with its terminator does not fit the buffer. The buffer
    /// contents are then undefined.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint strftime(sbyte* p0, uint p1, sbyte* p2, tm* p3);

    /// <summary>
    /// Splits an OLE date number into its calendar parts.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int VarUdateFromDate(double p0, uint p1, UDATE* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int GetDateTimeField7(ATL.COleDateTime* p0);

    /// <summary>
    /// Returns a value greater than 32 on success, as a handle-typed result.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe HINSTANCE__* ShellExecuteA(HWND__* p0, sbyte* p1, sbyte* p2, sbyte* p3, sbyte* p4, int p5);

    /// <summary>
    /// fopen returns null on failure. fgetc returns an int so that EOF (-1) stays distinct from
    /// byte 255.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int fclose(_iobuf* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int fputc(int p0, _iobuf* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int fgetc(_iobuf* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe _iobuf* fopen(sbyte* p0, sbyte* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int SetListItemValue(CListCtrl* p0, int p1, int p2);

    /// <summary>
    /// Fills the status structure and returns 0, or -1 when the path cannot be examined.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int _stat(sbyte* p0, _stat* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("libc", EntryPoint = "malloc")]
    public static extern unsafe void* @new(uint p0);

    /// <summary>
    /// Writes the host name into a buffer of the given length.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int gethostname(sbyte* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int strncmp(sbyte* p0, sbyte* p1, uint p2);

    /// <summary>
    /// The two int flags choose manual reset and initial signaled state. The last argument is an
    /// optional name.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* CreateEventA(_SECURITY_ATTRIBUTES* p0, int p1, int p2, sbyte* p3);

    /// <summary>
    /// Bound to libc close under the name closesocket, so DisconnectSmtp closes the socket number
    /// as a plain file descriptor.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("libc", EntryPoint = "close")]
    public static extern int closesocket(uint p0);

    /// <summary>
    /// libc shutdown. DisconnectSmtp passes 2, which stops both directions in both the POSIX and
    /// the Winsock numbering.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("libc")]
    public static extern int shutdown(uint p0, int p1);

    /// <summary>
    /// Event-based socket waiting pairs WSACreateEvent with WSAEventSelect, waits with
    /// WaitForSingleObject, reads which events fired with WSAEnumNetworkEvents, and ends with
    /// WSACloseEvent.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int WSACloseEvent(void* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int WSAEnumNetworkEvents(uint p0, void* p1, _WSANETWORKEVENTS* p2);

    /// <summary>
    /// The timeout is in milliseconds. The returned code tells a signal apart from a timeout or a
    /// failure.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint WaitForSingleObject(void* p0, uint p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int WSAGetLastError();

    /// <summary>
    /// Connects the socket to the address; the buffer and quality-of-service arguments may be null.
    /// Its failure detail comes from WSAGetLastError.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int WSAConnect(uint p0, sockaddr* p1, int p2, _WSABUF* p3, _WSABUF* p4, _QualityOfService* p5, _QualityOfService* p6);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int WSAEventSelect(uint p0, void* p1, int p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* WSACreateEvent();

    /// <summary>
    /// Returns the socket as a uint.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint WSASocketA(int p0, int p1, int p2, _WSAPROTOCOL_INFOA* p3, uint p4, uint p5);

    /// <summary>
    /// Each successful LoadLibraryA should be matched by one FreeLibrary on the handle it returned.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int FreeLibrary(HINSTANCE__* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe HINSTANCE__* LoadLibraryA(sbyte* p0);

    /// <summary>
    /// Appends with no bound, so the destination must already have room for both strings and the
    /// terminator.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* strcat(sbyte* p0, sbyte* p1);

    /// <summary>
    /// Returns the path length. A result larger than the buffer size means the buffer was too small
    /// and gives the size needed.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint GetSystemDirectoryA(sbyte* p0, uint p1);

    /// <summary>
    /// Returns text in a buffer that the next call reuses, so the result must be copied before
    /// calling again.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* inet_ntoa(in_addr p0);

    /// <summary>
    /// htonl, htons and ntohs convert between host and network byte order for addresses and ports.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern uint htonl(uint p0);

    /// <summary>
    /// Both servent lookups report the port in network byte order, and both return null when
    /// nothing is found.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe servent* getservbyname(sbyte* p0, sbyte* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern ushort htons(ushort p0);

    /// <summary>
    /// The third argument is the number base. The second, when not null, receives where parsing
    /// stopped.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint strtoul(sbyte* p0, sbyte** p1, int p2);

    /// <summary>
    /// Allocates a zeroed array of count times size bytes.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* calloc(uint p0, uint p1);

    /// <summary>
    /// libc inet_addr. WspiapiParseV4Address treats its all-ones return as failure.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("libc")]
    public static extern unsafe uint inet_addr(sbyte* p0);

    /// <summary>
    /// Host lookups return null on failure. A successful result points into storage that the next
    /// lookup can overwrite.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe hostent* gethostbyname(sbyte* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* strchr(sbyte* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe hostent* gethostbyaddr(sbyte* p0, int p1, int p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe servent* getservbyport(int p0, sbyte* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern ushort ntohs(ushort p0);

    /// <summary>
    /// The third argument is the radix. The buffer must hold every digit, a sign and the
    /// terminator.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* _itoa(int p0, sbyte* p1, int p2);

    /// <summary>
    /// Overlapped ReadFile and WriteFile can finish later; GetOverlappedResult with a nonzero wait
    /// flag blocks until the byte count is known.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int GetOverlappedResult(void* p0, _OVERLAPPED* p1, uint* p2, int p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int ReadFile(void* p0, void* p1, uint p2, uint* p3, _OVERLAPPED* p4);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int WriteFile(void* p0, void* p1, uint p2, uint* p3, _OVERLAPPED* p4);

    /// <summary>
    /// isspace and tolower accept EOF or a value in the unsigned char range. A negative signed byte
    /// passed directly is outside that range.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int isspace(int p0);

    /// <summary>
    /// RaiseNativeException passes zero arguments and a null argument array here.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void RaiseException(uint p0, uint p1, uint p2, uint* p3);

    /// <summary>
    /// Exchanges an IP address control with a uint member.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe partial void DDX_IPAddress(CDataExchange* p0, int p1, uint* p2);

    /// <summary>
    /// Copies one line of an edit control into a buffer whose size is the last argument, and
    /// returns the number of characters copied.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int GetEditLine(CEdit* p0, int p1, sbyte* p2, int p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CWnd* GetWndDlgItem(CWnd* p0, int p1);

    /// <summary>
    /// Reads or writes a string through the archive. The int argument is passed unchanged to the
    /// native routine.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void SerializeString(CArchive* p0, global::ATL.CStringT* p1, int p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [SpecialName]
    public static unsafe partial CComboBox* ConstructComboBox(CComboBox* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DestroyComboBox(CComboBox* p0);

    /// <summary>
    /// DDX_CBString exchanges the text of a combo box with a string member.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe partial void DDX_CBString(CDataExchange* p0, int p1, global::ATL.CStringT* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int tolower(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int GetDateTimeField8(ATL.COleDateTime* p0);

    /// <summary>
    /// Returns the selected index, or a negative value when nothing is selected.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int GetComboCurSel(CComboBox* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DestroyFileDialog(CFileDialog* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe global::ATL.CStringT* GetFileDialogPathName(CFileDialog* p0, global::ATL.CStringT* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int FileDialogDoModal(CFileDialog* p0);

    /// <summary>
    /// Builds a file dialog from an open-or-save flag, a default extension, a file name, flags, a
    /// filter, a parent and a size value.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [SpecialName]
    public static extern unsafe CFileDialog* ConstructFileDialog(CFileDialog* p0, int p1, sbyte* p2, sbyte* p3, uint p4, sbyte* p5, CWnd* p6, uint p7);

    /// <summary>
    /// SysStringByteLen and SysAllocStringByteLen work with a byte length, so the string can hold
    /// data that is not UTF-16 text.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe partial uint SysStringByteLen(char* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe partial char* SysAllocStringByteLen(sbyte* p0, uint p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int rename(sbyte* p0, sbyte* p1);

    /// <summary>
    /// Returns text in a shared static buffer that ends in a newline.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* asctime(tm* p0);

    /// <summary>
    /// _time64 gets the current time as a 64-bit count, and _localtime64 converts it into a shared
    /// tm that the next call overwrites.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe tm* _localtime64(long* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe long _time64(long* p0);

    /// <summary>
    /// Directory listing runs _findfirst, which returns -1 when nothing matches, then _findnext
    /// until it fails, then _findclose on the handle.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int _findclose(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int _rmdir(sbyte* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int _findnext(int p0, _finddata_t* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int _findfirst(sbyte* p0, _finddata_t* p1);

    /// <summary>
    /// Returns null when the variable is not set. The returned text must not be changed or freed.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* getenv(sbyte* p0);

    /// <summary>
    /// Same conversion as the char overload, taking UTF-16 input as ushort. Module's ushort string
    /// helpers use this one.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe partial int WideCharToMultiByte(uint p0, uint p1, ushort* p2, int p3, sbyte* p4, int p5, sbyte* p6, int* p7);

    /// <summary>
    /// The recordset and table-definition constructors both take the database they belong to.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [SpecialName]
    public static extern unsafe CDaoRecordset* ConstructDaoRecordset(CDaoRecordset* p0, CDaoDatabase* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [SpecialName]
    public static extern unsafe CDaoTableDef* ConstructDaoTableDef(CDaoTableDef* p0, CDaoDatabase* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [SpecialName]
    public static unsafe partial CDaoDatabase* ConstructDaoDatabase(CDaoDatabase* p0, CDaoWorkspace* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* AllocateObjectMemory(uint p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void CoUninitialize();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DestroyOleVariant(COleVariant* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [SpecialName]
    public static extern unsafe COleVariant* ConstructOleVariant(COleVariant* p0);

    /// <summary>
    /// AssignOleVariant stores a date or an int in the variant and returns the variant for
    /// chaining.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe COleVariant* AssignOleVariant(COleVariant* p0, ATL.COleDateTime* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe COleVariant* AssignOleVariant(COleVariant* p0, int p1);

    /// <summary>
    /// Adds a field to a table definition from a name, a type code, a size and an attributes value.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void CreateTableField(CDaoTableDef* p0, sbyte* p1, short p2, int p3, int p4);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int RecordsetCheck1(CDaoRecordset* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.COleDateTime* AssignVariantToDateTime(global::ATL.COleDateTime* p0, tagVARIANT* p1);

    /// <summary>
    /// The two find calls search the recordset with a criteria string and return nonzero when a
    /// record matches.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int RecordsetFind1(CDaoRecordset* p0, sbyte* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int RecordsetFind2(CDaoRecordset* p0, sbyte* p1);

    /// <summary>
    /// McDBIsOpen reduces this result to a bool.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe partial int IsDaoDatabaseOpen(CDaoDatabase* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void SetRecordsetField(CDaoRecordset* p0, sbyte* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void SetRecordsetFieldValue(CDaoRecordset* p0, sbyte* p1, sbyte* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int RecordsetCheck2(CDaoRecordset* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void RecordsetAction1(CDaoRecordset* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void RecordsetAction2(CDaoRecordset* p0);

    /// <summary>
    /// With a unique number of 0, the call picks a name, creates the file and writes the path into
    /// the output buffer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint GetTempFileNameA(sbyte* p0, sbyte* p1, uint p2, sbyte* p3);

    /// <summary>
    /// Splits a path into drive, directory, name and extension. A null output pointer skips that
    /// part.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void _splitpath(sbyte* p0, sbyte* p1, sbyte* p2, sbyte* p3, sbyte* p4);

    /// <summary>
    /// The three outputs receive byte counts: free space for the caller, total size and total free
    /// space.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int GetDiskFreeSpaceExA(sbyte* p0, _ULARGE_INTEGER* p1, _ULARGE_INTEGER* p2, _ULARGE_INTEGER* p3);

    /// <summary>
    /// stricmp and strnicmp compare without regard to case. The n variant stops after the given
    /// count.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int strnicmp(sbyte* p0, sbyte* p1, uint p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int stricmp(sbyte* p0, sbyte* p1);

    /// <summary>
    /// Reads up to one byte less than the size, keeps the newline and adds a terminator. It returns
    /// null at end of file.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* fgets(sbyte* p0, int p1, _iobuf* p2);

    /// <summary>
    /// Converts one two-byte JIS code to its Shift-JIS code. JisToSjis calls it once for each
    /// output byte pair.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static partial uint _mbcjistojms(uint p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern uint _WinMainCRTStartup();
}
