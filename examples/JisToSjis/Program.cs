/*
 * Reads standard input byte by byte and hands each line, newline included, to ConvertJisToSjis as
 * a zero-terminated string. It then writes the converted bytes up to their first zero.
 */
using System;
using System.IO;

// Example of 002_part: reads ISO-2022-JP text from standard input and writes it
// as Shift_JIS through ConvertJisToSjis, line by line.
static unsafe class Program
{
    static void Main()
    {
        Stream input = Console.OpenStandardInput();
        Stream output = Console.OpenStandardOutput();
        var line = new MemoryStream();
        int next;
        while ((next = input.ReadByte()) >= 0)
        {
            line.WriteByte((byte)next);
            if (next == '\n')
                Convert(line, output);
        }
        // Converts a last line that has no newline; Convert skips an empty buffer.
        Convert(line, output);
        output.Flush();
    }

    static void Convert(MemoryStream line, Stream output)
    {
        if (line.Length == 0)
            return;
        line.WriteByte(0);
        byte[] source = line.ToArray();
        byte[] dest = new byte[source.Length * 2];
        fixed (byte* from = source, to = dest)
        {
            Module.ConvertJisToSjis(null, (sbyte*)from, (sbyte*)to);
            output.Write(dest, 0, Array.IndexOf(dest, (byte)0));
        }
        line.SetLength(0);
    }
}
