// Stands in for the C runtime that the native helpers call: operator new and delete, memmove_s,
// strncpy, strlwr and the invalid-parameter handler. The native structures keep addresses in
// 32-bit fields, so every block handed out lies below 2 GB, in regions mapped from libc.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

internal partial class Module1
{
    [DllImport("libc")]
    private static extern IntPtr mmap(IntPtr address, UIntPtr length, int protection, int flags, int fd, IntPtr offset);

    [DllImport("libc")]
    private static extern int munmap(IntPtr address, UIntPtr length);

    private const int ProtReadWrite = 3, MapPrivateAnonymous = 0x22;
    private const long RegionSize = 16L << 20, LowLimit = 0x80000000L;
    private static readonly object heapLock = new object();
    private static readonly Dictionary<uint, Stack<long>> freeBlocks = new Dictionary<uint, Stack<long>>();
    private static long nextHint = 0x10000000L, regionNext, regionEnd;

    /// <summary>
    /// A block of at least size bytes below 2 GB. Each block keeps its rounded size in the 8 bytes
    /// before it, so that delete can hand it out again for a later request of that size.
    /// </summary>
    internal static unsafe void* @new(uint size)
    {
        uint rounded = (Math.Max(size, 1u) + 7u) & ~7u;
        lock (heapLock)
        {
            Stack<long> free;
            long block;
            if (freeBlocks.TryGetValue(rounded, out free) && free.Count > 0)
            {
                block = free.Pop();
            }
            else
            {
                if (regionEnd - regionNext < rounded + 8L)
                {
                    MapRegion(Math.Max(RegionSize, rounded + 8L));
                }
                block = regionNext + 8L;
                regionNext += rounded + 8L;
                *(uint*)(block - 8L) = rounded;
            }
            return (void*)block;
        }
    }

    private static void MapRegion(long length)
    {
        length = (length + 0xFFFFL) & ~0xFFFFL;
        for (; nextHint + length <= LowLimit; nextHint += length)
        {
            long region = (long)mmap((IntPtr)nextHint, (UIntPtr)(ulong)length, ProtReadWrite, MapPrivateAnonymous, -1, IntPtr.Zero);
            if (region != -1L && region > 0L && region + length <= LowLimit)
            {
                nextHint = region + length;
                regionNext = region;
                regionEnd = region + length;
                return;
            }
            if (region != -1L)
            {
                munmap((IntPtr)region, (UIntPtr)(ulong)length);
            }
        }
        throw new OutOfMemoryException("no memory left below 2 GB");
    }

    internal static unsafe void delete(void* pointer)
    {
        if (pointer == null)
        {
            return;
        }
        uint rounded = *(uint*)((byte*)pointer - 8);
        lock (heapLock)
        {
            Stack<long> free;
            if (!freeBlocks.TryGetValue(rounded, out free))
            {
                free = new Stack<long>();
                freeBlocks.Add(rounded, free);
            }
            free.Push((long)pointer);
        }
    }

    internal static unsafe int memmove_s(void* dest, uint destSize, void* source, uint count)
    {
        if (count > destSize)
        {
            _invalid_parameter_noinfo();
        }
        byte* to = (byte*)dest, from = (byte*)source;
        if (to < from)
        {
            for (uint i = 0; i < count; i++)
            {
                to[i] = from[i];
            }
        }
        else
        {
            for (uint i = count; i > 0; i--)
            {
                to[i - 1] = from[i - 1];
            }
        }
        return 0;
    }

    internal static unsafe sbyte* strncpy(sbyte* dest, sbyte* source, uint count)
    {
        uint i = 0;
        for (; i < count && source[i] != 0; i++)
        {
            dest[i] = source[i];
        }
        for (; i < count; i++)
        {
            dest[i] = 0;
        }
        return dest;
    }

    internal static unsafe sbyte* strlwr(sbyte* text)
    {
        for (sbyte* c = text; *c != 0; c++)
        {
            if (*c >= 'A' && *c <= 'Z')
            {
                *c += 'a' - 'A';
            }
        }
        return text;
    }

    /// <summary>The handler for a bad argument, such as an index past the end.</summary>
    internal static void _invalid_parameter_noinfo()
    {
        throw new ArgumentException("invalid parameter");
    }
}
