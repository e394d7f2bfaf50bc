/*
 * Implements string, string-resource, array, BSTR, temporary-buffer and Winsock start-up members
 * over fixed offsets. String data blocks are shared through a count at +12 that CloneData raises
 * and ReleaseData lowers. Empty, Fork and Reallocate move a string to a new or nil block from the
 * manager at the block's +0 through AttachData, and a null block from the manager goes to
 * ThrowOutOfMemory. The array sizes pass the element size and construct and destroy callbacks to
 * SetArraySize.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// Members of the ATL and MFC classes the program uses: CString data, arrays,
// BSTR copies, temporary buffers and Winsock start-up.
internal partial class Module
{
    // CString data: manager at +0, length at +4, allocated length at +8, references at +12, text at +16.
    public static unsafe ATL.CStringData* CloneData(ATL.CStringData* p)
    {
        // An unlocked block is shared by raising its count. A locked one is copied to a new block
        // of the same length from the same manager, text and zero together (length + 1 chars).
        if (!IsLocked(p))
        {
            InterlockedIncrement((int*)((byte*)p + 12));
            return p;
        }
        int length = *(int*)((byte*)p + 4);
        ATL.CStringData* copy = (*(ATL.IAtlStringMgr**)p)->Allocate(length, 1);
        if (copy == null)
            ThrowOutOfMemory();
        *(int*)((byte*)copy + 4) = length;
        CopyChars((sbyte*)GetDataBuffer(copy), (sbyte*)GetDataBuffer(p), length + 1);
        return copy;
    }

    public static unsafe void ReleaseData(ATL.CStringData* p)
    {
        // Whoever brings the count to zero or below returns the block to its manager.
        if (InterlockedDecrement((int*)((byte*)p + 12)) <= 0)
            (*(ATL.IAtlStringMgr**)p)->Free(p);
    }

    public static unsafe void Empty(ATL.CSimpleStringT* p)
    {
        ATL.CStringData* data = GetData(p);
        if (*(int*)((byte*)data + 4) == 0)
            return;
        // A locked buffer stays and is only truncated.
        if (IsLocked(data))
        {
            SetLength(p, 0);
            return;
        }
        // Read before ReleaseData, which may free the block it lives in; the string then points at
        // the manager's shared nil string.
        ATL.IAtlStringMgr* manager = *(ATL.IAtlStringMgr**)data;
        ReleaseData(data);
        AttachData(p, manager->GetNilString());
    }

    /// <summary>
    /// *(sbyte**)p is the text pointer; nLength must lie within the block's allocated length.
    /// </summary>
    public static unsafe void SetLength(ATL.CSimpleStringT* p, int nLength)
    {
        *(int*)((byte*)GetData(p) + 4) = nLength;
        (*(sbyte**)p)[nLength] = 0;
    }

    public static unsafe void ReleaseBufferSetLength(ATL.CSimpleStringT* p, int nLength)
    {
        SetLength(p, nLength);
    }

    public static unsafe void Fork(ATL.CSimpleStringT* p, int nLength)
    {
        ATL.CStringData* oldData = GetData(p);
        int oldLength = *(int*)((byte*)oldData + 4);
        ATL.CStringData* newData = (*(ATL.IAtlStringMgr**)oldData)->Allocate(nLength, 1);
        if (newData == null)
            ThrowOutOfMemory();
        // Copies the shorter text plus its zero: old length 5 and nLength 20 copy 6 chars, and the
        // new block still records length 5.
        int copyLength = (oldLength < nLength ? oldLength : nLength) + 1;
        CopyChars((sbyte*)GetDataBuffer(newData), (sbyte*)GetDataBuffer(oldData), copyLength);
        *(int*)((byte*)newData + 4) = oldLength;
        ReleaseData(oldData);
        AttachData(p, newData);
    }

    public static unsafe void Reallocate(ATL.CSimpleStringT* p, int nLength)
    {
        ATL.CStringData* oldData = GetData(p);
        // The string is attached to whatever block the manager returns, which may differ from the
        // old one.
        ATL.CStringData* newData = (*(ATL.IAtlStringMgr**)oldData)->Reallocate(oldData, nLength, 1);
        if (newData == null)
            ThrowOutOfMemory();
        AttachData(p, newData);
    }

    [SpecialName]
    public static unsafe ATL.CSimpleStringT* ConstructSimpleString(ATL.CSimpleStringT* p, ATL.IAtlStringMgr* pStringMgr)
    {
        AttachData(p, pStringMgr->GetNilString());
        return p;
    }

    public static void AtlThrow(int hr)
    {
        // This code becomes a memory exception, any other an OLE exception.
        if (hr == -2147024882)
            AfxThrowMemoryException();
        AfxThrowOleException(hr);
    }

    public static unsafe int Compare(ATL.CStringT* p, sbyte* psz)
    {
        return StringCompare(GetString((ATL.CSimpleStringT*)p), psz);
    }

    public static unsafe ATL.ATLSTRINGRESOURCEIMAGE* AtlGetStringResourceImage(HINSTANCE__* hInstance, uint id)
    {
        // String resources sit in blocks of 16: (id >> 4) + 1 names the block and id & 15 the
        // entry, so id 37 is entry 5 of block 3; type 6 is the string-table type.
        HRSRC__* resource = FindResourceA(hInstance, (sbyte*)((id >> 4) + 1), (sbyte*)6);
        if (resource == null)
            return null;
        void* loaded = LoadResource(hInstance, resource);
        if (loaded == null)
            return null;
        uint size = SizeofResource(hInstance, resource);
        byte* image = (byte*)LockResource(loaded);
        if (image == null)
            return null;
        byte* end = image + size;
        for (uint index = id & 15u; index > 0; index--)
        {
            // Each entry is a 16-bit length and that many 16-bit chars, so skipping one moves 2 +
            // 2 × length bytes; going past the end gives null.
            image += 2 + *(ushort*)image * 2;
            if (image >= end)
                return null;
        }
        if (*(ushort*)image == 0)
            return null;
        return (ATL.ATLSTRINGRESOURCEIMAGE*)image;
    }

    // Arrays: elements at +4, count at +8, capacity at +12, grow-by at +16.
    public static unsafe MAILADDR* ElementAt(MailAddrArray* p, int nIndex)
    {
        // Elements are 8 bytes, two 4-byte strings; nIndex is not range-checked and must be below
        // the count at +8.
        return (MAILADDR*)(*(byte**)((byte*)p + 4) + nIndex * 8);
    }

    public static unsafe McMPADDR* ElementAt(McMpAddrArray* p, int nIndex)
    {
        return (McMPADDR*)(*(byte**)((byte*)p + 4) + nIndex * 8);
    }

    public static unsafe void SetSize(MailAddrArray* p, int nNewSize, int nGrowBy)
    {
        SetArraySize(p, nNewSize, nGrowBy, 8, &ConstructAddressPair, &DestroyAddressPair);
    }

    public static unsafe void SetSize(StringArray* p, int nNewSize, int nGrowBy)
    {
        SetArraySize(p, nNewSize, nGrowBy, 4, &ConstructStringElement, &DestroyStringElement);
    }

    public static unsafe void SetSize(MessageDataArray* p, int nNewSize, int nGrowBy)
    {
        SetArraySize(p, nNewSize, nGrowBy, sizeof(MessageData), &ConstructMessageElement, &DestroyMessageElement);
    }

    public static unsafe void SetSize(StaticDataArray* p, int nNewSize, int nGrowBy)
    {
        SetArraySize(p, nNewSize, nGrowBy, 16, &ConstructStaticElement, &DestroyStaticElement);
    }

    public static unsafe void SetSize(McMpAddrArray* p, int nNewSize, int nGrowBy)
    {
        SetArraySize(p, nNewSize, nGrowBy, 8, &ConstructAddressPair, &DestroyAddressPair);
    }

    public static unsafe void ConstructAddressPair(byte* p)
    {
        ConstructString((ATL.CStringT*)p);
        ConstructString((ATL.CStringT*)(p + 4));
    }

    public static unsafe void DestroyAddressPair(byte* p)
    {
        // Pairs of both address array types are destroyed through DestroyMailAddr, second string
        // first.
        DestroyMailAddr((MAILADDR*)p);
    }

    public static unsafe void ConstructStringElement(byte* p)
    {
        ConstructString((ATL.CStringT*)p);
    }

    public static unsafe void DestroyStringElement(byte* p)
    {
        DestroyString((ATL.CStringT*)p);
    }

    public static unsafe void ConstructMessageElement(byte* p)
    {
    }

    public static unsafe void DestroyMessageElement(byte* p)
    {
        DestroyMessageData((MessageData*)p);
    }

    public static unsafe void ConstructStaticElement(byte* p)
    {
        ConstructStaticData((StaticData*)p);
    }

    public static unsafe void DestroyStaticElement(byte* p)
    {
        DestroyStaticData((StaticData*)p);
    }

    public static unsafe void DestroyMailAddr(MAILADDR* p)
    {
        DestroyString((ATL.CStringT*)((byte*)p + 4));
        DestroyString((ATL.CStringT*)p);
    }

    public static unsafe void DestroyMcMpAddr(McMPADDR* p)
    {
        DestroyMailAddr((MAILADDR*)p);
    }

    public static unsafe void DestroyMessageData(MessageData* p)
    {
    }

    public static unsafe char* CopyBstr(ATL.CComBSTR* p)
    {
        // A null BSTR copies to null; the copy uses the byte length, so embedded zeros and odd
        // byte counts are kept.
        if (*(char**)p == null)
            return null;
        return SysAllocStringByteLen(*(sbyte**)p, SysStringByteLen(*(char**)p));
    }

    // Temporary buffer: its pointer at +0, 128 bytes of inline storage at +4.
    public static unsafe sbyte* AllocateBytes(ATL.CTempBuffer* p, uint nElements)
    {
        // Up to 128 elements use the inline storage at +4; more go to AllocateHeap. Either way the
        // result is read back from +0.
        if (nElements > 128u)
            AllocateHeap(p, nElements);
        else
            *(byte**)p = (byte*)p + 4;
        return *(sbyte**)p;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe bool InitWsaStartup(CSMTPWSAStartup* p)
    {
        byte* data = stackalloc byte[400];
        // 514 asks for Winsock 2.2; on failure the flag at +0 is left unchanged.
        if (WSAStartup(514, (WSAData*)data) != 0)
            return false;
        *(byte*)p = 1;
        return true;
    }
}
