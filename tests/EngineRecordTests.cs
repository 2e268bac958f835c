/*
 * Tests Module1's plain record helpers on blocks from Native.New. These cover three-float vector
 * math, whole-record copies, and release functions whose second argument decides whether the block
 * also goes back to the allocator. The release checks depend on @new handing back the most
 * recently freed block of the same rounded size.
 */
using Xunit;
using static Native;

public unsafe class EngineRecordTests
{
    private static float[] Floats(void* record, int count)
    {
        float[] values = new float[count];
        for (int i = 0; i < count; i++)
        {
            values[i] = ((float*)record)[i];
        }
        return values;
    }

    [Fact]
    public void VectorMathSetsAddsScalesZeroesAndCopies()
    {
        // Each vector is 12 bytes, holding three floats.
        Vector* a = (Vector*)New(12), b = (Vector*)New(12), result = (Vector*)New(12);
        Module1.SetVector3(a, 1f, 2f, 3f);
        Module1.SetVec3(b, 10f, 20f, 30f);
        // The middle pointer receives the sum: {1,2,3} + {10,20,30} = {11,22,33}.
        Module1.AddVector3(a, result, b);
        Assert.Equal(new[] { 11f, 22f, 33f }, Floats(result, 3));
        // result is overwritten with a scaled by 0.5, so {1,2,3} becomes {0.5,1,1.5}. The third
        // argument is the source, and the old contents of result are not used.
        Module1.ScaleVector3(result, 0.5f, a);
        Assert.Equal(new[] { 0.5f, 1f, 1.5f }, Floats(result, 3));
        // The first argument is the destination: b receives a's {1,2,3}.
        Module1.CopyVec3((NxVec3*)b, (NxVec3*)a);
        Assert.Equal(new[] { 1f, 2f, 3f }, Floats(b, 3));
        Module1.ZeroVector3(a);
        Assert.Equal(new[] { 0f, 0f, 0f }, Floats(a, 3));
    }

    [Fact]
    public void RecordsAreCopiedWhole()
    {
        EngineNxScenes* source = (EngineNxScenes*)New(92), target = (EngineNxScenes*)New(92);
        for (int i = 0; i < 92; i++)
        {
            ((byte*)source)[i] = (byte)(i + 1);
            ((byte*)target)[i] = 0;
        }
        Module1.CopyScenes(target, source);
        // Record bytes 62 and 63 stay zero. Given the padding note below, this means the scene
        // description starts 4 bytes into the record.
        for (int i = 0; i < 92; i++)
        {
            // The scene description's bytes 58 and 59 are padding, which is not copied.
            Assert.Equal(i == 62 || i == 63 ? 0 : i + 1, ((byte*)target)[i]);
        }

        SimpleBatch* batch = (SimpleBatch*)New(128), copy = (SimpleBatch*)New(128);
        for (int i = 0; i < 32; i++)
        {
            ((float*)batch)[i] = i * 1.5f;
        }
        Module1.CopyBatch(copy, batch);
        Assert.Equal(Floats(batch, 32), Floats(copy, 32));
    }

    [Fact]
    public void ReleasesTearDownAndFreeOnBitZero()
    {
        World* world = (World*)New(24);
        // With 0 the world is torn down but not freed, so the next 24-byte request gets a
        // different block.
        Assert.Equal((int)world, (int)Module1.ReleaseWorld(world, 0));
        Assert.NotEqual((int)world, (int)New(24));
        Module1.ReleaseWorld(world, 1);
        // With 1 the block goes onto the free list for its size, so the next New(24) returns it.
        Assert.Equal((int)world, (int)New(24));

        ModelFrame* frame = (ModelFrame*)New(24);
        Assert.Equal((int)frame, (int)Module1.ReleaseModelFrame(frame, 1));
        Assert.Equal((int)frame, (int)New(24));

        std.FrameVector* frames = (std.FrameVector*)Range(4, 1, 2);
        Assert.Equal((int)frames, (int)Module1.ReleaseResource(frames, 0));
        // With 0 the list's first, last and end are cleared to zero, but the 16-byte header stays
        // in use.
        Assert.Equal(0, Field(frames, 4) | Field(frames, 8) | Field(frames, 12));
        Module1.ReleaseResource(frames, 1);
        Assert.Equal((int)frames, (int)New(16));

        std.BufferHandle* buffer = String(LongA);
        Assert.Equal((int)buffer, (int)Module1.ReleaseBlock(buffer, 0));
        // With 0 the buffer is left holding empty text. With 1 its 28-byte block is freed, as the
        // next check shows.
        Assert.Equal("", Read(buffer));
        Module1.ReleaseBlock(buffer, 1);
        Assert.Equal((int)buffer, (int)New(28));
    }
}
