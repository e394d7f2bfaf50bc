/*
 * Reimplements pieces of ATL CString, the std::basic_string small-buffer scheme, COM smart
 * pointers and wide-to-narrow conversion buffers by reading fixed byte offsets in raw memory, next
 * to the native Win32, C runtime, MFC, DAO and C++ exception entry points it calls. A
 * CSimpleStringT is a single 32-bit word pointing at its characters; a 16-byte header sits just
 * before them, with the length at offset 4, the capacity at 8 and a share or lock count at 12.
 * Every write goes through GetBuffer and PrepareWrite, which may fork or reallocate, and the
 * length is then set with SetLength. A basic_string keeps its size at offset 20 and its capacity
 * at 24, and holds either inline characters or a heap pointer at offset 4. The mail helpers
 * convert JIS text to Shift-JIS and let callers walk address arrays inside McMailParse with an
 * index cursor.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal unsafe partial class Module
{
	/// <summary>
	/// Each extern here has no managed body: MethodImplOptions.Unmanaged marks it as native and
	/// PreserveSig returns the native result unchanged, so a failure shows only in the return
	/// value, in GetLastError or as a native throw.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void InitDao();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void AfxDaoTerm();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static unsafe partial int CloseHandle(void* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern ATL.COleDateTime* GetCurrentDateTime(ATL.COleDateTime* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern sbyte* strtok(sbyte* p0, sbyte* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int ReadFile(void* p0, void* p1, uint p2, uint* p3, _OVERLAPPED* p4);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void* CreateFileA(sbyte* p0, uint p1, uint p2, _SECURITY_ATTRIBUTES* p3, uint p4, uint p5, void* p6);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void Sleep(uint p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int WaitNamedPipeA(sbyte* p0, uint p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int strcmp(sbyte* p0, sbyte* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SpecialName]
	[SuppressUnmanagedCodeSecurity]
	public static extern ATL.COleDateTime* DateTimeCtor(ATL.COleDateTime* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int fclose(_iobuf* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern sbyte* asctime(tm* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern tm* _localtime64(long* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern long _time64(long* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern _iobuf* fopen(sbyte* p0, sbyte* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int _mkdir(sbyte* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int _access(sbyte* p0, int p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int GetVersionExA(_OSVERSIONINFOA* p0);

	/// <summary>
	/// InterlockedExchangePointer below sends pointer swaps through this int version.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static unsafe partial int InterlockedExchange(int* p0, int p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern uint GetACP();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int GetLocaleInfoA(uint p0, uint p1, sbyte* p2, int p3);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern uint GetThreadLocale();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static partial void AfxThrowOleException(int p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static partial void AfxThrowMemoryException();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void AtlTraceVA(uint p0, sbyte* p1, int p2, uint p3, uint p4, sbyte* p5, sbyte* p6);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static unsafe partial int IsBadStringPtrA(sbyte* p0, uint p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static unsafe partial int InterlockedDecrement(int* p0);

	/// <summary>
	/// strlen, memcpy, memmove, malloc, free and memset are bound by DllImport to libc; the helpers
	/// below use memcpy where source and destination cannot overlap and memmove where they can.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("libc")]
	public static extern uint strlen(sbyte* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static unsafe partial ATL.IAtlStringMgr* AfxGetStringManager();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static unsafe partial int InterlockedIncrement(int* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int _vscprintf(sbyte* p0, sbyte* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int vsprintf(sbyte* p0, sbyte* p1, sbyte* p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("libc")]
	public static extern void* memcpy(void* p0, void* p1, uint p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("libc")]
	public static extern void* memmove(void* p0, void* p1, uint p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static unsafe partial int WideCharToMultiByte(uint p0, uint p1, char* p2, int p3, sbyte* p4, int p5, sbyte* p6, int* p7);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void LockitDtor(std._Lockit* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SpecialName]
	[SuppressUnmanagedCodeSecurity]
	public static extern std._Lockit* LockitCtor(std._Lockit* p0, int p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static partial uint GetVersion();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int MultiByteToWideChar(uint p0, uint p1, sbyte* p2, int p3, char* p4, int p5);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern uint GetEnvironmentVariableA(sbyte* p0, sbyte* p1, uint p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int CompareStringA(uint p0, uint p1, sbyte* p2, int p3, sbyte* p4, int p5);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static partial int lstrlenW(char* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int _resetstkoflw();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int GetStringTypeExA(uint p0, uint p1, sbyte* p2, int p3, ushort* p4);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int lstrcmpiA(sbyte* p0, sbyte* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern char* wcscpy(char* p0, char* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int lstrlenA(sbyte* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern sbyte* CharLowerA(sbyte* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern sbyte* CharUpperA(sbyte* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static unsafe partial uint SysStringByteLen(char* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static unsafe partial char* SysAllocStringByteLen(sbyte* p0, uint p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static partial int VariantCopy(tagVARIANT* p0, tagVARIANT* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("libc")]
	public static extern void* malloc(uint p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("libc")]
	public static extern void free(void* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static partial void ThrowOutOfRange(std._String_base* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static partial uint GetLastError();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static partial void ThrowLengthError(std._String_base* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("libc", EntryPoint = "free")]
	public static extern void delete(void* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void __CxxUnregisterExceptionObject(void* p0, int p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int __CxxRegisterExceptionObject(void* p0, void* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int __CxxQueryExceptionSize();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int __CxxDetectRethrow(void* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void* DebugNew(uint p0, std._DebugHeapTag_t* p1, sbyte* p2, int p3);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("libc", EntryPoint = "malloc")]
	public static extern void* @new(uint p0);

	/// <summary>
	/// Constructor-style externs like this take the storage to construct as their first argument
	/// and the owning DAO object as their second.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SpecialName]
	[SuppressUnmanagedCodeSecurity]
	public static extern CDaoRecordset* RecordsetCtor(CDaoRecordset* p0, CDaoDatabase* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SpecialName]
	[SuppressUnmanagedCodeSecurity]
	public static extern CDaoTableDef* TableDefCtor(CDaoTableDef* p0, CDaoDatabase* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SpecialName]
	[SuppressUnmanagedCodeSecurity]
	public static partial CDaoDatabase* DatabaseCtor(CDaoDatabase* p0, CDaoWorkspace* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void* AllocateArray(uint p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void CoUninitialize();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void OleVariantDtor(COleVariant* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SpecialName]
	[SuppressUnmanagedCodeSecurity]
	public static extern COleVariant* OleVariantCtor(COleVariant* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern COleVariant* OleVariantAssign(COleVariant* p0, ATL.COleDateTime* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern COleVariant* OleVariantAssign(COleVariant* p0, int p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void CreateField(CDaoTableDef* p0, sbyte* p1, short p2, int p3, int p4);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int RecordsetIsOpen(CDaoRecordset* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int GetYear(ATL.COleDateTime* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int GetMonth(ATL.COleDateTime* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int GetDay(ATL.COleDateTime* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int GetHour(ATL.COleDateTime* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int GetMinute(ATL.COleDateTime* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int GetSecond(ATL.COleDateTime* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern ATL.COleDateTime* DateTimeFromVariant(ATL.COleDateTime* p0, tagVARIANT* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int RecordsetFindFirst(CDaoRecordset* p0, sbyte* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int RecordsetFindNext(CDaoRecordset* p0, sbyte* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static partial int DatabaseIsOpen(CDaoDatabase* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void RecordsetOpen(CDaoRecordset* p0, sbyte* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void RecordsetSetFieldValue(CDaoRecordset* p0, sbyte* p1, sbyte* p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int RecordsetIsEof(CDaoRecordset* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void RecordsetMoveNext(CDaoRecordset* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void RecordsetClose(CDaoRecordset* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static unsafe partial int WideCharToMultiByte(uint p0, uint p1, ushort* p2, int p3, sbyte* p4, int p5, sbyte* p6, int* p7);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int strncmp(sbyte* p0, sbyte* p1, uint p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int strnicmp(sbyte* p0, sbyte* p1, uint p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int stricmp(sbyte* p0, sbyte* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern sbyte* strcpy(sbyte* p0, sbyte* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern sbyte* fgets(sbyte* p0, int p1, _iobuf* p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern sbyte* strncpy(sbyte* p0, sbyte* p1, uint p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static partial uint _mbcjistojms(uint p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern sbyte* strcat(sbyte* p0, sbyte* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SpecialName]
	[SuppressUnmanagedCodeSecurity]
	public static extern CObject* ObjectCtor(CObject* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void AfxThrowInvalidArgException();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int AfxAssertFailedLine(sbyte* p0, int p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void ObjectDtor(CObject* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void ObjectDelete(void* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void AfxAssertValidObject(CObject* p0, sbyte* p1, int p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void SerializeStrings(CArchive* p0, ATL.CStringT* p1, int p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern uint ArchiveReadCount(CArchive* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void ArchiveWriteCount(CArchive* p0, uint p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int ArchiveIsStoring(CArchive* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void ObjectSerialize(CObject* p0, CArchive* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int GetDumpDepth(CDumpContext* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern CDumpContext* DumpWrite(CDumpContext* p0, int p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern CDumpContext* DumpWrite(CDumpContext* p0, sbyte* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void ObjectDump(CObject* p0, CDumpContext* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int AfxIsValidAddress(void* p0, uint p1, int p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void ObjectAssertValid(CObject* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void DebugDelete(void* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void* DebugNew(uint p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("libc")]
	public static extern void* memset(void* p0, int p1, uint p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void* DebugNew(uint p0, sbyte* p1, int p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern uint ArchiveRead(CArchive* p0, void* p1, uint p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void ArchiveWrite(CArchive* p0, void* p1, uint p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern uint _mainCRTStartup();

	/// <summary>
	/// Copy-assigns through the CSimpleStringT base and returns the target for chaining;
	/// SimpleAssign decides whether to share or to copy.
	/// </summary>
	public static ATL.CStringT* AssignString(ATL.CStringT* p, ATL.CStringT* strSrc)
	{
		SimpleAssign((ATL.CSimpleStringT*)p, (ATL.CSimpleStringT*)strSrc);
		return p;
	}

	public static ATL.CStringT* AppendString(ATL.CStringT* p, sbyte* pszSrc)
	{
		SimpleAppend((ATL.CSimpleStringT*)p, pszSrc);
		return p;
	}

	public static ATL.CSimpleStringT* SimpleAssign(ATL.CSimpleStringT* p, ATL.CSimpleStringT* strSrc)
	{
		ATL.CStringData* sourceData = GetData(strSrc);
		ATL.CStringData* oldData = GetData(p);
		// Equal headers mean both strings already use the same storage, so nothing changes, and
		// that includes assigning a string to itself.
		if (sourceData != oldData)
		{
			// A locked target, or headers whose first words differ, forces a real character copy
			// into the target's own buffer. Otherwise the source header is shared through
			// CloneData.
			if (IsLocked(oldData) || *(int*)sourceData != *(int*)oldData)
			{
				SetString(p, GetString(strSrc), GetLength(strSrc));
			}
			else
			{
				// The target gives up its old header through ReleaseData, and Attach points its
				// single word at the character area 16 bytes past the cloned header.
				ATL.CStringData* newData = CloneData(sourceData);
				ReleaseData(oldData);
				Attach(p, newData);
			}
		}
		return p;
	}

	public static ATL.CSimpleStringT* SimpleAppend(ATL.CSimpleStringT* p, sbyte* pszSrc)
	{
		Append(p, pszSrc);
		return p;
	}

	/// <summary>
	/// A null source gets length 0 from StringLength, so no characters are appended.
	/// </summary>
	public static void Append(ATL.CSimpleStringT* p, sbyte* pszSrc)
	{
		Append(p, pszSrc, StringLength(pszSrc));
	}

	public static void Append(ATL.CSimpleStringT* p, sbyte* pszSrc, int nLength)
	{
		// The offset is unsigned, so a source below the buffer wraps to a huge value and fails the
		// test below; only a source inside the current text counts as aliasing.
		uint offset = (uint)(pszSrc - GetString(p));
		uint oldLength = (uint)GetLength(p);
		int newLength = (int)oldLength + nLength;
		// GetBuffer may fork or reallocate, so any pointer into the old buffer can be stale after
		// this call.
		sbyte* buffer = GetBuffer(p, newLength);
		// Rebasing onto the new buffer keeps self-appends working. Appending a 5-character string
		// to itself gives offset 0, so pszSrc becomes buffer + 0 and 5 characters are copied to
		// buffer + 5.
		if (offset <= oldLength)
		{
			pszSrc = buffer + (int)offset;
		}
		CopyChars(buffer + (int)oldLength, pszSrc, nLength);
		// The new length is recorded only after the characters are in place.
		SetLength(p, newLength);
	}

	/// <summary>
	/// memcpy needs non-overlapping ranges; when the source may lie in the destination buffer, use
	/// CopyCharsOverlapped.
	/// </summary>
	public static void CopyChars(sbyte* pchDest, sbyte* pchSrc, int nChars)
	{
		memcpy(pchDest, pchSrc, (uint)nChars);
	}

	public static int StringLength(sbyte* psz)
	{
		// A null pointer counts as length 0 and never reaches strlen.
		return psz == null ? 0 : (int)strlen(psz);
	}

	/// <summary>
	/// The string's word holds the address of its characters, not of the header; GetData subtracts
	/// 16 to get back to the header.
	/// </summary>
	public static void Attach(ATL.CSimpleStringT* p, ATL.CStringData* pData)
	{
		*(int*)p = (int)GetDataBuffer(pData);
	}

	public static void* GetDataBuffer(ATL.CStringData* p)
	{
		// Characters start right after the 16-byte header, so a header at 0x1000 gives characters
		// at 0x1010.
		return (void*)((nint)p + 16);
	}

	public static void ThrowMemoryException()
	{
		// AllocateHeap, W2AInit and BstrCopyCtor pass this same HRESULT to AtlThrow when an
		// allocation fails.
		AtlThrow(-2147024882);
	}

	public static sbyte* GetString(ATL.CSimpleStringT* p)
	{
		// Reads the character pointer straight from the string's word, with no header or length
		// check.
		return (sbyte*)*(int*)p;
	}

	public static int GetLength(ATL.CSimpleStringT* p)
	{
		// The length is the 32-bit field at offset 4 of the header that GetData locates.
		return *(int*)((nint)GetData(p) + 4);
	}

	public static void SetString(ATL.CSimpleStringT* p, sbyte* pszSrc, int nLength)
	{
		// A zero length empties the string before the null check, so (null, 0) is accepted while
		// (null, 5) throws through AtlThrow.
		if (nLength == 0)
		{
			Empty(p);
			return;
		}
		if (pszSrc == null)
		{
			AtlThrow(-2147024809);
		}
		uint oldLength = (uint)GetLength(p);
		// As in Append, the unsigned offset is small only when pszSrc points into the current
		// text, for example when a string is assigned its own tail.
		uint offset = (uint)(pszSrc - GetString(p));
		sbyte* buffer = GetBuffer(p, nLength);
		// An aliased source is read again at the same offset in the possibly moved buffer, and
		// memmove copes with the overlap. Keeping characters 3..9 of a 10-character string moves 7
		// bytes from buffer + 3 to buffer.
		if (offset <= oldLength)
		{
			CopyCharsOverlapped(buffer, buffer + (int)offset, nLength);
		}
		else
		{
			CopyChars(buffer, pszSrc, nLength);
		}
		SetLength(p, nLength);
	}

	/// <summary>
	/// memmove copies correctly even when the two ranges overlap, which the aliased case in
	/// SetString needs.
	/// </summary>
	public static void CopyCharsOverlapped(sbyte* pchDest, sbyte* pchSrc, int nChars)
	{
		memmove(pchDest, pchSrc, (uint)nChars);
	}

	/// <summary>
	/// A negative count at offset 12 marks the header as locked; SimpleAssign then copies
	/// characters and does not share the header.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	public static bool IsLocked(ATL.CStringData* p)
	{
		return *(int*)((nint)p + 12) < 0;
	}

	public static ATL.CStringData* GetData(ATL.CSimpleStringT* p)
	{
		// Reverses Attach: the string's word minus 16 is the header address.
		return (ATL.CStringData*)(*(int*)p - 16);
	}

	public static int FormatToBuffer(sbyte* pszBuffer, sbyte* pszFormat, sbyte* args)
	{
		// vsprintf takes no destination size, so the buffer must hold at least
		// GetFormattedLength(format, args) + 1 bytes.
		return vsprintf(pszBuffer, pszFormat, args);
	}

	public static sbyte* GetBuffer(ATL.CSimpleStringT* p, int nMinBufferLength)
	{
		return PrepareWrite(p, nMinBufferLength);
	}

	public static sbyte* PrepareWrite(ATL.CSimpleStringT* p, int nLength)
	{
		ATL.CStringData* data = GetData(p);
		// shared is negative only when the count at offset 12 is above 1. A negative (locked)
		// count makes it positive, so locking never causes a fork here.
		int shared = 1 - *(int*)((nint)data + 12);
		// tooShort is negative when the capacity at offset 8 is below the requested length.
		int tooShort = *(int*)((nint)data + 8) - nLength;
		// OR-ing the two ints gives a negative result if either sign bit is set, so one test
		// covers both cases. Count 1, capacity 10 and request 20 give 0 | -10 < 0 and call
		// PrepareWrite2; count 1, capacity 32 and request 20 give 0 | 12 and return the current
		// buffer.
		if ((shared | tooShort) < 0)
		{
			PrepareWrite2(p, nLength);
		}
		// The pointer is read again after PrepareWrite2 because Fork or Reallocate can move the
		// characters.
		return (sbyte*)*(int*)p;
	}

	public static void PrepareWrite2(ATL.CSimpleStringT* p, int nLength)
	{
		ATL.CStringData* data = GetData(p);
		// The request is raised to at least the current length, so forking or growing never cuts
		// off existing text.
		if (*(int*)((nint)data + 4) > nLength)
		{
			nLength = *(int*)((nint)data + 4);
		}
		// A shared header is always forked into a private copy of at least nLength, even when its
		// capacity is already big enough.
		if (IsShared(data))
		{
			Fork(p, nLength);
		}
		else if (*(int*)((nint)data + 8) < nLength)
		{
			int newLength = *(int*)((nint)data + 8);
			// Capacities above 1024 grow by 1024 and smaller ones double; a larger request wins.
			// Capacity 100 asked for 150 gives 200, 2000 asked for 2100 gives 3024, and 10 asked
			// for 50 gives 20, which is then raised to 50.
			newLength = newLength > 1024 ? newLength + 1024 : newLength * 2;
			if (newLength < nLength)
			{
				newLength = nLength;
			}
			Reallocate(p, newLength);
		}
	}

	/// <summary>
	/// A count above 1 means more than one string uses this header; 1 means a single owner and a
	/// negative count means locked.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	public static bool IsShared(ATL.CStringData* p)
	{
		return *(int*)((nint)p + 12) > 1;
	}

	public static int GetFormattedLength(sbyte* pszFormat, sbyte* args)
	{
		// _vscprintf returns the formatted length without the terminator, which is used to size a
		// FormatToBuffer destination.
		return _vscprintf(pszFormat, args);
	}

	public static void TraceV(ATL.CTrace* p, sbyte* pszFileName, int nLine, uint dwCategory, uint nLevel, sbyte* pszFmt, sbyte* args)
	{
		// Passes the 32-bit field at offset 4 of the CTrace object as AtlTraceVA's first argument;
		// the other arguments go through unchanged.
		AtlTraceVA((uint)*(int*)((nint)p + 4), pszFileName, nLine, dwCategory, nLevel, pszFmt, args);
	}

	/// <summary>
	/// Stores the file name pointer at offset 0 and the line number at offset 4; only the pointer
	/// is kept, so the name's storage must outlive this object.
	/// </summary>
	[SpecialName]
	public static ATL.CTraceFileAndLineInfo* TraceFileAndLineInfoCtor(ATL.CTraceFileAndLineInfo* p, sbyte* pszFileName, int nLineNo)
	{
		*(int*)p = (int)pszFileName;
		*(int*)((nint)p + 4) = nLineNo;
		return p;
	}

	public static uint GetCategory(ATL.CTraceCategory* p)
	{
		return (uint)*(int*)p;
	}

	public static int IsValidString(sbyte* psz, uint nMaxLength)
	{
		// Returns 1 only for a non-null pointer for which IsBadStringPtrA returns 0 over up to
		// nMaxLength characters; a null pointer gives 0 without that call.
		return psz != null && IsBadStringPtrA(psz, nMaxLength) == 0 ? 1 : 0;
	}

	[SpecialName]
	public static ATL.CStringT* StringCtor(ATL.CStringT* p, ATL.CStringT* strSrc)
	{
		SimpleStringCtor((ATL.CSimpleStringT*)p, (ATL.CSimpleStringT*)strSrc);
		return p;
	}

	[SpecialName]
	public static ATL.CSimpleStringT* SimpleStringCtor(ATL.CSimpleStringT* p, ATL.CSimpleStringT* strSrc)
	{
		// The new string starts on the source's header as CloneData returns it, and Attach stores
		// its character address; this path makes no lock check.
		ATL.CStringData* data = CloneData(GetData(strSrc));
		Attach(p, data);
		return p;
	}

	public static void SimpleStringDtor(ATL.CSimpleStringT* p)
	{
		// Destruction only releases the header; whether any memory is freed then depends on
		// ReleaseData.
		ReleaseData(GetData(p));
	}

	public static ATL.CStringT* AssignString(ATL.CStringT* p, sbyte* pszSrc)
	{
		SimpleAssign((ATL.CSimpleStringT*)p, pszSrc);
		return p;
	}

	public static ATL.CSimpleStringT* SimpleAssign(ATL.CSimpleStringT* p, sbyte* pszSrc)
	{
		SetString(p, pszSrc);
		return p;
	}

	public static void SetString(ATL.CSimpleStringT* p, sbyte* pszSrc)
	{
		// A null pointer gets length 0 from StringLength, so assigning null empties the string and
		// does not throw.
		SetString(p, pszSrc, StringLength(pszSrc));
	}

	public static ATL.IAtlStringMgr* GetStringManager()
	{
		return AfxGetStringManager();
	}

	public static ATL.CStringT* AssignString(ATL.CStringT* p, char* pszSrc)
	{
		// GetConvertedLength counts the terminator through the -1 source length, then subtracts 1;
		// L"abc" gives 4 - 1 = 3.
		int length = pszSrc != null ? GetConvertedLength(pszSrc) : 0;
		// A null source, or one that converts to nothing, empties the string. Otherwise the buffer
		// is grown to the converted length and filled in place, and SetLength records the length.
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

	public static int GetConvertedLength(char* pszSource)
	{
		// A failed size query returns 0, which gives -1 here, and the AssignString overloads treat
		// that like an empty source.
		return WideCharToMultiByte(ThreadCodePage(), 0u, pszSource, -1, null, 0, null, null) - 1;
	}

	public static uint ThreadCodePage()
	{
		// Always returns 3, and every wide-to-narrow conversion in this class passes that value as
		// its code page.
		return 3u;
	}

	public static void* InterlockedExchangePointer(void** pp, void* pNew)
	{
		// The pointer is swapped as a 32-bit int through InterlockedExchange, and the previous
		// value comes back as a pointer.
		return (void*)InterlockedExchange((int*)pp, (int)pNew);
	}

	public static void ConvertToBaseType(sbyte* pszDest, int nDestLength, char* pszSrc, int nSrcLength)
	{
		// A source length of -1 converts through the terminator, but at most nDestLength bytes are
		// written to pszDest.
		WideCharToMultiByte(ThreadCodePage(), 0u, pszSrc, nSrcLength, pszDest, nDestLength, null, null);
	}

	public static void StringDtor(ATL.CStringT* p)
	{
		SimpleStringDtor((ATL.CSimpleStringT*)p);
	}

	[SpecialName]
	public static ATL.CStringT* StringCtor(ATL.CStringT* p)
	{
		// Default construction passes the string manager from AfxGetStringManager to the
		// SimpleStringCtor overload that takes a manager.
		SimpleStringCtor((ATL.CSimpleStringT*)p, GetStringManager());
		return p;
	}

	public static void AssignChar(sbyte* _Left, sbyte* _Right)
	{
		*_Left = *_Right;
	}

	public static sbyte* CopyTraits(sbyte* _First1, sbyte* _First2, uint _Count)
	{
		// The char-traits copy uses memcpy and MoveTraits uses memmove; Erase needs the latter
		// because it shifts text within one buffer.
		return (sbyte*)memcpy(_First1, _First2, _Count);
	}

	public static sbyte* MoveTraits(sbyte* _First1, sbyte* _First2, uint _Count)
	{
		return (sbyte*)memmove(_First1, _First2, _Count);
	}

	/// <summary>
	/// This allocator keeps no fields, so copying it has nothing to do.
	/// </summary>
	[SpecialName]
	public static std.al* AllocatorCopyCtor(std.al* p, std.al* __unnamed000)
	{
		return p;
	}

	[SpecialName]
	public static std._DebugHeapString* DebugHeapStringCopyCtor(std._DebugHeapString* p, std._DebugHeapString* _Right)
	{
		DebugStringCopyCtor((std._DebugHeapBasicString*)p, (std._DebugHeapBasicString*)_Right);
		return p;
	}

	[SpecialName]
	public static std._Timevec* TimevecCopyCtor(std._Timevec* p, std._Timevec* _Right)
	{
		TimevecTake(p, _Right);
		return p;
	}

	/// <summary>
	/// Moves ownership rather than copying: the pointer word goes to p and _Right is zeroed, so
	/// only p still refers to the data.
	/// </summary>
	public static std._Timevec* TimevecTake(std._Timevec* p, std._Timevec* _Right)
	{
		*(int*)p = *(int*)_Right;
		*(int*)_Right = 0;
		return p;
	}

	[SpecialName]
	public static std.locale* LocaleCopyCtor(std.locale* p, std.locale* _Right)
	{
		*(int*)p = *(int*)_Right;
		// Both locales now hold the same implementation pointer, and LocaleIncref counts the extra
		// holder.
		LocaleIncref(*(int*)p);
		return p;
	}

	public static void* AllocateMemory(uint nBytes)
	{
		return malloc(nBytes);
	}

	public static void FreeMemory(void* p)
	{
		free(p);
	}

	public static void ThrowLastError()
	{
		uint error = GetLastError();
		// A value that is zero or negative as an int passes through unchanged. A positive code
		// keeps its low 16 bits, gets 7 in bits 16-23 and gets the top bit set: error 5 gives
		// 0x80070005 and error 2 gives 0x80070002.
		uint hresult = (int)error <= 0 ? error : (error & 65535u) | 458752u | 2147483648u;
		AtlThrow((int)hresult);
	}

	public static void SelectThunk(void** ppThunk, void* pfnWin9x, void* pfnNT)
	{
		// The version is checked only once. Bit 0 of win9xCheckFlags records that isWin9x has been
		// set, and later calls reuse the cached result.
		if ((win9xCheckFlags & 1u) == 0u)
		{
			win9xCheckFlags |= 1u;
			// The top bit of GetVersion's result decides which of the two functions is picked.
			isWin9x = (GetVersion() & 2147483648u) != 0u;
		}
		void* target = isWin9x ? pfnWin9x : pfnNT;
		// The chosen function is stored into *ppThunk atomically, so a reader sees either the old
		// pointer or the new one.
		InterlockedExchangePointer(ppThunk, target);
	}

	[SpecialName]
	public static ATL.CComPtr* ComPtrCopyCtor(ATL.CComPtr* p, ATL.CComPtr* lp)
	{
		// The source's interface pointer, its first 32-bit word, is passed to the base
		// constructor.
		ComPtrBaseCtor((ATL.CComPtrBase*)p, *(int*)lp);
		return p;
	}

	[SpecialName]
	public static ATL.CComQIPtrIUnknown* ComPtrCopyCtor(ATL.CComQIPtrIUnknown* p, ATL.CComQIPtrIUnknown* lp)
	{
		// Copying from a CComQIPtr goes through ComPtrCtor with the raw IUnknown pointer held in
		// the source's first word.
		ComPtrCtor((ATL.CComPtrIUnknown*)p, (IUnknown*)*(int*)lp);
		return p;
	}

	public static void ComPtrDtor(ATL.CComPtrIUnknown* p)
	{
		ComPtrBaseDtor((ATL.CComPtrBaseIUnknown*)p);
	}

	[SpecialName]
	public static ATL.CComBSTR* BstrCopyCtor(ATL.CComBSTR* p, ATL.CComBSTR* src)
	{
		*(int*)p = (int)BstrCopy(src);
		// A null copy is an error only when the source held a string; copying an empty BSTR gives
		// null without throwing.
		if (!IsBstrEmpty(src) && *(int*)p == 0)
		{
			AtlThrow(-2147024882);
		}
		return p;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public static bool IsBstrEmpty(ATL.CComBSTR* p)
	{
		return *(int*)p == 0;
	}

	[SpecialName]
	public static ATL.CComVariant* VariantCopyCtor(ATL.CComVariant* p, ATL.CComVariant* varSrc)
	{
		*(short*)p = 0;
		// The 16-bit type tag is cleared first, so VariantCopy sees an empty destination and not
		// leftover bytes.
		InternalCopy(p, (tagVARIANT*)varSrc);
		return p;
	}

	public static int CopyVariant(ATL.CComVariant* p, tagVARIANT* pSrc)
	{
		return VariantCopy((tagVARIANT*)p, pSrc);
	}

	public static void InternalCopy(ATL.CComVariant* p, tagVARIANT* pSrc)
	{
		int hresult = CopyVariant(p, pSrc);
		// On failure the tag becomes 10 and the failing HRESULT is stored at offset 8, so the
		// error travels with the value and is not thrown.
		if (hresult < 0)
		{
			*(short*)p = 10;
			*(int*)((nint)p + 8) = hresult;
		}
	}

	public static uint StringSize(std.basic_string* p)
	{
		// The size is the 32-bit field at offset 20; offset 24 holds the capacity, and offset 4
		// holds either the inline characters or a heap pointer.
		return (uint)*(int*)((nint)p + 20);
	}

	public static void DebugStringDtor(std._DebugHeapBasicString* p)
	{
		// Tidy with _Built true and size 0 frees any heap buffer and leaves an empty inline
		// string.
		Tidy(p, true, 0u);
	}

	[SpecialName]
	public static ATL._ATL_SAFE_ALLOCA_IMPL.CAtlSafeAllocBufferManager* SafeAllocaCtor(ATL._ATL_SAFE_ALLOCA_IMPL.CAtlSafeAllocBufferManager* p)
	{
		*(int*)p = 0;
		return p;
	}

	[SpecialName]
	public static ATL.CTempBuffer* TempBufferCtor(ATL.CTempBuffer* p)
	{
		*(int*)p = 0;
		return p;
	}

	public static void TempBufferDtor(ATL.CTempBuffer* p)
	{
		// Only a pointer other than the inline area at offset 4 is freed. After TempBufferCtor the
		// pointer is 0, which also goes to FreeHeap, and free of null does nothing.
		if (*(int*)p != (nint)p + 4)
		{
			FreeHeap(p);
		}
	}

	public static sbyte* GetTempBuffer(ATL.CTempBuffer* p)
	{
		return (sbyte*)*(int*)p;
	}

	public static sbyte* AllocateTempBuffer(ATL.CTempBuffer* p, uint nElements)
	{
		return AllocateBytes(p, nElements);
	}

	/// <summary>
	/// The pointer starts at the inline area right after it. W2AInit keeps that area for short
	/// results and swaps in a malloc block for long ones, and W2ADtor compares against this address
	/// to tell the two apart.
	/// </summary>
	[SpecialName]
	public static ATL.CW2AEX* W2ACtor(ATL.CW2AEX* p, char* psz)
	{
		*(int*)p = (int)((nint)p + 4);
		W2AInit(p, psz, ThreadCodePage());
		return p;
	}

	public static void W2ADtor(ATL.CW2AEX* p)
	{
		// Only a heap block reaches free, never the inline area.
		if (*(int*)p != (nint)p + 4)
		{
			free((void*)*(int*)p);
		}
	}

	public static sbyte* GetConvertedString(ATL.CW2AEX* p)
	{
		return (sbyte*)*(int*)p;
	}

	[SpecialName]
	public static ATL.CComPtrIUnknown* ComPtrCtor(ATL.CComPtrIUnknown* p, IUnknown* lp)
	{
		ComPtrBaseCtor((ATL.CComPtrBaseIUnknown*)p, lp);
		return p;
	}

	[SpecialName]
	public static std._DebugHeapAllocator* AllocatorCopyCtor(std._DebugHeapAllocator* p, std._DebugHeapAllocator* s)
	{
		AllocatorCopyCtor((std.allocator*)p, (std.allocator*)s);
		return p;
	}

	public static std.basic_string* AssignSubstring(std.basic_string* p, std.basic_string* _Right, uint _Roff, uint _Count)
	{
		// An offset past the end throws. An offset equal to the size is allowed and gives an empty
		// result.
		if (StringSize(_Right) < _Roff)
		{
			ThrowOutOfRange((std._String_base*)p);
		}
		// The count is clamped to what remains: size 10, _Roff 3 and _Count 100 give 7.
		uint count = StringSize(_Right) - _Roff;
		if (_Count < count)
		{
			count = _Count;
		}
		// Assigning from itself must not copy over its own source, so it trims in place, first the
		// tail after _Roff + count and then the first _Roff characters. Size 10, offset 3 and
		// count 4 leave 7 characters after the first erase, then characters 3..6.
		if (p == _Right)
		{
			Erase(p, _Roff + count, npos);
			Erase(p, 0u, _Roff);
		}
		else if (Grow(p, count, false))
		{
			// Grow returns false for a zero count after writing the terminator, so characters are
			// copied only for a non-empty result.
			CopyTraits(MyPtr(p), CStr(_Right) + (int)_Roff, count);
			Eos(p, count);
		}
		return p;
	}

	public static void Tidy(std.basic_string* p, [MarshalAs(UnmanagedType.U1)] bool _Built, uint _Newsize)
	{
		// A capacity of 16 or more means the characters sit in a heap block whose pointer is at
		// offset 4; a smaller capacity uses the inline area at offset 4 itself.
		if (_Built && 16u <= (uint)*(int*)((nint)p + 24))
		{
			// The heap pointer is read first because copying characters into the inline area
			// overwrites it. Up to _Newsize characters survive the switch.
			sbyte* heapBuffer = (sbyte*)*(int*)((nint)p + 4);
			if (0u < _Newsize)
			{
				CopyTraits((sbyte*)((nint)p + 4), heapBuffer, _Newsize);
			}
			// Deallocate is given capacity + 1 to count the terminator slot.
			Deallocate((std.allocator*)p, heapBuffer, (uint)(*(int*)((nint)p + 24) + 1));
		}
		*(int*)((nint)p + 24) = 15;
		// By now the capacity is back to 15, the inline size, and Eos ends the string at _Newsize.
		Eos(p, _Newsize);
	}

	public static sbyte* CStr(std.basic_string* p)
	{
		// Uses the same inline or heap test as MyPtr and returns the start of the characters in
		// either case.
		return (sbyte*)(16u <= (uint)*(int*)((nint)p + 24) ? *(int*)((nint)p + 4) : (nint)p + 4);
	}

	[SpecialName]
	public static std._String_val* StringValCtor(std._String_val* p, std.allocator* _Al)
	{
		AllocatorCopyCtor((std.allocator*)p, _Al);
		return p;
	}

	[SpecialName]
	public static std.allocator* AllocatorCopyCtor(std.allocator* p, std.allocator* __unnamed000)
	{
		return p;
	}

	/// <summary>
	/// Same steps and offsets as the basic_string version above, applied to the debug-heap string.
	/// </summary>
	public static std._DebugHeapBasicString* AssignSubstring(std._DebugHeapBasicString* p, std._DebugHeapBasicString* _Right, uint _Roff, uint _Count)
	{
		if (StringSize(_Right) < _Roff)
		{
			ThrowOutOfRange((std._String_base*)p);
		}
		uint count = StringSize(_Right) - _Roff;
		if (_Count < count)
		{
			count = _Count;
		}
		if (p == _Right)
		{
			Erase(p, _Roff + count, npos);
			Erase(p, 0u, _Roff);
		}
		else if (Grow(p, count, false))
		{
			CopyTraits(MyPtr(p), CStr(_Right) + (int)_Roff, count);
			Eos(p, count);
		}
		return p;
	}

	public static void Tidy(std._DebugHeapBasicString* p, [MarshalAs(UnmanagedType.U1)] bool _Built, uint _Newsize)
	{
		// Same as the basic_string Tidy, except that the block is freed through the debug-heap
		// Deallocate.
		if (_Built && 16u <= (uint)*(int*)((nint)p + 24))
		{
			sbyte* heapBuffer = (sbyte*)*(int*)((nint)p + 4);
			if (0u < _Newsize)
			{
				CopyTraits((sbyte*)((nint)p + 4), heapBuffer, _Newsize);
			}
			Deallocate((std._DebugHeapAllocator*)p, heapBuffer, (uint)(*(int*)((nint)p + 24) + 1));
		}
		*(int*)((nint)p + 24) = 15;
		Eos(p, _Newsize);
	}

	public static sbyte* CStr(std._DebugHeapBasicString* p)
	{
		return (sbyte*)(16u <= (uint)*(int*)((nint)p + 24) ? *(int*)((nint)p + 4) : (nint)p + 4);
	}

	[SpecialName]
	public static std._DebugHeapString_val* StringValCtor(std._DebugHeapString_val* p, std._DebugHeapAllocator* _Al)
	{
		AllocatorCopyCtor((std._DebugHeapAllocator*)p, _Al);
		return p;
	}

	public static void FreeHeap(ATL.CTempBuffer* p)
	{
		// Releases the heap block whose address is in the buffer's first word.
		FreeMemory((void*)*(int*)p);
	}

	public static void W2AInit(ATL.CW2AEX* p, char* psz, uint nCodePage)
	{
		// A null source leaves a null result pointer, not an empty string.
		if (psz == null)
		{
			*(int*)p = 0;
			return;
		}
		// charCount includes the terminator, and the budget is two bytes per character. L"abc"
		// needs 8 bytes and stays inline, while 70 characters need 142 bytes, which is more than
		// 128, so a heap block is used.
		int charCount = lstrlenW(psz) + 1;
		int byteCount = charCount * 2;
		if (byteCount > 128)
		{
			*(int*)p = (int)malloc((uint)byteCount);
			if (*(int*)p == 0)
			{
				AtlThrow(-2147024882);
			}
		}
		// The terminator is converted too, because charCount includes it; a zero return is a
		// failure and is raised through ThrowLastError.
		if (WideCharToMultiByte(nCodePage, 0u, psz, charCount, (sbyte*)*(int*)p, byteCount, null, null) == 0)
		{
			ThrowLastError();
		}
	}

	public static void* GetNodeData(ATL._ATL_SAFE_ALLOCA_IMPL.CAtlSafeAllocBufferManager.CAtlSafeAllocBufferNode* p)
	{
		// A node's data starts 8 bytes after the node's start.
		return (void*)((nint)p + 8);
	}

	public static std.basic_string* Erase(std.basic_string* p, uint _Off, uint _Count)
	{
		// An offset equal to the size is allowed and erases nothing; a larger one throws.
		if ((uint)*(int*)((nint)p + 20) < _Off)
		{
			ThrowOutOfRange((std._String_base*)p);
		}
		// The count is clamped to the characters after _Off, so npos removes the whole tail.
		if ((uint)(*(int*)((nint)p + 20) - (int)_Off) < _Count)
		{
			_Count = (uint)*(int*)((nint)p + 20) - _Off;
		}
		if (0u < _Count)
		{
			// The tail after the erased run moves left with memmove because the ranges overlap.
			// Size 10, offset 2 and count 3 move 5 characters from position 5 to position 2, and
			// the new size is 7.
			uint size = (uint)*(int*)((nint)p + 20);
			MoveTraits(MyPtr(p) + (int)_Off, MyPtr(p) + (int)_Off + (int)_Count, size - _Off - _Count);
			Eos(p, size - _Count);
		}
		return p;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public static bool Grow(std.basic_string* p, uint _Newsize, [MarshalAs(UnmanagedType.U1)] bool _Trim)
	{
		// A request above MaxSize throws a length error before anything changes.
		if (MaxSize(p) < _Newsize)
		{
			ThrowLengthError((std._String_base*)p);
		}
		uint size = (uint)*(int*)((nint)p + 20);
		// Only a capacity below the request leads to reallocation, through Copy with the current
		// size to keep.
		if ((uint)*(int*)((nint)p + 24) < _Newsize)
		{
			Copy(p, _Newsize, size);
		}
		else if (_Trim && _Newsize < 16u)
		{
			// With _Trim set, a small request drops a heap buffer back to the inline area and
			// keeps min(_Newsize, size) characters.
			Tidy(p, true, _Newsize < size ? _Newsize : size);
		}
		else if (_Newsize == 0u)
		{
			// A zero size with room to spare just writes the terminator at position 0.
			Eos(p, 0u);
		}
		// The result tells callers whether there is anything to copy.
		return 0u < _Newsize;
	}

	public static sbyte* MyPtr(std.basic_string* p)
	{
		// Same inline or heap choice as CStr, but the pointer is used for writing.
		return (sbyte*)(16u <= (uint)*(int*)((nint)p + 24) ? *(int*)((nint)p + 4) : (nint)p + 4);
	}

	public static void Deallocate(std.allocator* p, sbyte* _Ptr, uint __unnamed001)
	{
		// The size argument is ignored, and the block goes back through delete, which is libc
		// free.
		delete(_Ptr);
	}

	/// <summary>
	/// Same bounds, clamping and shift as the basic_string Erase above.
	/// </summary>
	public static std._DebugHeapBasicString* Erase(std._DebugHeapBasicString* p, uint _Off, uint _Count)
	{
		if ((uint)*(int*)((nint)p + 20) < _Off)
		{
			ThrowOutOfRange((std._String_base*)p);
		}
		if ((uint)(*(int*)((nint)p + 20) - (int)_Off) < _Count)
		{
			_Count = (uint)*(int*)((nint)p + 20) - _Off;
		}
		if (0u < _Count)
		{
			uint size = (uint)*(int*)((nint)p + 20);
			MoveTraits(MyPtr(p) + (int)_Off, MyPtr(p) + (int)_Off + (int)_Count, size - _Off - _Count);
			Eos(p, size - _Count);
		}
		return p;
	}

	public static uint StringSize(std._DebugHeapBasicString* p)
	{
		return (uint)*(int*)((nint)p + 20);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public static bool Grow(std._DebugHeapBasicString* p, uint _Newsize, [MarshalAs(UnmanagedType.U1)] bool _Trim)
	{
		// Same growth and trimming rules as the basic_string Grow above.
		if (MaxSize(p) < _Newsize)
		{
			ThrowLengthError((std._String_base*)p);
		}
		uint size = (uint)*(int*)((nint)p + 20);
		if ((uint)*(int*)((nint)p + 24) < _Newsize)
		{
			Copy(p, _Newsize, size);
		}
		else if (_Trim && _Newsize < 16u)
		{
			Tidy(p, true, _Newsize < size ? _Newsize : size);
		}
		else if (_Newsize == 0u)
		{
			Eos(p, 0u);
		}
		return 0u < _Newsize;
	}

	public static sbyte* MyPtr(std._DebugHeapBasicString* p)
	{
		return (sbyte*)(16u <= (uint)*(int*)((nint)p + 24) ? *(int*)((nint)p + 4) : (nint)p + 4);
	}

	public static void Deallocate(std._DebugHeapAllocator* p, sbyte* _Ptr, uint __unnamed001)
	{
		// The size is ignored, and DebugHeapFree skips a null pointer.
		DebugHeapFree(_Ptr);
	}

	/// <summary>
	/// On failure AtlThrow runs before the pointer field is written, so that field keeps its old
	/// value.
	/// </summary>
	public static void AllocateHeap(ATL.CTempBuffer* p, uint nBytes)
	{
		sbyte* buffer = (sbyte*)AllocateMemory(nBytes);
		if (buffer == null)
		{
			AtlThrow(-2147024882);
		}
		*(int*)p = (int)buffer;
	}

	public static uint MaxSize(std.basic_string* p)
	{
		// One slot is kept for the terminator. AllocatorMaxSize is uint.MaxValue here, so the
		// limit is uint.MaxValue - 1.
		uint max = AllocatorMaxSize((std.allocator*)p);
		return max <= 1u ? 1u : max - 1u;
	}

	public static uint MaxSize(std._DebugHeapBasicString* p)
	{
		uint max = AllocatorMaxSize((std.allocator*)p);
		return max <= 1u ? 1u : max - 1u;
	}

	public static sbyte* Allocate(std.allocator* p, uint _Count)
	{
		return AllocateChars(_Count, null);
	}

	public static uint AllocatorMaxSize(std.allocator* p)
	{
		uint max = uint.MaxValue;
		// max is never 0, so this always returns uint.MaxValue.
		return 0u < max ? max : 1u;
	}

	public static void DebugHeapFree(void* _Ptr)
	{
		if (_Ptr != null)
		{
			free(_Ptr);
		}
	}

	public static sbyte* AllocateChars(uint _Count, sbyte* __unnamed001)
	{
		// The result of @new is malloc's, so it can be null.
		return (sbyte*)@new(_Count);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public static bool IsDatabaseOpen(McDB* p)
	{
		// The first word of McDB holds the CDaoDatabase pointer that DatabaseIsOpen checks.
		return DatabaseIsOpen((CDaoDatabase*)*(int*)p) != 0;
	}

	/// <summary>
	/// Same steps as the char* overload, for ushort code units.
	/// </summary>
	public static ATL.CStringT* AssignString(ATL.CStringT* p, ushort* pszSrc)
	{
		int length = pszSrc != null ? GetConvertedLength(pszSrc) : 0;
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

	public static int GetConvertedLength(ushort* pszSource)
	{
		return WideCharToMultiByte(ThreadCodePage(), 0u, pszSource, -1, null, 0, null, null) - 1;
	}

	public static void ConvertToBaseType(sbyte* pszDest, int nDestLength, ushort* pszSrc, int nSrcLength)
	{
		WideCharToMultiByte(ThreadCodePage(), 0u, pszSrc, nSrcLength, pszDest, nDestLength, null, null);
	}

	public static sbyte* AsCharPointer(ATL.CSimpleStringT* p)
	{
		return (sbyte*)*(int*)p;
	}

	// Converts JIS (ISO-2022-JP) text to Shift-JIS and turns bare LF into CRLF.
	public static void ConvertJisToSjis(McMailParse* p, sbyte* lpOrg, sbyte* lpDest)
	{
		// src and dest move separately because escapes drop three bytes and bare line feeds gain
		// one, so the output can be longer than the input by one byte per bare LF. The kanji flag
		// carries the current mode from one step to the next.
		int src = 0;
		int dest = 0;
		bool kanji = false;
		while (true)
		{
			// ESC $ B switches to two-byte mode and does not appear in the output.
			if (lpOrg[src] == 27 && lpOrg[src + 1] == 36 && lpOrg[src + 2] == 66)
			{
				kanji = true;
				src += 3;
			}
			else if (lpOrg[src] == 27 && lpOrg[src + 1] == 40 && lpOrg[src + 2] == 66)
			{
				// ESC ( B switches back to single-byte mode.
				kanji = false;
				src += 3;
			}
			else if (lpOrg[src] >= 33 && lpOrg[src] <= 126 && kanji && lpOrg[src + 1] != 0)
			{
				// In two-byte mode a byte from 33 to 126 and a non-zero next byte form one 16-bit
				// code, first byte high. _mbcjistojms converts it, and the result is written high
				// byte first, then low byte.
				uint jis = (uint)(((byte)lpOrg[src] << 8) | (byte)lpOrg[src + 1]);
				lpDest[dest] = (sbyte)(_mbcjistojms(jis) >> 8);
				lpDest[dest + 1] = (sbyte)(_mbcjistojms(jis) & 255);
				src += 2;
				dest += 2;
			}
			else if (src == 0 && *lpOrg == 10)
			{
				// A line feed at the very start becomes CR LF. It is handled on its own because
				// the next test reads the byte before src.
				lpDest[dest] = 13;
				lpDest[dest + 1] = 10;
				src++;
				dest += 2;
			}
			else if (lpOrg[src] == 10 && lpOrg[src - 1] != 13)
			{
				// A line feed without a carriage return before it gets one, so an existing CR LF
				// is copied unchanged.
				lpDest[dest] = 13;
				lpDest[dest + 1] = 10;
				src++;
				dest += 2;
			}
			else
			{
				// Every other byte is copied, the terminator included. The loop ends right after
				// writing the 0, so the output is null-terminated.
				lpDest[dest] = lpOrg[src];
				if (lpOrg[src] == 0)
				{
					break;
				}
				dest++;
				src++;
			}
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public static bool GetNextToAddress(McMailParse* p, int* index, ATL.CStringT* Rcvr)
	{
		// The caller keeps the cursor. It starts at 0, each true result copies one entry and
		// advances it, and false at the end leaves it unchanged. Only the address, the CStringT at
		// offset 4 of an entry in the array at offset 80, is copied.
		int position = *index;
		if (position >= GetCount((McMpAddrArray*)((nint)p + 80)))
		{
			return false;
		}
		AssignString(Rcvr, (ATL.CStringT*)((nint)ElementAt((McMpAddrArray*)((nint)p + 80), position) + 4));
		*index = position + 1;
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public static bool GetNextTo(McMailParse* p, int* index, ATL.CStringT* Label, ATL.CStringT* Addr)
	{
		// Same cursor rule, copying both the label at offset 0 and the address at offset 4 of the
		// entry.
		int position = *index;
		if (position >= GetCount((McMpAddrArray*)((nint)p + 80)))
		{
			return false;
		}
		AssignString(Label, (ATL.CStringT*)ElementAt((McMpAddrArray*)((nint)p + 80), position));
		AssignString(Addr, (ATL.CStringT*)((nint)ElementAt((McMpAddrArray*)((nint)p + 80), position) + 4));
		*index = position + 1;
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public static bool GetNextFrom(McMailParse* p, int* index, ATL.CStringT* Label, ATL.CStringT* Addr)
	{
		// Walks the array at offset 60, where GetNextTo uses offset 80.
		int position = *index;
		if (position >= GetCount((McMpAddrArray*)((nint)p + 60)))
		{
			return false;
		}
		AssignString(Label, (ATL.CStringT*)ElementAt((McMpAddrArray*)((nint)p + 60), position));
		AssignString(Addr, (ATL.CStringT*)((nint)ElementAt((McMpAddrArray*)((nint)p + 60), position) + 4));
		*index = position + 1;
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public static bool GetNextCc(McMailParse* p, int* index, ATL.CStringT* Label, ATL.CStringT* Addr)
	{
		// Walks the array at offset 100.
		int position = *index;
		if (position >= GetCount((McMpAddrArray*)((nint)p + 100)))
		{
			return false;
		}
		AssignString(Label, (ATL.CStringT*)ElementAt((McMpAddrArray*)((nint)p + 100), position));
		AssignString(Addr, (ATL.CStringT*)((nint)ElementAt((McMpAddrArray*)((nint)p + 100), position) + 4));
		*index = position + 1;
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public static bool IsBlankLine(McMailParse* p, sbyte* line)
	{
		// Trailing CR and LF bytes are stripped from the end, and the line is blank if nothing is
		// left. "" and "\r\n" are blank, but " \r\n" is not because the space remains.
		int last = (int)strlen(line) - 1;
		while (last >= 0 && (line[last] == 13 || line[last] == 10))
		{
			last--;
		}
		return last < 0;
	}

	public static ATL.CStringT* AppendString(ATL.CStringT* p, ATL.CSimpleStringT* str)
	{
		SimpleAppend((ATL.CSimpleStringT*)p, str);
		return p;
	}

	public static ATL.CSimpleStringT* SimpleAppend(ATL.CSimpleStringT* p, ATL.CSimpleStringT* strSrc)
	{
		Append(p, strSrc);
		return p;
	}

	public static void Append(ATL.CSimpleStringT* p, ATL.CSimpleStringT* strSrc)
	{
		// The length comes from the source's header rather than strlen, and appending a string to
		// itself goes through the aliasing check in Append.
		Append(p, GetString(strSrc), GetLength(strSrc));
	}

	public static int GetCount(StringArray* p)
	{
		// The element count is the 32-bit field at offset 8.
		return *(int*)((nint)p + 8);
	}

	public static void RemoveAll(StringArray* p)
	{
		// SetSize with 0 and -1 empties the array.
		SetSize(p, 0, -1);
	}

	public static int GetCount(McMpAddrArray* p)
	{
		return *(int*)((nint)p + 8);
	}

	public static void RemoveAll(McMpAddrArray* p)
	{
		SetSize(p, 0, -1);
	}

	/// <summary>
	/// The destructor always runs, but the storage is freed only when bit 0 of flags is set; p is
	/// returned either way.
	/// </summary>
	public static void* DeleteString(ATL.CStringT* p, uint flags)
	{
		StringDtor(p);
		if ((flags & 1u) != 0u)
		{
			delete(p);
		}
		return p;
	}

	public static void* DeleteAddress(McMPADDR* p, uint flags)
	{
		AddressDtor(p);
		if ((flags & 1u) != 0u)
		{
			delete(p);
		}
		return p;
	}

	/// <summary>
	/// Copies the label field and the address field at offset 4 with the sharing-aware CStringT
	/// assignment.
	/// </summary>
	public static McMPADDR* CopyAddress(McMPADDR* p, McMPADDR* other)
	{
		AssignString((ATL.CStringT*)p, (ATL.CStringT*)other);
		AssignString((ATL.CStringT*)((nint)p + 4), (ATL.CStringT*)((nint)other + 4));
		return p;
	}

	/// <summary>
	/// Placement form: it returns _P unchanged and allocates nothing, so construction happens in
	/// storage the caller supplies.
	/// </summary>
	public static void* @new(uint __unnamed000, void* _P)
	{
		return _P;
	}
}
