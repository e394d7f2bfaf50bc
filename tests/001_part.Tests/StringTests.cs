/*
 * Exercises the program's CString functions on strings built in unmanaged memory. Each test checks
 * contents through Text and, where sharing matters, compares the data header pointers from
 * GetData. Assign and append build text, and comparisons go by content. Emptied strings point at
 * one shared empty header, copies share one header until a write splits them, and wide input is
 * stored as Shift_JIS bytes.
 */
using System.Runtime.InteropServices;
using Xunit;
using static Native;

public unsafe class StringTests
{
    [Fact]
    public void AssignAndAppendBuildTheText()
    {
        ATL.CStringT* s = NewString("mail");
        Module.AppendString(s, Bytes("box"));
        Assert.Equal("mailbox", Text(s));
        ATL.CStringT* other = NewString("closet");
        Module.AppendString(s, (ATL.CSimpleStringT*)other);
        Assert.Equal("mailboxcloset", Text(s));
        Module.AssignString(s, other);
        Assert.Equal("closet", Text(s));
        // The source is the string's own buffer, so the append must read it before the buffer
        // grows or moves; "closet" doubles to "closetcloset".
        Module.AppendString(s, Module.GetString((ATL.CSimpleStringT*)s));
        Assert.Equal("closetcloset", Text(s));
    }

    [Fact]
    public void CompareOrdersByBytes()
    {
        ATL.CStringT* a = NewString("abc");
        ATL.CStringT* b = NewString("abd");
        Assert.True(Module.StringGreaterThan(b, a));
        Assert.False(Module.StringGreaterThan(a, b));
        Assert.True(Module.StringNotEqual(a, b));
        // Two separate strings holding "abc" count as equal, so the comparison goes by content,
        // not by address.
        Assert.False(Module.StringNotEqual(a, NewString("abc")));
    }

    [Fact]
    public void EmptyingGivesTheSharedEmptyString()
    {
        ATL.CStringT* s = NewString("text");
        Assert.False(Module.IsEmpty((ATL.CSimpleStringT*)s));
        Module.AssignString(s, Bytes(""));
        Assert.True(Module.IsEmpty((ATL.CSimpleStringT*)s));
        // A fresh empty string and one emptied by assignment end up with the same header pointer.
        Assert.True(Module.GetData((ATL.CSimpleStringT*)NewString()) == Module.GetData((ATL.CSimpleStringT*)s));
    }

    [Fact]
    public void CopiesShareUntilOneIsWritten()
    {
        ATL.CStringT* s = NewString("shared");
        ATL.CStringT* copy = (ATL.CStringT*)Alloc(4);
        Module.ConstructString(copy, s);
        Assert.True(Module.GetData((ATL.CSimpleStringT*)s) == Module.GetData((ATL.CSimpleStringT*)copy));
        Assert.True(Module.IsShared(Module.GetData((ATL.CSimpleStringT*)s)));
        // Writing to the copy while the header is shared gives the copy its own header, leaving s
        // unchanged and no longer shared.
        Module.AppendString(copy, Bytes("!"));
        Assert.True(Module.GetData((ATL.CSimpleStringT*)s) != Module.GetData((ATL.CSimpleStringT*)copy));
        Assert.Equal("shared", Text(s));
        Assert.Equal("shared!", Text(copy));
        Assert.False(Module.IsShared(Module.GetData((ATL.CSimpleStringT*)s)));
        Module.DestroyString(copy);
        // Longer text than the six bytes of "shared" makes s take a bigger buffer.
        Module.AssignString(s, Bytes("a much longer text than before"));
        Assert.Equal("a much longer text than before", Text(s));
    }

    [Fact]
    public void WideTextBecomesShiftJis()
    {
        ATL.CStringT* s = NewString();
        fixed (char* wide = "日本 mail")
            Module.AssignString(s, wide);
        Assert.Equal(new byte[] { 0x93, 0xFA, 0x96, 0x7B, 0x20, 0x6D, 0x61, 0x69, 0x6C }, Sjis.GetBytes(Text(s)));
        // Length counts bytes: two double-byte characters and five single bytes give 9, though the
        // text has 7 chars.
        Assert.Equal(9, Module.GetLength((ATL.CSimpleStringT*)s));
        fixed (char* empty = "")
            Module.AssignString(s, empty);
        Assert.True(Module.IsEmpty((ATL.CSimpleStringT*)s));
    }

    [Fact]
    public void NullTextThrowsAndLockedDataIsCopiedNotShared()
    {
        ATL.CStringT* s = NewString("locked");
        // A null source with a nonzero length is refused with a COMException carrying this
        // HRESULT.
        Assert.Equal(unchecked((int)0x80070057), Assert.Throws<COMException>(() => Module.SetString((ATL.CSimpleStringT*)s, null, 3)).ErrorCode);
        ATL.CStringData* data = Module.GetData((ATL.CSimpleStringT*)s);
        *(int*)((byte*)data + 12) = -1;
        ATL.CStringT* copy = (ATL.CStringT*)Alloc(4);
        Module.ConstructString(copy, s);
        Assert.True(Module.GetData((ATL.CSimpleStringT*)copy) != data);
        Assert.Equal("locked", Text(copy));
        Module.AssignString(s, Bytes(""));
        Assert.True(Module.GetData((ATL.CSimpleStringT*)s) == data);
        Assert.True(Module.IsEmpty((ATL.CSimpleStringT*)s));
    }
}
