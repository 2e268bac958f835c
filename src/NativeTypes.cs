/*
 * Declares each native structure as an empty C# struct, so that pointers to it can be typed and
 * handed between the editor, the tests and Module1 without any member access. Sizes are never
 * taken from these types: each caller passes its own byte count to Module1.@new, such as 96 for a
 * ConfigFile or 28 for a std.BufferHandle. The std namespace gathers the list, iterator and
 * allocator types. VariableBlock is the only type here with named fields, because the tests read
 * and set them through a typed pointer.
 */
using System.Runtime.InteropServices;

// The native structures that Module1 reads and writes through pointers. Their layouts are 32-bit:
// the code reads each field at a byte offset, so only a structure whose fields are named has them.

internal struct Actor { }
internal struct ActorSelectedList { }
internal struct ConfigFile { }
internal struct EngineNxScenes { }
internal struct HashKey { }
internal struct HINSTANCE__ { }
internal struct Light { }
public struct Material { }
internal struct Matrix { }
internal struct ModelFrame { }
internal struct NxSceneDesc { }
internal struct NxVec3 { }
internal struct RuntimeInfo { }
internal struct ShaderVar { }
internal struct SimpleBatch { }
internal struct Vector { }
internal struct World { }

namespace g
{
    internal static class Progress
    {
        internal enum State { }
    }
}

namespace std
{
    internal struct _Container_base { }
    internal struct _Different_checked_iterator_base_type_tag { }
    internal struct _Iterator_base { }
    internal struct _Nonscalar_ptr_iterator_tag { }
    internal struct _Range_checked_iterator_tag { }
    internal struct _Scalar_ptr_iterator_tag { }
    internal struct _Swap_move_tag { }
    internal struct _Unchanged_checked_iterator_base_type_tag { }
    internal struct _Undefined_move_tag { }
    internal struct ActorIterator { }
    internal struct ActorSelection { }
    internal struct ActorSelectionAllocator { }
    internal struct ActorSelectionConstIterator { }
    internal struct ActorSelectionIterator { }
    internal struct AllocatorHint { }
    internal struct BitIterator { }
    internal struct BitReference { }
    internal struct BufferHandle { }
    internal struct BufferHeader { }
    internal struct CheckedIterator { }
    internal struct ContainerHeader { }
    internal struct FrameVector { }
    internal struct forward_iterator_tag { }
    internal struct ItemSlot { }
    internal struct ListNode2
    {
        internal struct sentry { }
    }
    internal struct logic_error { }
    internal struct NativePairOps { }
    internal struct NativeRangeOps { }
    internal struct ObjectRef { }
    internal struct PointerVector { }
    internal struct random_access_iterator_tag { }
    internal struct RecordAllocator { }
    internal struct RecordView { }
    internal struct runtime_error { }
    internal struct ShaderVarAllocator { }
    internal struct SlotAllocator { }
    internal struct SlotConstIterator { }
    internal struct SlotIterator { }
    internal struct StringConstIterator { }
    internal struct StringIterator { }
    internal struct StringPool { }
    internal struct ValueCell { }
    internal struct WordConstIterator { }
    internal struct WordIterator { }

    /// <summary>The slot list behind PropertyHelper.currentVars: first, last and end of storage.</summary>
    [StructLayout(LayoutKind.Explicit, Size = 16)]
    public struct VariableBlock
    {
        /// <summary>
        /// Offset 0 has no field. first holds the 32-bit address of slot 0, the same place where
        /// Native.Range writes the start of storage for the other list types.
        /// </summary>
        [FieldOffset(4)] public int first;
        /// <summary>
        /// last is the address just past the slots in use. In the tests it is set from
        /// FillPointerRange's return value, after which PointerCount gives 2 for two filled slots.
        /// </summary>
        [FieldOffset(8)] public int last;
        /// <summary>
        /// end is the address just past all of the storage, so end minus first spans the capacity:
        /// AllocateVariableBlock(block, 4) gives a PointerCapacity of 4.
        /// </summary>
        [FieldOffset(12)] public int end;
    }

    internal struct VectorConstIterator { }
    internal struct VectorIterator { }
    internal struct iz { }
    internal struct ko { }
    internal struct kq { }
    internal struct ks { }
    internal struct kt { }
    internal struct lb { }
    internal struct le { }
    internal struct lg { }
}
