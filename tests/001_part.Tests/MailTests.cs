/*
 * Tests the mail-side helpers. These cover address arrays of label/address records and the mail
 * and parse records that hold them at fixed offsets. They also cover JIS to Shift_JIS conversion,
 * IPv4 parsing, address separators and freeing of an addrinfo chain. Further tests run Winsock
 * startup and an SMTP connection over a real loopback socket, plus copying of records, strings and
 * BSTRs. Fill is the common setup step: it sizes an array and assigns each pair into one element.
 * Records the code under test releases are taken from Module.malloc rather than Alloc.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using Xunit;
using static Native;

public unsafe class MailTests
{
    /// <summary>
    /// The libc socket calls open a real TCP connection, whose descriptor is placed in the SMTP
    /// connection and checked after disconnect.
    /// </summary>
    [DllImport("libc")] static extern int socket(int domain, int type, int protocol);
    [DllImport("libc")] static extern int connect(int fd, byte* address, int length);
    [DllImport("libc")] static extern int fcntl(int fd, int command);

    // Puts label/address pairs into an array of MAILADDR or McMPADDR (8 bytes each).
    static void Fill(void* array, params string[] pairs)
    {
        // A grow-by of -1 leaves the array's grow setting as it was. Elements hold the label at +0
        // and the address at +4, so for pairs "A","a@…","B","b@…", i = 3 writes element 1 at
        // offset 4.
        Module.SetSize((McMpAddrArray*)array, pairs.Length / 2, -1);
        for (int i = 0; i < pairs.Length; i++)
            Module.AssignString((ATL.CStringT*)((byte*)Module.ElementAt((McMpAddrArray*)array, i / 2) + i % 2 * 4), Bytes(pairs[i]));
    }

    [Fact]
    public void MailRecordGivesSenderAndReceiversUntilCleared()
    {
        // The 40-byte mail record holds the sender array at +0 and the receiver array at +20.
        byte* mail = Alloc(40);
        ATL.CStringT* text = NewString();
        // With an empty sender array there is no sender to return.
        Assert.False(Module.GetMailSender((MAIL*)mail, text));
        Fill(mail, "Sender", "from@example.jp");
        Fill(mail + 20, "A", "a@example.jp", "B", "b@example.jp", "C", "c@example.jp");
        Assert.True(Module.GetMailSender((MAIL*)mail, text));
        Assert.Equal("from@example.jp", Text(text));
        // mode is the cursor that GetNextMailReceiver advances. Three receivers give three true
        // calls and then false.
        int mode = 0;
        foreach (string address in new[] { "a@example.jp", "b@example.jp", "c@example.jp" })
        {
            Assert.True(Module.GetNextMailReceiver((MAIL*)mail, &mode, text));
            Assert.Equal(address, Text(text));
        }
        Assert.False(Module.GetNextMailReceiver((MAIL*)mail, &mode, text));
        // Clearing empties both arrays, so the sender lookup fails again.
        Assert.True(Module.ClearMail((MAIL*)mail));
        Assert.Equal(0, Module.GetArraySize((MailAddrArray*)mail));
        Assert.Equal(0, Module.GetArraySize((MailAddrArray*)(mail + 20)));
        Assert.False(Module.GetMailSender((MAIL*)mail, text));
    }

    [Fact]
    public void ParsedAddressesComeInOrderAndStop()
    {
        // The parse record holds the From array at +60, the To array at +80 and the Cc array at
        // +100.
        byte* parse = Alloc(120);
        Fill(parse + 60, "From", "from@example.jp");
        Fill(parse + 80, "To1", "to1@example.jp", "To2", "to2@example.jp");
        Fill(parse + 100, "Cc", "cc@example.jp");
        ATL.CStringT* label = NewString();
        ATL.CStringT* address = NewString();
        // Each walk advances index one entry per call and returns false past the end, so index is
        // reset to 0 before the next list.
        int index = 0;
        Assert.True(Module.GetNextToAddress((McMailParse*)parse, &index, label, address));
        Assert.Equal("To1 to1@example.jp", Text(label) + " " + Text(address));
        Assert.True(Module.GetNextToAddress((McMailParse*)parse, &index, label, address));
        Assert.Equal("To2 to2@example.jp", Text(label) + " " + Text(address));
        Assert.False(Module.GetNextToAddress((McMailParse*)parse, &index, label, address));
        index = 0;
        Assert.True(Module.GetNextFromAddress((McMailParse*)parse, &index, label, address));
        Assert.Equal("From from@example.jp", Text(label) + " " + Text(address));
        Assert.False(Module.GetNextFromAddress((McMailParse*)parse, &index, label, address));
        index = 0;
        Assert.True(Module.GetNextCcAddress((McMailParse*)parse, &index, label, address));
        Assert.Equal("Cc cc@example.jp", Text(label) + " " + Text(address));
        Assert.False(Module.GetNextCcAddress((McMailParse*)parse, &index, label, address));
        // Starting at 1 yields the second To address. The next call returns false without reaching
        // the Cc entry.
        index = 1;
        Assert.True(Module.GetNextReceiver((McMailParse*)parse, &index, address));
        Assert.Equal("to2@example.jp", Text(address));
        Assert.False(Module.GetNextReceiver((McMailParse*)parse, &index, address));
        // A line break alone, in either style, or an empty line counts as blank; a header line
        // does not.
        Assert.True(Module.IsBlankLine((McMailParse*)parse, Bytes("\r\n")));
        Assert.True(Module.IsBlankLine((McMailParse*)parse, Bytes("\n")));
        Assert.True(Module.IsBlankLine((McMailParse*)parse, Bytes("")));
        Assert.False(Module.IsBlankLine((McMailParse*)parse, Bytes("Subject: x\r\n")));
    }

    [Fact]
    public void JisTextBecomesShiftJisWithCrLf()
    {
        // ESC $ B switches to two-byte JIS and ESC ( B switches back; the text also ends lines
        // with a lone LF and with CR LF.
        byte[] jis = { 0x1B, 0x24, 0x42, 0x46, 0x7C, 0x4B, 0x5C, 0x1B, 0x28, 0x42, (byte)'a', 10, (byte)'b', 13, 10, 0 };
        byte* source = Alloc(jis.Length);
        Marshal.Copy(jis, 0, (IntPtr)source, jis.Length);
        byte* dest = Alloc(64);
        Module.JisToSjis(null, (sbyte*)source, (sbyte*)dest);
        // The ten result bytes are 日 and 本 at two bytes each, then a, CR, LF, b, CR, LF: the lone
        // LF gains a CR and the existing CR LF is kept as is.
        Assert.Equal("日本a\r\nb\r\n", Sjis.GetString(dest, 10));
        Assert.Equal(0, dest[10]);
        source[0] = 10;
        source[1] = 0;
        Module.JisToSjis(null, (sbyte*)source, (sbyte*)dest);
        // A lone LF followed by the terminator still becomes CR LF.
        Assert.Equal(new byte[] { 13, 10, 0 }, new[] { dest[0], dest[1], dest[2] });

        // Here two-byte mode has only one byte before the first 0.
        byte[] cut = { 0x1B, 0x24, 0x42, 0x4B, 0, (byte)'a', 0 };
        Marshal.Copy(cut, 0, (IntPtr)source, cut.Length);
        byte* after = Alloc(64);
        Module.JisToSjis(null, (sbyte*)source, (sbyte*)after);
        // The unpaired byte 0x4B comes out as 'K', followed by the terminator; the 'a' after the
        // first 0 is not copied.
        Assert.Equal(new byte[] { (byte)'K', 0, 0 }, new[] { after[0], after[1], after[2] });
    }

    [Fact]
    public void NetworkHelpersParseSeparateAndFree()
    {
        uint address = 0;
        // The address is stored in network byte order, so its bytes in memory are 192, 168, 10, 2.
        Assert.Equal(1, Module.WspiapiParseV4Address(Bytes("192.168.10.2"), &address));
        Assert.Equal(new byte[] { 192, 168, 10, 2 }, BitConverter.GetBytes(address));
        // A host name, an octet above 255, and only three parts are each rejected with 0.
        Assert.Equal(0, Module.WspiapiParseV4Address(Bytes("mx.mail.example.jp"), &address));
        Assert.Equal(0, Module.WspiapiParseV4Address(Bytes("1.2.3.999"), &address));
        Assert.Equal(0, Module.WspiapiParseV4Address(Bytes("1.2.3"), &address));
        // Comma, semicolon, space and the terminating 0 each count as a separator.
        foreach (char separator in ",; \0")
            Assert.Equal(1, Module.IsAddressSeparator((sbyte)separator));
        Assert.Equal(0, Module.IsAddressSeparator((sbyte)'a'));
        // In the 32-bit addrinfo layout, +20 is ai_canonname, +24 ai_addr and +28 ai_next. This
        // builds a two-record chain with a name on the first record and an address on the second,
        // all from Module.malloc so the free routine can release every block.
        byte* second = (byte*)Module.malloc(32);
        Module.memset(second, 0, 32);
        *(void**)(second + 24) = Module.malloc(16);
        byte* first = (byte*)Module.malloc(32);
        Module.memset(first, 0, 32);
        *(sbyte**)(first + 20) = (sbyte*)Module.malloc(8);
        *(byte**)(first + 28) = second;
        Module.WspiapiLegacyFreeAddrInfo((addrinfo*)first);
    }

    [Fact]
    public void WinsockStartsAndSmtpConnectionClosesItsSocket()
    {
        byte* startup = Alloc(4);
        Module.ConstructWsaStartup((CSMTPWSAStartup*)startup);
        // The first byte records that startup succeeded; cleanup clears it and returns true.
        Assert.Equal(1, startup[0]);
        Assert.True(Module.CleanupWsaStartup((CSMTPWSAStartup*)startup));
        Assert.Equal(0, startup[0]);
        // With no startup left outstanding, WSACleanup returns -1. A second cleanup of the same
        // object still returns true.
        Assert.Equal(-1, Module.WSACleanup());
        Assert.True(Module.CleanupWsaStartup((CSMTPWSAStartup*)startup));

        byte* connection = Alloc(24);
        Module.ConstructSmtpConnection((ATL.CSMTPConnection*)connection);
        // A freshly constructed connection is not connected, and disconnecting it returns 0.
        Assert.Equal(0, Module.IsSmtpConnected((ATL.CSMTPConnection*)connection));
        Assert.Equal(0, Module.DisconnectSmtp((ATL.CSMTPConnection*)connection));
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        try
        {
            int fd = socket(2, 1, 0);
            byte* peer = Alloc(16);
            peer[0] = 2;
            peer[2] = (byte)(((IPEndPoint)listener.LocalEndpoint).Port >> 8);
            peer[3] = (byte)((IPEndPoint)listener.LocalEndpoint).Port;
            peer[4] = 127;
            peer[7] = 1;
            Assert.Equal(0, connect(fd, peer, 16));
            *(int*)connection = fd;
            Assert.Equal(1, Module.IsSmtpConnected((ATL.CSMTPConnection*)connection));
            Assert.Equal(1, Module.DisconnectSmtp((ATL.CSMTPConnection*)connection));
            // Disconnect resets the field to -1 and closes the descriptor, so fcntl with F_GETFD
            // on it fails with -1.
            Assert.Equal(-1, *(int*)connection);
            Assert.Equal(-1, fcntl(fd, 1));
        }
        finally
        {
            listener.Stop();
        }
    }

    [Fact]
    public void ArraysEmptyAndRecordsCopy()
    {
        byte* array = Alloc(20);
        Module.SetSize((MailAddrArray*)array, 3, -1);
        Assert.Equal(3, Module.GetArraySize((MailAddrArray*)array));
        Module.RemoveAll((MailAddrArray*)array);
        Module.SetSize((StringArray*)array, 2, -1);
        Assert.Equal(2, Module.GetArraySize((StringArray*)array));
        Module.RemoveAll((StringArray*)array);
        // This array reports its size through GetArrayCount, and it is given a grow-by of 2.
        Module.SetSize((MessageDataArray*)array, 5, 2);
        Assert.Equal(5, Module.GetArrayCount((MessageDataArray*)array));
        Module.RemoveAll((MessageDataArray*)array);
        Module.SetSize((StaticDataArray*)array, 1, -1);
        Assert.Equal(1, Module.GetArraySize((StaticDataArray*)array));
        Module.RemoveAll((StaticDataArray*)array);
        Fill(array, "a", "b");
        Module.RemoveAll((McMpAddrArray*)array);
        Assert.Equal(0, Module.GetArraySize((McMpAddrArray*)array));
        // RemoveAll both empties the array and releases its buffer, leaving the data pointer at +4
        // null.
        Assert.True(*(void**)(array + 4) == null);

        byte* source = Alloc(16);
        byte* copy = Alloc(16);
        // A static record holds a string at +0, an int at +4 and a long at +8; the copy carries
        // all three, 1 << 40 reading as 1099511627776.
        Module.ConstructStaticData((StaticData*)source);
        Module.ConstructStaticData((StaticData*)copy);
        Module.AssignString((ATL.CStringT*)source, Bytes("inbox"));
        *(int*)(source + 4) = 7;
        *(long*)(source + 8) = 1L << 40;
        Module.AssignRecord((StaticData*)copy, (StaticData*)source);
        Assert.Equal("inbox 7 1099511627776", Text(copy) + " " + *(int*)(copy + 4) + " " + *(long*)(copy + 8));
        Fill(array, "label", "address", "", "");
        Module.AssignRecord((MAILADDR*)Module.ElementAt((MailAddrArray*)array, 1), (MAILADDR*)Module.ElementAt((MailAddrArray*)array, 0));
        // Element 0 is copied into element 1 as a MAILADDR, then element 1 back into element 0 as
        // a McMPADDR. Element 1 therefore keeps "label address".
        Module.AssignRecord((McMPADDR*)Module.ElementAt((McMpAddrArray*)array, 0), (McMPADDR*)Module.ElementAt((MailAddrArray*)array, 1));
        Assert.Equal("label address", Text(Module.ElementAt((McMpAddrArray*)array, 1)) + " " + Text((byte*)Module.ElementAt((McMpAddrArray*)array, 1) + 4));
        ATL.CStringT* owned = (ATL.CStringT*)Module.malloc(4);
        Module.ConstructString(owned, (ATL.CStringT*)source);
        // Destroying and freeing the copy leaves the source string readable as "inbox".
        Module.DestroyAndFree(owned, 1);
        Assert.Equal("inbox", Text(source));

        char* bstr = Module.SysAllocStringByteLen(Bytes("abc"), 3);
        ATL.CComBSTR* copied = (ATL.CComBSTR*)Alloc(4);
        // The copy gets its own BSTR with the same three ANSI bytes; a null BSTR copies to null.
        Module.ConstructBstrCopy(copied, (ATL.CComBSTR*)&bstr);
        Assert.True(*(char**)copied != bstr);
        Assert.Equal("abc", Marshal.PtrToStringAnsi((IntPtr)(*(char**)copied)));
        Module.DestroyBstr(copied);
        char* none = null;
        Module.ConstructBstrCopy(copied, (ATL.CComBSTR*)&none);
        Assert.True(Module.IsBstrNull(copied));

        byte* database = Alloc(64);
        Module.ConstructDaoDatabase((CDaoDatabase*)database, null);
        // The McDB is the pointer to the database, and a database only constructed is not open.
        Assert.False(Module.McDBIsOpen((McDB*)&database));
    }

    [Fact]
    public void ArrayGrowthKeepsElementsAndShrinkingReleasesThem()
    {
        byte* array = Alloc(20);
        Fill(array, "label", "kept");
        ATL.CStringT* share = NewString();
        // share now refers to the same string data as element 0's address, which IsShared reports
        // below.
        Module.AssignString(share, (ATL.CStringT*)((byte*)Module.ElementAt((McMpAddrArray*)array, 0) + 4));
        // Growing to 40 leaves the capacity field at +12 at 40. Element 0 keeps its text, and new
        // elements start as empty strings.
        Module.SetSize((McMpAddrArray*)array, 40, -1);
        Assert.Equal(40, *(int*)(array + 12));
        Assert.Equal("kept", Text((byte*)Module.ElementAt((McMpAddrArray*)array, 0) + 4));
        Assert.Equal("", Text(Module.ElementAt((McMpAddrArray*)array, 39)));
        Assert.True(Module.IsShared(Module.GetData((ATL.CSimpleStringT*)share)));
        // Removing the elements drops the array's reference, so share is no longer shared yet
        // still holds "kept".
        Module.RemoveAll((McMpAddrArray*)array);
        Assert.False(Module.IsShared(Module.GetData((ATL.CSimpleStringT*)share)));
        Assert.Equal("kept", Text(share));
    }
}
