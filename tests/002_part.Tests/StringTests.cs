using Xunit;
using static Native;

public unsafe class StringTests
{
    [Fact]
    public void AssignAndAppendBuildTheText()
    {
        ATL.f* s = NewString("mail");
        Module.AppendString(s, Bytes("box"));
        Assert.Equal("mailbox", Text(s));
        ATL.f* other = NewString("closet");
        Module.AppendString(s, (ATL.z*)other);
        Assert.Equal("mailboxcloset", Text(s));
        Module.AssignString(s, other);
        Assert.Equal("closet", Text(s));
        Module.AppendString(s, Module.GetString((ATL.z*)s));
        Assert.Equal("closetcloset", Text(s));
    }

    [Fact]
    public void EmptyingGivesTheSharedEmptyString()
    {
        ATL.f* s = NewString("text");
        Module.AssignString(s, Bytes(""));
        Assert.Equal(0, Module.GetLength((ATL.z*)s));
        Assert.True(Module.GetData((ATL.z*)NewString()) == Module.GetData((ATL.z*)s));
    }

    [Fact]
    public void CopiesShareUntilOneIsWritten()
    {
        ATL.f* s = NewString("shared");
        ATL.f* copy = (ATL.f*)Alloc(4);
        Module.StringCtor(copy, s);
        Assert.True(Module.GetData((ATL.z*)s) == Module.GetData((ATL.z*)copy));
        Module.AppendString(copy, Bytes("!"));
        Assert.True(Module.GetData((ATL.z*)s) != Module.GetData((ATL.z*)copy));
        Assert.Equal("shared", Text(s));
        Assert.Equal("shared!", Text(copy));
        Assert.False(Module.IsShared(Module.GetData((ATL.z*)s)));
        Module.DeleteString(copy, 0);
        Module.AssignString(s, Bytes("a much longer text than before"));
        Assert.Equal("a much longer text than before", Text(s));
    }

    [Fact]
    public void WideTextBecomesShiftJis()
    {
        ATL.f* s = NewString();
        fixed (char* wide = "日本 mail")
            Module.AssignString(s, wide);
        Assert.Equal(new byte[] { 0x93, 0xFA, 0x96, 0x7B, 0x20, 0x6D, 0x61, 0x69, 0x6C }, Sjis.GetBytes(Text(s)));
        fixed (char* wide = "x")
            Module.AssignString(s, (ushort*)wide);
        Assert.Equal("x", Text(s));
    }
}
