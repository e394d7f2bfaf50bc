using System;
using System.IO;

// CStrings for the tests, made through the program's own functions, and dialog runs.
static unsafe partial class Native
{
    public static ATL.CStringT* NewString(string text = null)
    {
        ATL.CStringT* p = (ATL.CStringT*)Alloc(4);
        Module.ConstructString(p);
        if (text != null)
            Module.AssignString(p, Bytes(text));
        return p;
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
