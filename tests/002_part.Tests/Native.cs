
// CStrings for the tests, made and read through the program's own functions.
static unsafe partial class Native
{
    public static ATL.f* NewString(string text = null)
    {
        ATL.f* p = (ATL.f*)Alloc(4);
        Module.StringCtor(p);
        if (text != null)
            Module.AssignString(p, Bytes(text));
        return p;
    }

    public static string Text(void* p)
    {
        return Sjis.GetString((byte*)Module.GetString((ATL.z*)p), Module.GetLength((ATL.z*)p));
    }
}
