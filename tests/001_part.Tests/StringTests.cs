using System.Runtime.InteropServices;
using Xunit;
using static Native;

public unsafe class StringTests
{
    [Fact]
    public void AssignAndAppendBuildTheText()
    {
        ATL.i* s = NewString("mail");
        Module.AppendString(s, Bytes("box"));
        Assert.Equal("mailbox", Text(s));
        ATL.i* other = NewString("closet");
        Module.AppendString(s, (ATL.l*)other);
        Assert.Equal("mailboxcloset", Text(s));
        Module.AssignString(s, other);
        Assert.Equal("closet", Text(s));
        Module.AppendString(s, Module.GetString((ATL.l*)s));
        Assert.Equal("closetcloset", Text(s));
    }

    [Fact]
    public void CompareOrdersByBytes()
    {
        ATL.i* a = NewString("abc");
        ATL.i* b = NewString("abd");
        Assert.True(Module.StringGreaterThan(b, a));
        Assert.False(Module.StringGreaterThan(a, b));
        Assert.True(Module.StringNotEqual(a, b));
        Assert.False(Module.StringNotEqual(a, NewString("abc")));
    }

    [Fact]
    public void EmptyingGivesTheSharedEmptyString()
    {
        ATL.i* s = NewString("text");
        Assert.False(Module.IsEmpty((ATL.l*)s));
        Module.AssignString(s, Bytes(""));
        Assert.True(Module.IsEmpty((ATL.l*)s));
        Assert.True(Module.GetData((ATL.l*)NewString()) == Module.GetData((ATL.l*)s));
    }

    [Fact]
    public void CopiesShareUntilOneIsWritten()
    {
        ATL.i* s = NewString("shared");
        ATL.i* copy = (ATL.i*)Alloc(4);
        Module.ConstructString(copy, s);
        Assert.True(Module.GetData((ATL.l*)s) == Module.GetData((ATL.l*)copy));
        Assert.True(Module.IsShared(Module.GetData((ATL.l*)s)));
        Module.AppendString(copy, Bytes("!"));
        Assert.True(Module.GetData((ATL.l*)s) != Module.GetData((ATL.l*)copy));
        Assert.Equal("shared", Text(s));
        Assert.Equal("shared!", Text(copy));
        Assert.False(Module.IsShared(Module.GetData((ATL.l*)s)));
        Module.DestroyString(copy);
        Module.AssignString(s, Bytes("a much longer text than before"));
        Assert.Equal("a much longer text than before", Text(s));
    }

    [Fact]
    public void WideTextBecomesShiftJis()
    {
        ATL.i* s = NewString();
        fixed (char* wide = "日本 mail")
            Module.AssignString(s, wide);
        Assert.Equal(new byte[] { 0x93, 0xFA, 0x96, 0x7B, 0x20, 0x6D, 0x61, 0x69, 0x6C }, Sjis.GetBytes(Text(s)));
        Assert.Equal(9, Module.GetLength((ATL.l*)s));
        fixed (char* empty = "")
            Module.AssignString(s, empty);
        Assert.True(Module.IsEmpty((ATL.l*)s));
    }

    [Fact]
    public void NullTextThrowsAndLockedDataIsCopiedNotShared()
    {
        ATL.i* s = NewString("locked");
        Assert.Equal(unchecked((int)0x80070057), Assert.Throws<COMException>(() => Module.SetString((ATL.l*)s, null, 3)).ErrorCode);
        ATL.CStringData* data = Module.GetData((ATL.l*)s);
        *(int*)((byte*)data + 12) = -1;
        ATL.i* copy = (ATL.i*)Alloc(4);
        Module.ConstructString(copy, s);
        Assert.True(Module.GetData((ATL.l*)copy) != data);
        Assert.Equal("locked", Text(copy));
        Module.AssignString(s, Bytes(""));
        Assert.True(Module.GetData((ATL.l*)s) == data);
        Assert.True(Module.IsEmpty((ATL.l*)s));
    }
}
