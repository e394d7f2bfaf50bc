
// CStrings for the tests, made and read through the program's own functions.
static unsafe partial class Native
{
    public static ATL.CStringT* NewString(string text = null)
    {
        ATL.CStringT* p = (ATL.CStringT*)Alloc(4);
        Module.StringCtor(p);
        if (text != null)
            Module.AssignString(p, Bytes(text));
        return p;
    }

    public static string Text(void* p)
    {
        return Sjis.GetString((byte*)Module.GetString((ATL.CSimpleStringT*)p), Module.GetLength((ATL.CSimpleStringT*)p));
    }
}
