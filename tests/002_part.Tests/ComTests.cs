/*
 * Tests COM wrappers, a platform-selection thunk, a wide-to-ANSI converter and a database object,
 * each laid out by hand in zeroed unmanaged memory at the offsets the program's functions read.
 * BSTR and VARIANT copies are checked to be deep. Reference counting of COM pointers is traced
 * through a fake object whose AddRef and Release only move a counter.
 */
using System;
using System.Runtime.InteropServices;
using Xunit;
using static Native;

public unsafe class ComTests
{
    // A COM object of the test's own: its vtable at +0, its reference count at +4.
    static uint AddRef(IUnknown* p) => ++*(uint*)((byte*)p + 4);
    /// <summary>
    /// These sit in vtable slots 1 and 2, so each AddRef or Release the program makes shows up in
    /// the count at +4.
    /// </summary>
    static uint Release(IUnknown* p) => --*(uint*)((byte*)p + 4);

    [Fact]
    public void BstrAndVariantCopiesAreDeep()
    {
        char* bstr = Module.SysAllocStringByteLen(Bytes("text"), 4);
        ATL.CComBSTR* copy = (ATL.CComBSTR*)Alloc(4);
        // A CComBSTR holds just the BSTR pointer, so the address of the local serves as one.
        Module.BstrCopyCtor(copy, (ATL.CComBSTR*)&bstr);
        Assert.True(*(char**)copy != bstr);
        Assert.Equal("text", Marshal.PtrToStringAnsi((IntPtr)(*(char**)copy)));
        Assert.False(Module.IsBstrEmpty(copy));

        // A 16-byte VARIANT with type 8 (VT_BSTR) at +0 and the BSTR pointer at +8.
        byte* variant = Alloc(16);
        *(ushort*)variant = 8;
        *(char**)(variant + 8) = bstr;
        byte* copied = Alloc(16);
        Module.VariantCopyCtor((ATL.CComVariant*)copied, (ATL.CComVariant*)variant);
        Assert.Equal(8, *(ushort*)copied);
        Assert.True(*(char**)(copied + 8) != bstr);
        Assert.Equal("text", Marshal.PtrToStringAnsi((IntPtr)(*(char**)(copied + 8))));
        *(ushort*)variant = 0x0FFF;
        Module.VariantCopyCtor((ATL.CComVariant*)copied, (ATL.CComVariant*)variant);
        Assert.Equal(10, *(ushort*)copied);
        Assert.Equal(unchecked((int)0x80020008), *(int*)(copied + 8));
    }

    [Fact]
    public void ComPointersCountReferences()
    {
        // Three slots, with slot 0 left null.
        void** vtable = (void**)Alloc(12);
        vtable[1] = (delegate*<IUnknown*, uint>)&AddRef;
        vtable[2] = (delegate*<IUnknown*, uint>)&Release;
        byte* unknown = Alloc(8);
        *(void***)unknown = vtable;
        ATL.CComPtrIUnknown* pointer = (ATL.CComPtrIUnknown*)Alloc(4);
        Module.ComPtrCtor(pointer, (IUnknown*)unknown);
        // The count goes to 1 after the constructor, 2 after the copy and back to 0 after both
        // destructors.
        Assert.Equal(1u, *(uint*)(unknown + 4));
        ATL.CComPtr* second = (ATL.CComPtr*)Alloc(4);
        Module.ComPtrCopyCtor(second, (ATL.CComPtr*)pointer);
        Assert.Equal(2u, *(uint*)(unknown + 4));
        Module.ComPtrDtor(pointer);
        Module.ComPtrDtor((ATL.CComPtrIUnknown*)second);
        Assert.Equal(0u, *(uint*)(unknown + 4));
        // A null pointer is constructed and destroyed with no object to count.
        Module.ComPtrCtor(pointer, null);
        Module.ComPtrDtor(pointer);
    }

    [Fact]
    public void ThunkChoosesTheNtFunction()
    {
        void* thunk = null;
        // Given two candidates, the call stores the second in thunk; afterwards the low bit of
        // win9xCheckFlags is set and isWin9x is false.
        Module.SelectThunk(&thunk, (void*)1, (void*)2);
        Assert.True(thunk == (void*)2);
        Assert.Equal(1u, Module.win9xCheckFlags & 1u);
        Assert.False(Module.isWin9x);
    }

    [Fact]
    public void WideToAnsiUsesInlineOrHeapBuffer()
    {
        // The result pointer sits at +0 and an inline buffer starts at +4.
        ATL.CW2AEX* converter = (ATL.CW2AEX*)Alloc(132);
        fixed (char* text = "日本")
            Module.W2ACtor(converter, text);
        // Short text is converted into the inline buffer at +4; "日本" takes 4 Shift_JIS bytes.
        Assert.True(Module.GetConvertedString(converter) == (sbyte*)converter + 4);
        Assert.Equal("日本", Sjis.GetString((byte*)Module.GetConvertedString(converter), 4));
        Module.W2ADtor(converter);
        string longText = new string('m', 100);
        fixed (char* text = longText)
            Module.W2ACtor(converter, text);
        // 100 chars do not fit inline, so the result pointer moves to a buffer elsewhere.
        Assert.True(Module.GetConvertedString(converter) != (sbyte*)converter + 4);
        Assert.Equal(longText, Marshal.PtrToStringAnsi((IntPtr)Module.GetConvertedString(converter)));
        Module.W2ADtor(converter);
    }

    [Fact]
    public void DatabaseConstructedButNotOpenedIsClosed()
    {
        byte* database = Alloc(64);
        Module.DatabaseCtor((CDaoDatabase*)database, null);
        // The address of the local is passed as the McDB, so the database pointer sits at its +0.
        // A database that was constructed but never opened reads as closed.
        Assert.False(Module.IsDatabaseOpen((McDB*)&database));
    }
}
