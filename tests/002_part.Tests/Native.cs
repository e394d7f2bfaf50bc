
// CStrings for the tests, made through the program's own functions.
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
}
