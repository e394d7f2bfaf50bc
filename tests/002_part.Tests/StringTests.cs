using System.Runtime.InteropServices;
using System.Text;
using Xunit;

public unsafe class StringTests
{
    [Fact]
    public void Probe()
    {
        var s = (ATL.f*)Marshal.AllocHGlobal(4);
        Module.StringCtor(s);
        fixed (byte* t = Encoding.ASCII.GetBytes("hello\0"))
            Module.AssignString(s, (sbyte*)t);
        Assert.Equal("hello", Marshal.PtrToStringAnsi((System.IntPtr)Module.GetString((ATL.z*)s)));
    }
}
