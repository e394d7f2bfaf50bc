/*
 * Implements CString, std string, array, COM pointer, BSTR, temporary-buffer and locale members
 * over fixed offsets, reading and writing stored pointers as 32-bit ints. CString blocks are
 * shared through a count at +12 and replaced through the manager at their +0 and Attach. Std
 * strings keep their size at +20 and capacity at +24. COM pointers call AddRef and Release through
 * the interface's own vtable.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// Members of the ATL, COM and standard library classes the library uses: CString
// data, std strings, arrays, COM pointers, BSTR copies, temporary buffers and the
// locale reference count.
internal unsafe partial class Module
{
	/// <summary>
	/// The largest uint, taken as "to the end" when a whole string is copied.
	/// </summary>
	public const uint npos = 4294967295u;

	// SelectThunk asks once (bit 0 of the flags) whether the system is Windows 9x.
	public static uint win9xCheckFlags;

	public static bool isWin9x;

	// CString data: manager at +0, length at +4, allocated length at +8, references at +12, text at +16.
	public static ATL.CStringData* CloneData(ATL.CStringData* p)
	{
		// Locked blocks are copied with their zero (length + 1 chars) instead of shared.
		if (!IsLocked(p))
		{
			InterlockedIncrement((int*)((nint)p + 12));
			return p;
		}
		int length = *(int*)((nint)p + 4);
		ATL.CStringData* copy = ((ATL.IAtlStringMgr*)*(int*)p)->Allocate(length, 1);
		if (copy == null)
		{
			ThrowMemoryException();
		}
		*(int*)((nint)copy + 4) = length;
		CopyChars((sbyte*)GetDataBuffer(copy), (sbyte*)GetDataBuffer(p), length + 1);
		return copy;
	}

	public static void ReleaseData(ATL.CStringData* p)
	{
		if (InterlockedDecrement((int*)((nint)p + 12)) <= 0)
		{
			((ATL.IAtlStringMgr*)*(int*)p)->Free(p);
		}
	}

	public static void Empty(ATL.CSimpleStringT* p)
	{
		ATL.CStringData* data = GetData(p);
		if (*(int*)((nint)data + 4) == 0)
		{
			return;
		}
		if (IsLocked(data))
		{
			SetLength(p, 0);
			return;
		}
		// Read before ReleaseData, which may free the block holding it.
		ATL.IAtlStringMgr* manager = (ATL.IAtlStringMgr*)*(int*)data;
		ReleaseData(data);
		Attach(p, manager->GetNilString());
	}

	public static void SetLength(ATL.CSimpleStringT* p, int nLength)
	{
		*(int*)((nint)GetData(p) + 4) = nLength;
		*(sbyte*)(*(int*)p + nLength) = 0;
	}

	public static void Fork(ATL.CSimpleStringT* p, int nLength)
	{
		ATL.CStringData* oldData = GetData(p);
		int oldLength = *(int*)((nint)oldData + 4);
		ATL.CStringData* newData = ((ATL.IAtlStringMgr*)*(int*)oldData)->Allocate(nLength, 1);
		if (newData == null)
		{
			ThrowMemoryException();
		}
		// Old length 3 and nLength 10 copy 4 chars, text and zero; the new block keeps length 3.
		int copyLength = (oldLength < nLength ? oldLength : nLength) + 1;
		CopyChars((sbyte*)GetDataBuffer(newData), (sbyte*)GetDataBuffer(oldData), copyLength);
		*(int*)((nint)newData + 4) = oldLength;
		ReleaseData(oldData);
		Attach(p, newData);
	}

	public static void Reallocate(ATL.CSimpleStringT* p, int nLength)
	{
		ATL.CStringData* oldData = GetData(p);
		ATL.CStringData* newData = ((ATL.IAtlStringMgr*)*(int*)oldData)->Reallocate(oldData, nLength, 1);
		if (newData == null)
		{
			ThrowMemoryException();
		}
		Attach(p, newData);
	}

	[SpecialName]
	public static ATL.CSimpleStringT* SimpleStringCtor(ATL.CSimpleStringT* p, ATL.IAtlStringMgr* pStringMgr)
	{
		Attach(p, pStringMgr->GetNilString());
		return p;
	}

	public static void AtlThrow(int hr)
	{
		if (hr == -2147024882)
		{
			AfxThrowMemoryException();
		}
		AfxThrowOleException(hr);
	}

	// std strings: text inline at +4 (or its heap pointer there), size at +20, capacity at +24.
	public static void Eos(std.basic_string* p, uint _Newsize)
	{
		*(int*)((nint)p + 20) = (int)_Newsize;
		// MyPtr finds the text inline or on the heap; the zero goes right after the new size.
		MyPtr(p)[_Newsize] = 0;
	}

	public static void Eos(std._DebugHeapBasicString* p, uint _Newsize)
	{
		Eos((std.basic_string*)p, _Newsize);
	}

	public static void Copy(std.basic_string* p, uint _Newsize, uint _Oldlen)
	{
		// Capacity is rounded up so its low four bits are set (20 becomes 31), unless that passes
		// MaxSize; one more char is allocated for the zero.
		uint capacity = _Newsize | 15u;
		if (MaxSize(p) < capacity)
		{
			capacity = _Newsize;
		}
		sbyte* buffer = Allocate((std.allocator*)p, capacity + 1u);
		// The old text must be copied before Tidy with true releases the old storage.
		if (0u < _Oldlen)
		{
			CopyTraits(buffer, MyPtr(p), _Oldlen);
		}
		Tidy(p, true, 0u);
		*(int*)((nint)p + 4) = (int)buffer;
		*(int*)((nint)p + 24) = (int)capacity;
		// The size becomes _Oldlen; the rest of _Newsize stays spare capacity.
		Eos(p, _Oldlen);
	}

	public static void Copy(std._DebugHeapBasicString* p, uint _Newsize, uint _Oldlen)
	{
		Copy((std.basic_string*)p, _Newsize, _Oldlen);
	}

	[SpecialName]
	public static std._DebugHeapBasicString* DebugStringCopyCtor(std._DebugHeapBasicString* p, std._DebugHeapBasicString* _Right)
	{
		// Tidy with false only sets the new object empty, as it owns no buffer yet; then all of
		// _Right is assigned from position 0.
		Tidy(p, false, 0u);
		AssignSubstring(p, _Right, 0u, npos);
		return p;
	}

	// Arrays: elements at +4, count at +8, capacity at +12, grow-by at +16.
	public static McMPADDR* ElementAt(McMpAddrArray* p, int nIndex)
	{
		// 8-byte elements of two strings; nIndex is not range-checked.
		return (McMPADDR*)(*(int*)((nint)p + 4) + nIndex * 8);
	}

	public static void SetSize(StringArray* p, int nNewSize, int nGrowBy)
	{
		SetArraySize(p, nNewSize, nGrowBy, 4, &StringElementCtor, &StringElementDtor);
	}

	public static void SetSize(McMpAddrArray* p, int nNewSize, int nGrowBy)
	{
		SetArraySize(p, nNewSize, nGrowBy, 8, &AddressElementCtor, &AddressElementDtor);
	}

	public static void StringElementCtor(byte* p)
	{
		StringCtor((ATL.CStringT*)p);
	}

	public static void StringElementDtor(byte* p)
	{
		StringDtor((ATL.CStringT*)p);
	}

	public static void AddressElementCtor(byte* p)
	{
		StringCtor((ATL.CStringT*)p);
		StringCtor((ATL.CStringT*)((nint)p + 4));
	}

	public static void AddressElementDtor(byte* p)
	{
		AddressDtor((McMPADDR*)p);
	}

	public static void AddressDtor(McMPADDR* p)
	{
		// The second string is destroyed first, the reverse of AddressElementCtor.
		StringDtor((ATL.CStringT*)((nint)p + 4));
		StringDtor((ATL.CStringT*)p);
	}

	// COM: the interface pointer at +0; AddRef and Release are slots 1 and 2 of its vtable.
	public static void ComPtrBaseCtor(ATL.CComPtrBase* p, int lp)
	{
		ComPtrBaseCtor((ATL.CComPtrBaseIUnknown*)p, (IUnknown*)lp);
	}

	public static void ComPtrBaseCtor(ATL.CComPtrBaseIUnknown* p, IUnknown* lp)
	{
		*(int*)p = (int)lp;
		// Storing a non-null pointer takes a reference of its own.
		if (lp != null)
		{
			((delegate*<IUnknown*, uint>)(*(void***)lp)[1])(lp);
		}
	}

	public static void ComPtrBaseDtor(ATL.CComPtrBaseIUnknown* p)
	{
		IUnknown* lp = (IUnknown*)*(int*)p;
		// Releases the reference taken on construction; null is skipped.
		if (lp != null)
		{
			((delegate*<IUnknown*, uint>)(*(void***)lp)[2])(lp);
		}
	}

	public static char* BstrCopy(ATL.CComBSTR* p)
	{
		// A null BSTR copies to null; copying by byte length keeps embedded zeros.
		if (*(int*)p == 0)
		{
			return null;
		}
		return SysAllocStringByteLen((sbyte*)*(int*)p, SysStringByteLen((char*)*(int*)p));
	}

	// Temporary buffer: its pointer at +0, 128 bytes of inline storage at +4.
	public static sbyte* AllocateBytes(ATL.CTempBuffer* p, uint nElements)
	{
		// Up to 128 elements use the inline storage; the result is read back from +0 either way.
		if (nElements > 128u)
		{
			AllocateHeap(p, nElements);
		}
		else
		{
			*(int*)p = (int)((nint)p + 4);
		}
		return (sbyte*)*(int*)p;
	}

	// Locale implementation: its reference count at +4, changed under the locale lock.
	public static void LocaleIncref(int impl)
	{
		byte* lockit = stackalloc byte[4];
		LockitCtor((std._Lockit*)lockit, 0);
		// The count stops at uint.MaxValue instead of wrapping to 0; the lock taken just before
		// guards the change.
		if (*(uint*)(impl + 4) < uint.MaxValue)
		{
			++*(uint*)(impl + 4);
		}
		LockitDtor((std._Lockit*)lockit);
	}
}
