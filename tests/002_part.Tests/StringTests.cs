/*
 * Repeats the CString tests against this part's functions, where strings are made with StringCtor
 * and a copy is freed with DeleteString. It checks that appending a string to itself works and
 * that emptied strings share one header with new empty ones. It also checks that a copy gets its
 * own header on the first write.
 */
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
        // The source is the string's own buffer, yet the append still doubles it to
        // "closetcloset".
        Module.AppendString(s, Module.GetString((ATL.CSimpleStringT*)s));
        Assert.Equal("closetcloset", Text(s));
    }

    [Fact]
    public void EmptyingGivesTheSharedEmptyString()
    {
        ATL.CStringT* s = NewString("text");
        Module.AssignString(s, Bytes(""));
        // Assigning "" leaves a length of 0 bytes.
        Assert.Equal(0, Module.GetLength((ATL.CSimpleStringT*)s));
        // The emptied string and a fresh one report the same header pointer.
        Assert.True(Module.GetData((ATL.CSimpleStringT*)NewString()) == Module.GetData((ATL.CSimpleStringT*)s));
    }

    [Fact]
    public void CopiesShareUntilOneIsWritten()
    {
        ATL.CStringT* s = NewString("shared");
        ATL.CStringT* copy = (ATL.CStringT*)Alloc(4);
        Module.StringCtor(copy, s);
        Assert.True(Module.GetData((ATL.CSimpleStringT*)s) == Module.GetData((ATL.CSimpleStringT*)copy));
        // Writing to the shared copy splits it off, so s keeps "shared" and is no longer shared.
        Module.AppendString(copy, Bytes("!"));
        Assert.True(Module.GetData((ATL.CSimpleStringT*)s) != Module.GetData((ATL.CSimpleStringT*)copy));
        Assert.Equal("shared", Text(s));
        Assert.Equal("shared!", Text(copy));
        Assert.False(Module.IsShared(Module.GetData((ATL.CSimpleStringT*)s)));
        Module.DeleteString(copy, 0);
        // The longer text makes s take a bigger buffer than its six bytes.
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
        fixed (char* wide = "x")
            Module.AssignString(s, (ushort*)wide);
        Assert.Equal("x", Text(s));
    }
}
