/*
 * Tests Module1's list helpers on hand-built layouts. The layouts cover pointer vectors and slot
 * blocks of 4-byte entries, bit lists of 32-bit words, and lists of 44-byte actor entries and
 * 4-byte lights. Each test fills memory directly through Native.Field and then checks counts,
 * capacities, iterator distances and element addresses. Bounds errors are expected as
 * ArgumentException from the index helpers, or as InvalidOperationException when allocating a
 * block with an oversized count. Counts and distances are in elements, not bytes.
 */
using System;
using Xunit;
using static Native;

public unsafe class PointerBitActorTests
{
    [Fact]
    public void ShaderVarListsFillRelocateMoveAndMeasure()
    {
        // Three 4-byte slots are in use out of four, so last is first + 12 and end is first + 16.
        std.PointerVector* vector = (std.PointerVector*)Range(4, 3, 4);
        ShaderVar** first = (ShaderVar**)Field(vector, 4);
        int* value = (int*)New(4);
        *value = 9;
        // FillRange copies *value into the 3 slots and returns the address just past them, which
        // equals last.
        Assert.Equal(Field(vector, 8), (int)Module1.FillRange(vector, first, 3, (ShaderVar**)value));
        Assert.Equal(9, Field(first, 8));
        Field(first, 0) = 1;
        Field(first, 4) = 2;
        // Slots [first, first+8) are copied to first+4. Starting from {1,2,9}, this gives {1,1,2}:
        // the overlapping copy keeps the original 2.
        Module1.RelocateRange(vector, first, (ShaderVar**)((byte*)first + 8), (ShaderVar**)((byte*)first + 4));
        Assert.Equal(new[] { 1, 1, 2 }, new[] { Field(first, 0), Field(first, 4), Field(first, 8) });
        Field(first, 4) = 5;
        // Starting from {1,5,2}, the two slots from first are moved so that they end at first+12,
        // which gives {1,1,5}. The returned start of the moved range is first + 4.
        ShaderVar** start = Module1.MoveBackward(first, (ShaderVar**)((byte*)first + 8), (ShaderVar**)((byte*)first + 12));
        Assert.Equal((int)first + 4, (int)start);
        Assert.Equal(new[] { 1, 1, 5 }, new[] { Field(first, 0), Field(first, 4), Field(first, 8) });
        Assert.Equal(3u, Module1.GetVectorSize(vector));
        Assert.Equal(4u, Module1.GetCapacity(vector));
        std.VectorIterator* begin = (std.VectorIterator*)New(8), end = (std.VectorIterator*)New(8);
        Module1.BeginVectorIterator(vector, begin);
        Module1.EndVectorIterator(vector, end);
        // The distance is 3 elements, that is 12 bytes divided by the 4-byte slot size.
        Assert.Equal(3, Module1.GetDistance(end, (std.VectorConstIterator*)begin));
    }

    [Fact]
    public void SlotListsCountTheirSlotsAndCapacity()
    {
        std.VariableBlock* block = (std.VariableBlock*)New(16);
        Assert.True(Module1.AllocateVariableBlock(block, 4));
        int* value = (int*)New(4);
        *value = 0x1234;
        // Two slots are filled from first. The slot at offset 4 holds 0x1234 and the slot at
        // offset 8 still reads zero.
        block->last = (int)Module1.FillPointerRange(block, (std.StringPool**)block->first, 2, (std.StringPool**)value);
        Assert.Equal(0x1234, Field((void*)block->first, 4));
        Assert.Equal(0, Field((void*)block->first, 8));
        Assert.Equal(2u, Module1.PointerCount(block));
        Assert.Equal(4u, Module1.PointerCapacity(block));
        std.SlotIterator* begin = (std.SlotIterator*)New(8), end = (std.SlotIterator*)New(8);
        Module1.BeginPointerIterator(block, begin);
        Module1.EndPointerIterator(block, end);
        Assert.Equal(2, Module1.PointerDistance(end, (std.SlotConstIterator*)begin));
        // 2^30 four-byte slots would need 2^32 bytes, which 32-bit sizes cannot express, so the
        // allocation throws.
        Assert.Throws<InvalidOperationException>(() => Module1.AllocateVariableBlock(block, 1073741824u));
    }

