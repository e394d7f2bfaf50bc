/*
 * Checks the mail code's JIS to Shift_JIS conversion and the address lookups of a hand-built parse
 * object. Fill writes label and address pairs into the address arrays at +60, +80 and +100 of a
 * zeroed 120-byte object. Each GetNext call walks one array through an index the caller keeps
 * between calls.
 */
using System;
using System.Runtime.InteropServices;
using Xunit;
using static Native;

public unsafe class MailTests
{
    static void Fill(void* array, params string[] pairs)
    {
        // Each element holds two CStrings, the label at +0 and the address at +4, so i / 2 picks
        // the element and i % 2 * 4 the field; four strings give two elements.
        Module.SetSize((McMpAddrArray*)array, pairs.Length / 2, -1);
        for (int i = 0; i < pairs.Length; i++)
            Module.AssignString((ATL.CStringT*)((byte*)Module.ElementAt((McMpAddrArray*)array, i / 2) + i % 2 * 4), Bytes(pairs[i]));
    }

    [Fact]
    public void JisTextBecomesShiftJisWithCrLf()
    {
        byte[] jis = { 0x1B, 0x24, 0x42, 0x46, 0x7C, 0x4B, 0x5C, 0x1B, 0x28, 0x42, (byte)'a', 10, (byte)'b', 0 };
        byte* source = Alloc(jis.Length);
        Marshal.Copy(jis, 0, (IntPtr)source, jis.Length);
        byte* dest = Alloc(64);
        Module.ConvertJisToSjis(null, (sbyte*)source, (sbyte*)dest);
        // The LF becomes CRLF, so the output is 8 bytes followed by a zero.
        Assert.Equal("日本a\r\nb", Sjis.GetString(dest, 8));
        Assert.Equal(0, dest[8]);

        // A zero ends this input early, so only 'K' comes out and the 'a' after the zero never
        // reaches the output.
        byte[] cut = { 0x1B, 0x24, 0x42, 0x4B, 0, (byte)'a', 0 };
        Marshal.Copy(cut, 0, (IntPtr)source, cut.Length);
        byte* after = Alloc(64);
        Module.ConvertJisToSjis(null, (sbyte*)source, (sbyte*)after);
        Assert.Equal(new byte[] { (byte)'K', 0, 0 }, new[] { after[0], after[1], after[2] });
    }

    [Fact]
    public void ParsedAddressesComeInOrderAndStop()
    {
        byte* parse = Alloc(120);
        Fill(parse + 60, "From", "from@example.jp");
        Fill(parse + 80, "To1", "to1@example.jp", "To2", "to2@example.jp");
        Fill(parse + 100, "Cc", "cc@example.jp");
        ATL.CStringT* label = NewString();
        ATL.CStringT* address = NewString();
        int index = 0;
        // Each true result advances index: the second call lands on the second To entry, and a
        // third finds none.
        Assert.True(Module.GetNextTo((McMailParse*)parse, &index, label, address));
        Assert.True(Module.GetNextTo((McMailParse*)parse, &index, label, address));
        Assert.Equal("To2 to2@example.jp", Text(label) + " " + Text(address));
        Assert.False(Module.GetNextTo((McMailParse*)parse, &index, label, address));
        index = 0;
        Assert.True(Module.GetNextFrom((McMailParse*)parse, &index, label, address));
        Assert.Equal("From from@example.jp", Text(label) + " " + Text(address));
        Assert.False(Module.GetNextFrom((McMailParse*)parse, &index, label, address));
        index = 0;
        Assert.True(Module.GetNextCc((McMailParse*)parse, &index, label, address));
        Assert.Equal("Cc cc@example.jp", Text(label) + " " + Text(address));
        Assert.False(Module.GetNextCc((McMailParse*)parse, &index, label, address));
        index = 0;
        Assert.True(Module.GetNextToAddress((McMailParse*)parse, &index, address));
        Assert.Equal("to1@example.jp", Text(address));
        // GetNextToAddress fills only the address and leaves index at 1 after the first entry.
        Assert.Equal(1, index);
        Module.RemoveAll((McMpAddrArray*)(parse + 80));
        Assert.Equal(0, Module.GetCount((McMpAddrArray*)(parse + 80)));
        // After RemoveAll the array is empty, so the lookup fails even though index is already 1.
        Assert.False(Module.GetNextToAddress((McMailParse*)parse, &index, address));
        Assert.True(Module.IsBlankLine((McMailParse*)parse, Bytes("\r\n")));
        Assert.True(Module.IsBlankLine((McMailParse*)parse, Bytes("\n")));
        // An empty line counts as blank, as do CRLF and a bare LF.
        Assert.True(Module.IsBlankLine((McMailParse*)parse, Bytes("")));
        Assert.False(Module.IsBlankLine((McMailParse*)parse, Bytes("To: x\r\n")));
    }
}
