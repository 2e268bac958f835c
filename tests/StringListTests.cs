/*
 * Tests check a native string list: counting, iterating, copying, filling, swapping, popping and
 * clearing. They also cover construction over stale storage, refusal of bad input, hash key
 * copying and error texts. Raw fields of the list at byte offsets 4, 8 and 12 are read through
 * Field.
 */
using System;
using Xunit;
using static Native;

public unsafe class StringListTests
{
    [Fact]
    public void ListsHoldCopyFillSwapPopAndClearStrings()
    {
        std.ObjectRef* list = List("short", LongA);
        Assert.Equal(2u, Module1.GetStringCount(list));
        Assert.Equal(3u, Module1.GetCapacity((std.ObjectRef*)Range(28, 2, 3)));
        Assert.Equal(LongA, At(list, 1));
        std.StringIterator* begin = (std.StringIterator*)New(8), end = (std.StringIterator*)New(8);
        Module1.BeginIterator(list, begin);
        Module1.EndIterator(list, end);
        // End minus begin gives the element count, with begin passed as a const iterator.
        Assert.Equal(2, Module1.IteratorDistance(end, (std.StringConstIterator*)begin));

        std.ObjectRef* other = List(LongB, "x");
        std.BufferHandle* first = (std.BufferHandle*)Field(list, 4), last = (std.BufferHandle*)Field(list, 8);
        // Copies both of list's strings over other's two and returns the slot after the last one
        // written, which equals other's field at offset 8.
        std.BufferHandle* result = Module1.CopyRangeForward(first, last, (std.BufferHandle*)Field(other, 4));
        Assert.Equal(Field(other, 8), (int)result);
        Assert.Equal("short", At(other, 0));
        Assert.Equal(LongA, At(other, 1));

        Module1.FillRange(first, last, String(LongB));
        Assert.Equal(LongB, At(list, 0));
        // other still holds LongA, so the earlier copy did not share storage with list.
        Assert.Equal(LongA, At(other, 1));
        Module1.SwapElements(Module1.GetElementAt(other, 0), Module1.GetElementAt(other, 1));
        Assert.Equal(LongA, At(other, 0));
        Assert.Equal("short", At(other, 1));

        Module1.PopBack(other);
        Assert.Equal(1u, Module1.GetStringCount(other));
        Module1.ClearAndFree(other);
        Assert.Equal(0u, Module1.GetStringCount(other));
        // Unlike PopBack, ClearAndFree also zeroes the field at offset 12.
        Assert.Equal(0, Field(other, 12));
    }

    [Fact]
    public void FillUninitializedConstructsOverStaleLongStrings()
    {
        std.ObjectRef* list = List(LongA, LongB);
        // Storage whose bytes still describe the list's long strings, as after a move.
        std.BufferHandle* stale = (std.BufferHandle*)New(56);
        Buffer.MemoryCopy((void*)Field(list, 4), stale, 56, 56);
        Module1.FillUninitialized(stale, (std.BufferHandle*)((byte*)stale + 56), String("fill"));
        Assert.Equal("fill", Read((std.BufferHandle*)((byte*)stale + 28)));
        // A new string is allocated after the fill. The list's originals still reading back shows
        // the fill wrote over the copied bytes without releasing the blocks those bytes point to.
        String(LongA.Replace("A", "C"));
        Assert.Equal(LongA, At(list, 0));
        Assert.Equal(LongB, At(list, 1));
    }

    [Fact]
    public void BadIndexesIteratorsAndCapacitiesAreRefused()
    {
        std.ObjectRef* list = List("a", "b"), other = List("c");
        Assert.Throws<ArgumentException>(() => Module1.GetElementAt(list, 2));
        std.StringIterator* end = (std.StringIterator*)New(8);
        std.StringConstIterator* begin = (std.StringConstIterator*)New(8);
        Module1.EndIterator(list, end);
        Module1.BeginIterator(other, (std.StringIterator*)begin);
        // Iterators taken from two different lists cannot be subtracted.
        Assert.Throws<ArgumentException>(() => Module1.IteratorDistance(end, begin));
        // An oversized allocation request is refused with this exact message.
        Exception error = Assert.Throws<InvalidOperationException>(() => Module1.AllocateStringList(list, 153391690u));
        Assert.Equal("vector<T> too long", error.Message);
    }

    [Fact]
    public void CopyHashKeyCopiesTheTextIntoItsOwnBlock()
    {
        HashKey* source = (HashKey*)New(32), target = (HashKey*)New(32);
        Field(source, 0) = 7;
        Module1.ConstructText((std.BufferHandle*)((byte*)source + 4), Text(LongA));
        Module1.ConstructText((std.BufferHandle*)((byte*)target + 4), Text("old"));
        Module1.CopyHashKey(target, source);
        // Releasing the source and then allocating again before the check shows that target holds
        // its own copy of the text, not the source's block.
        Module1.ReleaseBlock((std.BufferHandle*)((byte*)source + 4), 0);
        String(LongB);
        Assert.Equal(7, Field(target, 0));
        Assert.Equal(LongA, Read((std.BufferHandle*)((byte*)target + 4)));
    }

    [Fact]
    public void ErrorsGiveTheirMessages()
    {
        void* error = New(40);
        // The text sits at byte 12 of the error, and both the runtime error getter and the logic
        // error getter return it.
        Module1.ConstructText((std.BufferHandle*)((byte*)error + 12), Text("bad material"));
        Assert.Equal("bad material", new string(Module1.GetErrorText((std.runtime_error*)error)));
        Assert.Equal("bad material", new string(Module1.GetLogicErrorText((std.logic_error*)error)));
    }
}
