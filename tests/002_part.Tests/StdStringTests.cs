/*
 * Tests the program's std string routines on 28-byte strings built by Make. Make initializes with
 * Tidy, reserves room with Grow, copies the bytes and sets the end with Eos. Read takes StringSize
 * bytes from CStr as text.
 */
using System;
using Xunit;
using static Native;

public unsafe class StdStringTests
{
    // A std string of 28 bytes: text inline at +4 or on the heap, size at +20, capacity at +24.
    static std.basic_string* Make(string text)
    {
        std.basic_string* p = (std.basic_string*)Alloc(28);
        Module.Tidy(p, false, 0);
        sbyte* bytes = Bytes(text);
        if (Module.Grow(p, (uint)text.Length, false))
            Module.CopyTraits(Module.MyPtr(p), bytes, (uint)text.Length);
        Module.Eos(p, (uint)text.Length);
        return p;
    }

    static string Read(std.basic_string* p) => new string(Module.CStr(p), 0, (int)Module.StringSize(p));

    [Fact]
    public void AssignSubstringFromAnotherAndItself()
    {
        std.basic_string* source = Make("hello world");
        std.basic_string* target = Make("x");
        // A count past the end is cut to what remains: from offset 6 of "hello world" that leaves
        // "world".
        Module.AssignSubstring(target, source, 6, 100);
        Assert.Equal("world", Read(target));
        // Taking a substring of itself works: 3 bytes from offset 2 give "llo".
        Module.AssignSubstring(source, source, 2, 3);
        Assert.Equal("llo", Read(source));
        // Offset 4 is past the 3 bytes of "llo", so this throws.
        Assert.Throws<ArgumentOutOfRangeException>(() => Module.AssignSubstring(target, source, 4, 1));
        std._DebugHeapBasicString* copy = (std._DebugHeapBasicString*)Alloc(28);
        Module.DebugHeapStringCopyCtor((std._DebugHeapString*)copy, (std._DebugHeapString*)target);
        Assert.Equal("world", new string(Module.CStr(copy), 0, (int)Module.StringSize(copy)));
    }

    [Fact]
    public void EraseGrowAndTidy()
    {
        std.basic_string* p = Make("mailbox");
        // Erasing 3 bytes from offset 1 of "mailbox" leaves "mbox".
        Module.Erase(p, 1, 3);
        Assert.Equal("mbox", Read(p));
        Assert.Throws<ArgumentOutOfRangeException>(() => Module.Erase(p, 5, 1));
        // Growing to 40 moves the text off the inline buffer to one with capacity of at least 40,
        // keeping the contents.
        Assert.True(Module.Grow(p, 40, false));
        Assert.True(Module.MyPtr(p) != (sbyte*)p + 4);
        Assert.True(*(uint*)((byte*)p + 24) >= 40);
        Assert.Equal("mbox", Read(p));
        // Tidy with true and 2 returns to the inline buffer at +4 with capacity 15, keeping the
        // first 2 bytes.
        Module.Tidy(p, true, 2);
        Assert.True(Module.MyPtr(p) == (sbyte*)p + 4);
        Assert.Equal(15u, *(uint*)((byte*)p + 24));
        Assert.Equal("mb", Read(p));
        // A size of uint.MaxValue is refused with InvalidOperationException.
        Assert.Throws<InvalidOperationException>(() => Module.Grow(p, uint.MaxValue, false));
    }
}
