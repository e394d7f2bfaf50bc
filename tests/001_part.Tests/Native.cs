using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Memory and CStrings for the tests, made and read through the program's own functions.
static unsafe class Native
{
    public static readonly Encoding Sjis = Encoding.GetEncoding(932);

    public static byte* Alloc(int size)
    {
        byte* p = (byte*)Marshal.AllocHGlobal(size);
        for (int i = 0; i < size; i++)
            p[i] = 0;
        return p;
    }

    public static sbyte* Bytes(string text)
    {
        byte[] bytes = Sjis.GetBytes(text + "\0");
        byte* p = Alloc(bytes.Length);
        Marshal.Copy(bytes, 0, (IntPtr)p, bytes.Length);
        return (sbyte*)p;
    }

    public static ATL.i* NewString(string text = null)
    {
        ATL.i* p = (ATL.i*)Alloc(4);
        Module.ConstructString(p);
        if (text != null)
            Module.AssignString(p, Bytes(text));
        return p;
    }

    public static string Text(void* p)
    {
        return Sjis.GetString((byte*)Module.GetString((ATL.l*)p), Module.GetLength((ATL.l*)p));
    }

    // Runs a dialog with the given typed lines and returns what it printed.
    public static string Run(void* dialog, string input = "")
    {
        TextWriter output = Console.Out;
        TextReader reader = Console.In;
        var printed = new StringWriter();
        Console.SetOut(printed);
        Console.SetIn(new StringReader(input));
        try
        {
            Xunit.Assert.Equal(1, Module.DoModal((CDialog*)dialog));
        }
        finally
        {
            Console.SetOut(output);
            Console.SetIn(reader);
        }
        return printed.ToString();
    }
}
