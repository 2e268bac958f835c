/*
 * Builds native structures in blocks from Module1.@new, the same way the editor does. It covers
 * raw blocks, NUL-terminated ASCII texts, 28-byte string buffers, string lists, and 16-byte list
 * headers with first, last and end at offsets 4, 8 and 12. Addresses are stored as 32-bit ints, so
 * Field reads and writes them through a ref. The assembly attribute runs the tests one at a time,
 * so no other test can allocate between a release and the New that checks which block comes back.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Builds native structures from Module1.@new, as the editor does.</summary>
internal static unsafe class Native
{
    internal const string LongA = "a text long enough for its own block, A";
    internal const string LongB = "a text long enough for its own block, B";

    internal static void* New(uint size)
    {
        return Module1.@new(size);
    }

    internal static sbyte* Text(string text)
    {
        // The byte count includes the NUL, so "ab" takes a 3-byte block.
        byte[] bytes = Encoding.ASCII.GetBytes(text + "\0");
        sbyte* block = (sbyte*)New((uint)bytes.Length);
        Marshal.Copy(bytes, 0, (IntPtr)block, bytes.Length);
        return block;
    }

    internal static std.BufferHandle* String(string text)
    {
        std.BufferHandle* buffer = (std.BufferHandle*)New(28);
        Module1.ConstructText(buffer, Text(text));
        return buffer;
    }

    internal static string Read(std.BufferHandle* buffer)
    {
        return new string(Module1.GetBufferText(buffer));
    }

    internal static ref int Field(void* structure, int offset)
    {
        // Returning a ref lets callers assign through the field, as in Field(list, 8) += 28.
        return ref *(int*)((byte*)structure + offset);
    }

    /// <summary>A string list holding the texts, each constructed at its end.</summary>
    internal static std.ObjectRef* List(params string[] texts)
    {
        std.ObjectRef* list = (std.ObjectRef*)New(16);
        // Room is reserved first. Each text is then built at the list's last address, offset 8,
        // and last moves on by 28 bytes, the size of one string buffer.
        Module1.AllocateStringList(list, (uint)texts.Length);
        foreach (string text in texts)
        {
            Module1.ConstructAt((std.RecordView*)list, (std.BufferHandle*)Field(list, 8), String(text));
            Field(list, 8) += 28;
        }
        return list;
    }

    internal static string At(std.ObjectRef* list, uint position)
    {
        return Read(Module1.GetElementAt(list, position));
    }

    /// <summary>A 16-byte list over storage for capacity elements of size bytes, count of them in use.</summary>
    internal static void* Range(int size, int count, int capacity)
    {
        void* list = New(16);
        // For example, Range(4, 1, 2) allocates 8 bytes at S and sets first = S, last = S + 4 and
        // end = S + 8.
        int storage = (int)New((uint)(size * capacity));
        Field(list, 4) = storage;
        Field(list, 8) = storage + size * count;
        Field(list, 12) = storage + size * capacity;
        return list;
    }
}