    [Fact]
    public void BitListsFindTestAndMeasureBits()
    {
        std.ContainerHeader* bits = (std.ContainerHeader*)New(20);
        // Offset 0 holds the bit count: 40 bits, spread over two 32-bit words.
        Field(bits, 0) = 40;
        uint* words = (uint*)New(8);
        // Bits 0 and 2 are set in word 0, and bit 39 (32 + 7) in word 1.
        words[0] = 0b101;
        words[1] = 1u << 7;
        Field(bits, 8) = (int)words;
        // Offsets 12 and 16 are both set to just past the second word.
        Field(bits, 12) = Field(bits, 16) = (int)words + 8;
        std.BitIterator* filled = (std.BitIterator*)New(12), iterator = (std.BitIterator*)New(12);
        Module1.BeginBitIteratorFilled(bits, filled);
        // The filled end is word pointer words+4 with bit offset 8, which is position 32 + 8 = 40,
        // one past the last bit in use.
        Assert.Equal(((int)words + 4, 8), (Field(filled, 4), Field(filled, 8)));

        std.BitReference* reference = (std.BitReference*)New(12);
        Func<int, bool> testBit = offset =>
        {
            // The iterator is shared, so the offsets add up: 0, 1 and 38 reach positions 0, 1 and
            // 39. Then -1 reaches 38 and -36 reaches 2.
            Module1.ToBitReference(Module1.AdvanceBitIterator(iterator, offset), reference);
            return Module1.TestBit(reference);
        };
        Module1.BeginBitIterator(bits, iterator);
        Assert.True(testBit(0));
        Assert.False(testBit(1));
        Assert.True(testBit(38));
        Assert.Equal(39u, Module1.GetBitPosition((std.ks*)reference));
        Assert.False(testBit(-1));
        Assert.True(testBit(-36));
        // From position 2 to the filled end at 40 is 38 bits.
        Assert.Equal(38, Module1.BitDistance(filled, (std.kq*)iterator));

        // Seen from offset 4, the bit list's word fields at 8, 12 and 16 become the word list's
        // first, last and end.
        std.BufferHeader* wordList = (std.BufferHeader*)((byte*)bits + 4);
        // 40 bits round up to two 32-bit words.
        Assert.Equal(2u, Module1.GetWordCount(40));
        Assert.Equal(2u, Module1.WordCount(wordList));
        Assert.Throws<ArgumentException>(() => Module1.WordAt(wordList, 2));
        // With the reference's word pointer cleared, TestBit throws instead of reading.
        Field(reference, 0) = 0;
        Assert.Throws<ArgumentException>(() => Module1.TestBit(reference));
    }

    [Fact]
    public void ActorListsCountReachMeasureAndDestroy()
    {
        // Actor entries are 44 bytes each, with two in use out of three.
        std.ActorSelection* actors = (std.ActorSelection*)Range(44, 2, 3);
        Assert.Equal(2u, Module1.ActorCount(actors));
        Assert.Equal(3u, Module1.ActorCapacity(actors));
        Assert.Equal(Field(actors, 4) + 44, (int)Module1.ActorAt(actors, 1));
        // The bound is the count, 2, not the capacity, 3.
        Assert.Throws<ArgumentException>(() => Module1.ActorAt(actors, 2));
        std.ActorSelectionIterator* begin = (std.ActorSelectionIterator*)New(8), end = (std.ActorSelectionIterator*)New(8);
        Module1.BeginActorIterator(actors, begin);
        Module1.EndActorIterator(actors, end);
        Assert.Equal(2, Module1.ActorDistance(end, (std.ActorSelectionConstIterator*)begin));
        Module1.DestroyActorRange(actors, (ActorSelectedList*)Field(actors, 4), (ActorSelectedList*)Field(actors, 8));

        std.AllocatorHint* lights = (std.AllocatorHint*)Range(4, 2, 2);
        Assert.Equal(Field(lights, 4) + 4, (int)Module1.GetLightAt(lights, 1));
        // Index 2 equals the count of two lights, so it throws.
        Assert.Throws<ArgumentException>(() => Module1.GetLightAt(lights, 2));
    }
}
