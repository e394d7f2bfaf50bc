using System.Runtime.InteropServices;
using System.Text;
using Xunit;

public unsafe class StringTests
{
    [Fact]
    public void Probe()
    {
        Assert.Equal(4, System.IntPtr.Size);
        var s = (ATL.i*)Marshal.AllocHGlobal(4);
        Module.ConstructString(s);
        fixed (byte* t = Encoding.ASCII.GetBytes("hello\0"))
            Module.AssignString(s, (sbyte*)t);
        Assert.Equal("hello", Marshal.PtrToStringAnsi((System.IntPtr)Module.GetString((ATL.l*)s)));
        Module.DestroyString(s);
    }
}
