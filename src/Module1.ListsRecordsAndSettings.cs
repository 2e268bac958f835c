internal partial class Module1 {
    /// <summary>
    /// Copies two Matrix values through CopyMatrix: the first at byte offset 0 of each batch and
    /// the second at byte offset 64. Returns target.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe SimpleBatch* CopyBatch(SimpleBatch* target, SimpleBatch* source) {
        CopyMatrix((Matrix*)target, (Matrix*)source);
        CopyMatrix((Matrix*)((nint)target + 64), (Matrix*)((nint)source + 64));
        return target;
    }
    /// <summary>
    /// Copies the leading 32-bit word directly. The buffer at byte offset 4 goes through CopyBuffer
    /// instead of a raw word copy, so it is copied by its own routine. Returns target.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe HashKey* CopyHashKey(HashKey* target, HashKey* source) {
        *(int*)target = *(int*)source;
        CopyBuffer((std.BufferHandle*)((nint)target + 4), (std.BufferHandle*)((nint)source + 4));
        return target;
    }
    /// <summary>
    /// Same pattern as CopyHashKey: the 32-bit word at offset 0 is copied directly, then the scene
    /// description at offset 4 goes through CopySceneDesc.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe EngineNxScenes* CopyScenes(EngineNxScenes* target, EngineNxScenes* source) {
        *(int*)target = *(int*)source;
        CopySceneDesc((NxSceneDesc*)((nint)target + 4), (NxSceneDesc*)((nint)source + 4));
        return target;
    }
    /// <summary>
    /// Copies field by field: floats at offsets 0, 4, 8 and 24, single bytes at 56 and 57, and
    /// 32-bit ints at the other offsets up to 84. Bytes 58 and 59 are not written, so target keeps
    /// whatever it held there.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe NxSceneDesc* CopySceneDesc(NxSceneDesc* target, NxSceneDesc* source) {
        *(float*)target = *(float*)source;
        *(float*)((nint)target + 4) = *(float*)((nint)source + 4);
        *(float*)((nint)target + 8) = *(float*)((nint)source + 8);
        *(int*)((nint)target + 12) = *(int*)((nint)source + 12);
        *(int*)((nint)target + 16) = *(int*)((nint)source + 16);
        *(int*)((nint)target + 20) = *(int*)((nint)source + 20);
        *(float*)((nint)target + 24) = *(float*)((nint)source + 24);
        *(int*)((nint)target + 28) = *(int*)((nint)source + 28);
        *(int*)((nint)target + 32) = *(int*)((nint)source + 32);
        *(int*)((nint)target + 36) = *(int*)((nint)source + 36);
        *(int*)((nint)target + 40) = *(int*)((nint)source + 40);
        *(int*)((nint)target + 44) = *(int*)((nint)source + 44);
        *(int*)((nint)target + 48) = *(int*)((nint)source + 48);
        *(int*)((nint)target + 52) = *(int*)((nint)source + 52);
        *(byte*)((nint)target + 56) = *(byte*)((nint)source + 56);
        *(byte*)((nint)target + 57) = *(byte*)((nint)source + 57);
        *(int*)((nint)target + 60) = *(int*)((nint)source + 60);
        *(int*)((nint)target + 64) = *(int*)((nint)source + 64);
        *(int*)((nint)target + 68) = *(int*)((nint)source + 68);
        *(int*)((nint)target + 72) = *(int*)((nint)source + 72);
        *(int*)((nint)target + 76) = *(int*)((nint)source + 76);
        *(int*)((nint)target + 80) = *(int*)((nint)source + 80);
        *(int*)((nint)target + 84) = *(int*)((nint)source + 84);
        return target;
    }
    /// <summary>
    /// Copies the three floats at offsets 0, 4 and 8 from v into target and returns target.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe NxVec3* CopyVec3(NxVec3* target, NxVec3* v) {
        *(float*)target = *(float*)v;
        *(float*)((nint)target + 4) = *(float*)((nint)v + 4);
        *(float*)((nint)target + 8) = *(float*)((nint)v + 8);
        return target;
    }
    /// <summary>
    /// Sets the floats at offsets 0, 4 and 8 to zero and returns the same pointer, so it can be
    /// used inside an expression.
    /// </summary>
    internal static unsafe Vector* ZeroVector3(Vector* vector) {
        *(float*)vector = 0f;
        *(float*)((nint)vector + 4) = 0f;
        *(float*)((nint)vector + 8) = 0f;
        return vector;
    }
    /// <summary>
    /// The message buffer sits at byte offset 12 of the error object; its text comes from
    /// GetBufferText. GetLogicErrorText reads the same offset.
    /// </summary>
    internal static unsafe sbyte* GetErrorText(std.runtime_error* error) {
        return GetBufferText((std.BufferHandle*)((nint)error + 12));
    }
    /// <summary>
    /// The word at +4 points to the first element and the word at +8 points one past the last. A
    /// null first pointer means the list never had storage, and it counts as empty. Otherwise the
    /// list is empty when the byte span divided by BufferHandleSize is zero.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsEmpty(std.ObjectRef* list) {
        uint first = (uint)(*(int*)((nint)list + 4));
        return first == 0u || (*(int*)((nint)list + 8) - (int)first) / BufferHandleSize == 0;
    }
    /// <summary>
    /// Copies nothing and returns target unchanged.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.NativePairOps* AssignPairOps(std.NativePairOps* target, std.NativePairOps* source) {
        return target;
    }
    /// <summary>
    /// Counts 4-byte slots from the first element (+4) to the end of storage (+12), not to the last
    /// element (+8) as GetVectorSize does. Example: first 0x1000, storage end 0x1010 gives 0x10
    /// &gt;&gt; 2 = 4 slots. A null first pointer gives 0.
    /// </summary>
    internal static unsafe uint GetCapacity(std.PointerVector* vector) {
        uint first = (uint)(*(int*)((nint)vector + 4));
        int count;
        if (first == 0u) {
            count = 0;
        } else {
            count = *(int*)((nint)vector + 12) - (int)first >> 2;
        }
        return (uint)count;
    }
    /// <summary>
    /// The iterator stores the owning vector's address in word 0 and the element pointer in word 4.
    /// Word 0 is cleared before the check, so nothing is attached until validation has run.
    /// </summary>
    internal static unsafe std.VectorIterator* EndVectorIterator(std.PointerVector* vector, std.VectorIterator* result) {
        ShaderVar** last = (ShaderVar**)*(int*)((nint)vector + 8);
        *(int*)result = 0;
        // The last-element pointer must not be below the first-element pointer; otherwise
        // _invalid_parameter_noinfo is called before the iterator is filled in.
        if (!((uint)(*(int*)((nint)vector + 4)) <= (nuint)(nint)last)) {
            _invalid_parameter_noinfo();
        }
        *(int*)result = (int)vector;
        *(int*)((nint)result + 4) = (int)last;
        return result;
    }
    /// <summary>
    /// Writes the pointer value held in *_Val into _Count consecutive 4-byte slots starting at
    /// _Ptr. Returns _Ptr + _Count * 4, computed directly, so a zero count returns _Ptr.
    /// </summary>
    internal static unsafe ShaderVar** FillRange(std.PointerVector* vector, ShaderVar** _Ptr, uint _Count, ShaderVar** _Val) {
        ShaderVar** current;
        uint remaining = _Count;
        current = _Ptr;
        // The do-while body runs at least once, so this guard keeps a zero count from writing one
        // slot and wrapping remaining around to the largest uint.
        if (0u < _Count) {
            do {
                *(int*)current = *(int*)_Val;
                remaining = remaining - 1u;
                current = (ShaderVar**)((nint)current + 4);
            } while (remaining > 0u);
        }
        return (ShaderVar**)((int)(_Count * 4u) + (nint)_Ptr);
    }
    /// <summary>
    /// Both iterators must name the same non-null container in word 0, or _invalid_parameter_noinfo
    /// is called. The result is the byte difference of their pointers at +4, shifted right by 2.
    /// Example: 0x1010 - 0x1004 = 12 gives 3, and the reverse, -12 &gt;&gt; 2, gives -3.
    /// </summary>
    internal static unsafe int GetDistance(std.VectorIterator* iterator, std.VectorConstIterator* _Right) {
        uint container = (uint)(*(int*)iterator);
        if (container == 0u || (int)container != *(int*)_Right) {
            _invalid_parameter_noinfo();
        }
        return *(int*)((nint)iterator + 4) - *(int*)((nint)_Right + 4) >> 2;
    }
    /// <summary>
    /// Returns the fixed element limit 1073741823. GetMaxCapacity and the length check in
    /// AllocateVariableBlock use the same value.
    /// </summary>
    internal static unsafe uint GetMaxSize(std.PointerVector* vector) {
        return 1073741823u;
    }
    /// <summary>
    /// Frees the whole block at _Ptr with delete, whatever count is passed.
    /// </summary>
    internal static unsafe void Deallocate(std.ShaderVarAllocator* allocator, ShaderVar** _Ptr, uint count) {
        delete((void*)_Ptr);
    }
    /// <summary>
    /// Same container check and element arithmetic as GetDistance, applied to two const iterators.
    /// </summary>
    internal static unsafe int GetDistanceRef(std.VectorConstIterator* iterator, std.VectorConstIterator* _Right) {
        uint container = (uint)(*(int*)iterator);
        if (container == 0u || (int)container != *(int*)_Right) {
            _invalid_parameter_noinfo();
        }
        return *(int*)((nint)iterator + 4) - *(int*)((nint)_Right + 4) >> 2;
    }
    internal static unsafe uint GetMaxCapacity(std.ShaderVarAllocator* allocator) {
        return 1073741823u;
    }
    /// <summary>
    /// Returns a default-initialized tag; neither pointer argument is read.
    /// </summary>
    internal static unsafe std._Nonscalar_ptr_iterator_tag MakeNonscalarTag(std.BufferHandle** first, std.BufferHandle** last) {
        std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
        return tag;
    }
    /// <summary>
    /// Dereferences the iterator slot and returns the raw element pointer it holds.
    /// </summary>
    internal static unsafe ShaderVar** GetBase(ShaderVar*** _It) {
        return (ShaderVar**)*(int*)_It;
    }
    /// <summary>
    /// Returns the tag pointer it was given, untouched.
    /// </summary>
    internal static unsafe std.random_access_iterator_tag* ReturnIteratorTag(std.random_access_iterator_tag* tag, ShaderVar*** first, ShaderVar*** last) {
        return tag;
    }
    /// <summary>
    /// Returns a default-initialized tag without reading first or last.
    /// </summary>
    internal static unsafe std._Scalar_ptr_iterator_tag MakeScalarTag(ShaderVar*** first, ShaderVar*** last) {
        std._Scalar_ptr_iterator_tag tag = default(std._Scalar_ptr_iterator_tag);
        return tag;
    }
    /// <summary>
    /// Calls DestroyBuffer on each element from _First up to but not including _Last, stepping
    /// BufferHandleSize bytes. Equal pointers form an empty range, and nothing is destroyed. _Last
    /// must be reachable from _First in whole element steps, or the loop walks past it.
    /// </summary>
    internal static unsafe void DestroyRange(std.BufferHandle* _First, std.BufferHandle* _Last, std.RecordView* _Al, std._Nonscalar_ptr_iterator_tag tag) {
        if ((nint)_First != (nint)_Last) {
            do {
                DestroyBuffer(_First);
                _First = (std.BufferHandle*)((nint)_First + BufferHandleSize);
            } while ((nint)_First != (nint)_Last);
        }
    }
    internal static unsafe void DestroyScalarRange(ShaderVar** _First, ShaderVar** _Last, std.ShaderVarAllocator* _Al, std._Scalar_ptr_iterator_tag tag) {
    }
    /// <summary>
    /// Same fill as FillRange: *_Val is stored into _Count slots from _First, with the zero-count
    /// guard. Nothing is returned.
    /// </summary>
    internal static unsafe void FillCount(ShaderVar** _First, uint _Count, ShaderVar** _Val, std.ShaderVarAllocator* _Al) {
        ShaderVar** current;
        uint remaining = _Count;
        current = _First;
        if (0u < _Count) {
            do {
                *(int*)current = *(int*)_Val;
                remaining = remaining - 1u;
                current = (ShaderVar**)((nint)current + 4);
            } while (remaining > 0u);
        }
    }
    /// <summary>
    /// Copies the pointers in [_First, _Last) to _Ptr with memmove_s, which tolerates overlapping
    /// source and destination. Returns the end of the destination run. Example: _First 0x2000 and
    /// _Last 0x200C give count 3 and 12 bytes, so the result is _Ptr + 12. The destination size
    /// passed equals the copy size, so the destination must already have room.
    /// </summary>
    internal static unsafe ShaderVar** RelocateRange(std.PointerVector* vector, ShaderVar** _First, ShaderVar** _Last, ShaderVar** _Ptr) {
        int byteCount;
        uint count = (uint)(int)((nint)_Last - (nint)_First >> 2);
        byteCount = (int)count * 4;
        nint end = byteCount + (nint)_Ptr;
        // An empty range skips the copy, and _Ptr itself is returned.
        if (count > 0u) {
            memmove_s((void*)_Ptr, (uint)byteCount, (void*)_First, (uint)byteCount);
        }
        return (ShaderVar**)end;
    }
    /// <summary>
    /// Stores *_Val into every 4-byte slot from _First up to _Last. _Last must be reachable from
    /// _First in 4-byte steps.
    /// </summary>
    internal static unsafe void FillValueRange(ShaderVar** _First, ShaderVar** _Last, ShaderVar** _Val) {
        ShaderVar** current = _First;
        if ((nint)_First != (nint)_Last) {
            do {
                *(int*)current = *(int*)_Val;
                current = (ShaderVar**)((nint)current + 4);
            } while ((nint)current != (nint)_Last);
        }
    }
    /// <summary>
    /// _Dest marks the end of the destination. The block is placed so that it finishes there: start
    /// = _Dest - byteCount. Example: 3 elements and _Dest 0x3010 give start 0x3004. memmove_s keeps
    /// overlapping ranges intact, and the new start is returned.
    /// </summary>
    internal static unsafe ShaderVar** MoveBackward(ShaderVar** _First, ShaderVar** _Last, ShaderVar** _Dest) {
        int byteCount;
        ShaderVar** start;
        int count = (int)((nint)_Last - (nint)_First >> 2);
        byteCount = count * 4;
        start = (ShaderVar**)((nint)_Dest - byteCount);
        if (count > 0) {
            memmove_s((void*)start, (uint)byteCount, (void*)_First, (uint)byteCount);
        }
        return start;
    }
    /// <summary>
    /// Destroys one element through DestroyBuffer; the allocator argument is not read.
    /// </summary>
    internal static unsafe void DestroyOne(std.RecordView* allocator, std.BufferHandle* _Ptr) {
        DestroyBuffer(_Ptr);
    }
    /// <summary>
    /// Same read as GetBase: returns the raw element pointer stored in the iterator slot.
    /// </summary>
    internal static unsafe ShaderVar** GetBaseUnchecked(ShaderVar*** _It, std._Unchanged_checked_iterator_base_type_tag tag) {
        return (ShaderVar**)*(int*)_It;
    }
    /// <summary>
    /// Same counted fill as FillRange, including the zero-count guard, but returns nothing.
    /// </summary>
    internal static unsafe void FillRangeChecked(ShaderVar** _First, uint _Count, ShaderVar** _Val, std.ShaderVarAllocator* allocator, std._Scalar_ptr_iterator_tag scalarTag, std._Range_checked_iterator_tag checkedTag) {
        ShaderVar** current;
        uint remaining = _Count;
        current = _First;
        if (0u < _Count) {
            do {
                *(int*)current = *(int*)_Val;
                remaining = remaining - 1u;
                current = (ShaderVar**)((nint)current + 4);
            } while (remaining > 0u);
        }
    }
    /// <summary>
    /// Same forward block copy as RelocateRange. Returns _Dest plus the copied byte count.
    /// </summary>
    internal static unsafe ShaderVar** MoveRangeForward(ShaderVar** _First, ShaderVar** _Last, ShaderVar** _Dest, std.ShaderVarAllocator* _Al) {
        int byteCount;
        uint count = (uint)(int)((nint)_Last - (nint)_First >> 2);
        byteCount = (int)count * 4;
        nint end = byteCount + (nint)_Dest;
        if (count > 0u) {
            memmove_s((void*)_Dest, (uint)byteCount, (void*)_First, (uint)byteCount);
        }
        return (ShaderVar**)end;
    }
    /// <summary>
    /// Writes *_Val into each slot from _First to _Last, advancing _First itself. An empty range
    /// writes nothing.
    /// </summary>
    internal static unsafe void FillFromValue(ShaderVar** _First, ShaderVar** _Last, ShaderVar** _Val) {
        if ((nint)_First != (nint)_Last) {
            do {
                *(int*)_First = *(int*)_Val;
                _First = (ShaderVar**)((nint)_First + 4);
            } while ((nint)_First != (nint)_Last);
        }
    }
    /// <summary>
    /// Returns a default-initialized tag; the iterator argument is not read.
    /// </summary>
    internal static unsafe std._Undefined_move_tag MakeMoveTag(ShaderVar*** iterator) {
        std._Undefined_move_tag tag = default(std._Undefined_move_tag);
        return tag;
    }
    /// <summary>
    /// Same backward placement as MoveBackward: the copy ends at _Dest, and the returned pointer is
    /// the first destination slot.
    /// </summary>
    internal static unsafe ShaderVar** MoveBackwardChecked(ShaderVar** _First, ShaderVar** _Last, ShaderVar** _Dest, std.random_access_iterator_tag _First_dest_cat, std._Undefined_move_tag moveTag, std._Range_checked_iterator_tag checkedTag) {
        int byteCount;
        ShaderVar** start;
        int count = (int)((nint)_Last - (nint)_First >> 2);
        byteCount = count * 4;
        start = (ShaderVar**)((nint)_Dest - byteCount);
        if (count > 0) {
            memmove_s((void*)start, (uint)byteCount, (void*)_First, (uint)byteCount);
        }
        return start;
    }
    /// <summary>
    /// Destroys one element in place through DestroyBuffer without freeing its memory.
    /// </summary>
    internal static unsafe void DestroyElement(std.BufferHandle* _Ptr) {
        DestroyBuffer(_Ptr);
    }
    /// <summary>
    /// Destroys the buffer's contents first. Bit 0 of flags decides whether the memory itself is
    /// also freed with delete. The pointer is returned either way; after a freeing call it must not
    /// be dereferenced.
    /// </summary>
    internal static unsafe void* ReleaseBlock(std.BufferHandle* buffer, uint flags) {
        DestroyBuffer(buffer);
        if ((flags & 1u) != 0u) {
            delete((void*)buffer);
        }
        return (void*)buffer;
    }
    /// <summary>
    /// An ActorIterator keeps its element pointer in the word at +4; that pointer is returned.
    /// </summary>
    internal static unsafe Actor** GetActorBegin(std.ActorIterator* _It) {
        return (Actor**)*(int*)((nint)_It + 4);
    }
    /// <summary>
    /// Returns a default-initialized tag; neither argument is read.
    /// </summary>
    internal static unsafe std._Scalar_ptr_iterator_tag MakeActorTag(std.ActorIterator* iterator, Actor*** first) {
        std._Scalar_ptr_iterator_tag tag = default(std._Scalar_ptr_iterator_tag);
        return tag;
    }
    /// <summary>
    /// Same forward memmove_s copy as RelocateRange, over Actor pointers. Returns the end of the
    /// destination run.
    /// </summary>
    internal static unsafe Actor** MoveActorRange(Actor** _First, Actor** _Last, Actor** _Dest, std.ItemSlot* allocator, std._Scalar_ptr_iterator_tag scalarTag, std._Range_checked_iterator_tag checkedTag) {
        int byteCount;
        uint count = (uint)(int)((nint)_Last - (nint)_First >> 2);
        byteCount = (int)count * 4;
        nint end = byteCount + (nint)_Dest;
        if (count > 0u) {
            memmove_s((void*)_Dest, (uint)byteCount, (void*)_First, (uint)byteCount);
        }
        return (Actor**)end;
    }
    /// <summary>
    /// Same counted fill as FillRange, with the zero-count guard and no return value.
    /// </summary>
    internal static unsafe void FillCountValue(ShaderVar** _First, uint _Count, ShaderVar** _Val) {
        ShaderVar** current;
        uint remaining = _Count;
        current = _First;
        if (0u < _Count) {
            do {
                *(int*)current = *(int*)_Val;
                remaining = remaining - 1u;
                current = (ShaderVar**)((nint)current + 4);
            } while (remaining > 0u);
        }
    }
    /// <summary>
    /// Same forward block copy as RelocateRange. Returns _Dest plus count * 4.
    /// </summary>
    internal static unsafe ShaderVar** MoveRangeChecked(ShaderVar** _First, ShaderVar** _Last, ShaderVar** _Dest, std.ShaderVarAllocator* _Al, std._Undefined_move_tag moveTag, std._Range_checked_iterator_tag checkedTag) {
        int byteCount;
        uint count = (uint)(int)((nint)_Last - (nint)_First >> 2);
        byteCount = (int)count * 4;
        nint end = byteCount + (nint)_Dest;
        if (count > 0u) {
            memmove_s((void*)_Dest, (uint)byteCount, (void*)_First, (uint)byteCount);
        }
        return (ShaderVar**)end;
    }
    /// <summary>
    /// Same backward placement as MoveBackward. The copy ends at _Dest, and the computed start is
    /// returned.
    /// </summary>
    internal static unsafe ShaderVar** MoveBackwardRange(ShaderVar** _First, ShaderVar** _Last, ShaderVar** _Dest, std.random_access_iterator_tag category, std._Scalar_ptr_iterator_tag scalarTag, std._Range_checked_iterator_tag checkedTag) {
        int byteCount;
        ShaderVar** start;
        int count = (int)((nint)_Last - (nint)_First >> 2);
        byteCount = count * 4;
        start = (ShaderVar**)((nint)_Dest - byteCount);
        if (count > 0) {
            memmove_s((void*)start, (uint)byteCount, (void*)_First, (uint)byteCount);
        }
        return start;
    }
    /// <summary>
    /// Returns the element pointer at +4 of the iterator, like GetActorBegin.
    /// </summary>
    internal static unsafe Actor** GetActorBaseUnchecked(std.ActorIterator* _It, std._Different_checked_iterator_base_type_tag tag) {
        return (Actor**)*(int*)((nint)_It + 4);
    }
    internal static unsafe std.random_access_iterator_tag* ReturnTagRef(std.random_access_iterator_tag* tag, ShaderVar*** iterator) {
        return tag;
    }
    /// <summary>
    /// Same counted fill as FillRange; the category and checked tags are not read.
    /// </summary>
    internal static unsafe void FillCheckedRange(ShaderVar** _First, uint _Count, ShaderVar** _Val, std.random_access_iterator_tag category, std._Range_checked_iterator_tag checkedTag) {
        ShaderVar** current;
        uint remaining = _Count;
        current = _First;
        if (0u < _Count) {
            do {
                *(int*)current = *(int*)_Val;
                remaining = remaining - 1u;
                current = (ShaderVar**)((nint)current + 4);
            } while (remaining > 0u);
        }
    }
    /// <summary>
    /// Same forward memmove_s copy as RelocateRange. Returns _Dest + count * 4.
    /// </summary>
    internal static unsafe ShaderVar** MoveRangeUnchecked(ShaderVar** _First, ShaderVar** _Last, ShaderVar** _Dest, std.ShaderVarAllocator* _Al) {
        int byteCount;
        uint count = (uint)(int)((nint)_Last - (nint)_First >> 2);
        byteCount = (int)count * 4;
        nint end = byteCount + (nint)_Dest;
        if (count > 0u) {
            memmove_s((void*)_Dest, (uint)byteCount, (void*)_First, (uint)byteCount);
        }
        return (ShaderVar**)end;
    }
    /// <summary>
    /// Returns the element pointer held at +4 of the iterator.
    /// </summary>
    internal static unsafe Actor** GetActorBaseOf(std.ActorIterator* iterator) {
        return (Actor**)*(int*)((nint)iterator + 4);
    }
    /// <summary>
    /// Counted fill that advances _First and _Count in place. A zero count writes nothing.
    /// </summary>
    internal static unsafe void FillCheckedValue(ShaderVar** _First, uint _Count, ShaderVar** _Val, std._Range_checked_iterator_tag checkedTag) {
        if (0u < _Count) {
            do {
                *(int*)_First = *(int*)_Val;
                _Count = _Count - 1u;
                _First = (ShaderVar**)((nint)_First + 4);
            } while (_Count > 0u);
        }
    }
    /// <summary>
    /// Same forward block copy as RelocateRange. Returns the end of the destination run.
    /// </summary>
    internal static unsafe ShaderVar** MoveRangeFinal(ShaderVar** _First, ShaderVar** _Last, ShaderVar** _Dest, std.ShaderVarAllocator* allocator, std._Scalar_ptr_iterator_tag scalarTag, std._Range_checked_iterator_tag checkedTag) {
        int byteCount;
        uint count = (uint)(int)((nint)_Last - (nint)_First >> 2);
        byteCount = (int)count * 4;
        nint end = byteCount + (nint)_Dest;
        if (count > 0u) {
            memmove_s((void*)_Dest, (uint)byteCount, (void*)_First, (uint)byteCount);
        }
        return (ShaderVar**)end;
    }
    /// <summary>
    /// Clears word 0, so the iterator no longer names a container, and returns it.
    /// </summary>
    internal static unsafe std._Iterator_base* ResetIterator(std._Iterator_base* iterator) {
        *(int*)iterator = 0;
        return iterator;
    }
    internal static unsafe void NoopRange(std.PointerVector* vector, ShaderVar** _First, ShaderVar** _Last) {
    }
    internal static unsafe void DestroyRangeNoop(ShaderVar** _First, ShaderVar** _Last, std.ShaderVarAllocator* _Al) {
    }
    /// <summary>
    /// Reads the message buffer at byte offset 12, the same place GetErrorText uses.
    /// </summary>
    internal static unsafe sbyte* GetLogicErrorText(std.logic_error* error) {
        return GetBufferText((std.BufferHandle*)((nint)error + 12));
    }
    /// <summary>
    /// Reads the first-element pointer (+4) and checks that it does not exceed the last-element
    /// pointer (+8). Then the iterator is filled with the vector address and that pointer.
    /// </summary>
    internal static unsafe std.VectorIterator* BeginVectorIterator(std.PointerVector* vector, std.VectorIterator* result) {
        ShaderVar** first = (ShaderVar**)*(int*)((nint)vector + 4);
        *(int*)result = 0;
        if (!((nuint)(nint)first <= (uint)(*(int*)((nint)vector + 8)))) {
            _invalid_parameter_noinfo();
        }
        *(int*)result = (int)vector;
        *(int*)((nint)result + 4) = (int)first;
        return result;
    }
    /// <summary>
    /// _Pvector must be non-null, and _Ptr must lie between first (+4) and last (+8) inclusive, so
    /// the one-past-end position is accepted. Example with first 0x1000 and last 0x100C: 0x100C
    /// passes, while 0x1010 or 0x0FFC calls _invalid_parameter_noinfo.
    /// </summary>
    internal static unsafe std.VectorIterator* MakeIteratorFromPtr(std.VectorIterator* result, ShaderVar** _Ptr, std._Container_base* _Pvector) {
        *(int*)result = 0;
        if (_Pvector == null || (uint)(*(int*)((nint)_Pvector + 4)) > (nuint)(nint)_Ptr || !((nuint)(nint)_Ptr <= (uint)(*(int*)((nint)_Pvector + 8)))) {
            _invalid_parameter_noinfo();
        }
        *(int*)result = (int)_Pvector;
        *(int*)((nint)result + 4) = (int)_Ptr;
        return result;
    }
    /// <summary>
    /// Same validation and layout as MakeIteratorFromPtr, producing a const iterator.
    /// </summary>
    internal static unsafe std.VectorConstIterator* MakeIteratorRefFromPtr(std.VectorConstIterator* result, ShaderVar** _Ptr, std._Container_base* _Pvector) {
        *(int*)result = 0;
        if (_Pvector == null || (uint)(*(int*)((nint)_Pvector + 4)) > (nuint)(nint)_Ptr || !((nuint)(nint)_Ptr <= (uint)(*(int*)((nint)_Pvector + 8)))) {
            _invalid_parameter_noinfo();
        }
        *(int*)result = (int)_Pvector;
        *(int*)((nint)result + 4) = (int)_Ptr;
        return result;
    }
    /// <summary>
    /// Clears word 0 to detach the iterator and returns it.
    /// </summary>
    internal static unsafe std.CheckedIterator* ResetIteratorRef(std.CheckedIterator* iterator) {
        *(int*)iterator = 0;
        return iterator;
    }
    /// <summary>
    /// Element count is (last - first) &gt;&gt; 2 with 4-byte slots. Example: first 0x1000 and last
    /// 0x100C give 3. A null first pointer gives 0.
    /// </summary>
    internal static unsafe uint GetVectorSize(std.PointerVector* vector) {
        uint first = (uint)(*(int*)((nint)vector + 4));
        int count;
        if (first == 0u) {
            count = 0;
        } else {
            count = *(int*)((nint)vector + 8) - (int)first >> 2;
        }
        return (uint)count;
    }
    /// <summary>
    /// Copies nothing and returns target unchanged.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.ItemSlot* AssignBlockRef(std.ItemSlot* target, std.ItemSlot* source) {
        return target;
    }
    /// <summary>
    /// Multiplies each component of V by Scale into result. Each component is read before the same
    /// offset is written, so result may be V itself.
    /// </summary>
    internal static unsafe Vector* ScaleVector3(Vector* result, float Scale, Vector* V) {
        *(float*)result = *(float*)V * Scale;
        *(float*)((nint)result + 4) = *(float*)((nint)V + 4) * Scale;
        *(float*)((nint)result + 8) = *(float*)((nint)V + 8) * Scale;
        return result;
    }
    /// <summary>
    /// Stores the three components at offsets 0, 4 and 8 and returns the pointer. SetVec3 does the
    /// same without a return value.
    /// </summary>
    internal static unsafe Vector* SetVector3(Vector* vector, float InX, float InY, float InZ) {
        *(float*)vector = InX;
        *(float*)((nint)vector + 4) = InY;
        *(float*)((nint)vector + 8) = InZ;
        return vector;
    }
    /// <summary>
    /// Adds component-wise: result = V + left. result is the second parameter, not the first.
    /// Aliasing result with either input works, since each component is read before it is written.
    /// </summary>
    internal static unsafe Vector* AddVector3(Vector* left, Vector* result, Vector* V) {
        *(float*)result = *(float*)V + *(float*)left;
        *(float*)((nint)result + 4) = *(float*)((nint)V + 4) + *(float*)((nint)left + 4);
        *(float*)((nint)result + 8) = *(float*)((nint)V + 8) + *(float*)((nint)left + 8);
        return result;
    }
    /// <summary>
    /// Delegates straight to ClearAndFree.
    /// </summary>
    internal static unsafe void ClearAndFreeAll(std.ObjectRef* list) {
        ClearAndFree(list);
    }
    /// <summary>
    /// When storage exists, each element from first to last is destroyed and then the block is
    /// deleted. The three words are zeroed in every case, so IsEmpty and GetStringCount then see an
    /// empty list with no storage. A second call finds a null first pointer and skips both loop and
    /// delete.
    /// </summary>
    internal static unsafe void ClearAndFree(std.ObjectRef* list) {
        std.BufferHandle* current, end;
        uint first = (uint)(*(int*)((nint)list + 4));
        if (first != 0u) {
            end = (std.BufferHandle*)*(int*)((nint)list + 8);
            current = (std.BufferHandle*)first;
            if ((nint)current != (nint)end) {
                do {
                    DestroyBuffer(current);
                    current = (std.BufferHandle*)((nint)current + BufferHandleSize);
                } while ((nint)current != (nint)end);
            }
            delete((void*)*(int*)((nint)list + 4));
        }
        *(int*)((nint)list + 4) = 0;
        *(int*)((nint)list + 8) = 0;
        *(int*)((nint)list + 12) = 0;
    }
    /// <summary>
    /// Destroys each element in [_First, _Last) in steps of BufferHandleSize. The list argument is
    /// not read, and no memory is freed.
    /// </summary>
    internal static unsafe void DestroyVectorRange(std.ObjectRef* list, std.BufferHandle* _First, std.BufferHandle* _Last) {
        std.BufferHandle* current = _First;
        if ((nint)_First != (nint)_Last) {
            do {
                DestroyBuffer(current);
                current = (std.BufferHandle*)((nint)current + BufferHandleSize);
            } while ((nint)current != (nint)_Last);
        }
    }
    /// <summary>
    /// Same destroy loop as DestroyVectorRange; the allocator argument is not read.
    /// </summary>
    internal static unsafe void DestroyRecordRange(std.BufferHandle* _First, std.BufferHandle* _Last, std.RecordView* _Al) {
        std.BufferHandle* current = _First;
        if ((nint)_First != (nint)_Last) {
            do {
                DestroyBuffer(current);
                current = (std.BufferHandle*)((nint)current + BufferHandleSize);
            } while ((nint)current != (nint)_Last);
        }
    }
    /// <summary>
    /// Frees the block at _Ptr with delete, whatever count is passed.
    /// </summary>
    internal static unsafe void DeallocateRecords(std.RecordView* allocator, std.BufferHandle* _Ptr, uint count) {
        delete((void*)_Ptr);
    }
    /// <summary>
    /// Zeroes first, last and storage end. It frees nothing and destroys no elements.
    /// </summary>
    internal static unsafe std.ObjectRef* ResetStringList(std.ObjectRef* list) {
        *(int*)((nint)list + 4) = 0;
        *(int*)((nint)list + 8) = 0;
        *(int*)((nint)list + 12) = 0;
        return list;
    }
    /// <summary>
    /// Returns result as given; _Al is not read.
    /// </summary>
    internal static unsafe std.RecordAllocator* ReturnRecordAllocator(std.RecordAllocator* result, std.RecordView* _Al) {
        return result;
    }
    /// <summary>
    /// Copies nothing and returns target unchanged.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.RecordView* AssignRecordView(std.RecordView* target, std.RecordView* source) {
        return target;
    }
    internal static unsafe std.RecordView* GetRecordView(std.RecordView* allocator) {
        return allocator;
    }
    /// <summary>
    /// The list is reset first, so it is left empty on every path that returns. A zero capacity
    /// returns false with no storage, and a capacity above 153391689 goes to
    /// ThrowRecordLengthError. Otherwise first and last both point at the new storage, giving size
    /// 0. The storage end is storage + capacity * BufferHandleSize, so with capacity 4 the list
    /// holds 0 elements and has room for 4.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool AllocateStringList(std.ObjectRef* list, uint _Capacity) {
        *(int*)((nint)list + 4) = 0;
        *(int*)((nint)list + 8) = 0;
        *(int*)((nint)list + 12) = 0;
        if (_Capacity == 0u) {
            return false;
        }
        if (153391689u < _Capacity) {
            ThrowRecordLengthError();
        }
        std.BufferHandle* storage = AllocateRecords((std.RecordView*)list, _Capacity);
        *(int*)((nint)list + 4) = (int)storage;
        *(int*)((nint)list + 8) = (int)storage;
        *(int*)((nint)list + 12) = (int)((int)_Capacity * BufferHandleSize + (nint)storage);
        return true;
    }
    /// <summary>
    /// The same limit AllocateStringList checks before allocating.
    /// </summary>
    internal static unsafe uint GetStringListMaxSize(std.ObjectRef* list) {
        return 153391689u;
    }
    /// <summary>
    /// Matches the string-list limit above.
    /// </summary>
    internal static unsafe uint GetRecordViewMaxSize(std.RecordView* allocator) {
        return 153391689u;
    }
    /// <summary>
    /// Copies nothing and returns target unchanged.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.ValueCell* AssignValueCell(std.ValueCell* target, std.ValueCell* source) {
        return target;
    }
    /// <summary>
    /// Calls _invalid_parameter_noinfo when the list has no storage or _Pos is not below the
    /// element count. Otherwise returns first + _Pos * BufferHandleSize.
    /// </summary>
    internal static unsafe std.BufferHandle* GetElementAt(std.ObjectRef* list, uint _Pos) {
        uint first = (uint)(*(int*)((nint)list + 4));
        if (first == 0u || _Pos >= (uint)((*(int*)((nint)list + 8) - (int)first) / BufferHandleSize)) {
            _invalid_parameter_noinfo();
        }
        return (std.BufferHandle*)((int)(_Pos * (uint)BufferHandleSize) + *(int*)((nint)list + 4));
    }
    /// <summary>
    /// Element count is the byte span from first to last divided by BufferHandleSize. A list with a
    /// null first pointer counts 0.
    /// </summary>
    internal static unsafe uint GetStringCount(std.ObjectRef* list) {
        uint first = (uint)(*(int*)((nint)list + 4));
        int count;
        if (first == 0u) {
            count = 0;
        } else {
            count = (*(int*)((nint)list + 8) - (int)first) / BufferHandleSize;
        }
        return (uint)count;
    }
    /// <summary>
    /// Zeroes first, last and storage end without freeing anything.
    /// </summary>
    internal static unsafe std.VariableBlock* ResetVariableBlock(std.VariableBlock* block) {
        *(int*)((nint)block + 4) = 0;
        *(int*)((nint)block + 8) = 0;
        *(int*)((nint)block + 12) = 0;
        return block;
    }
    /// <summary>
    /// Returns result as given; _Al is not read.
    /// </summary>
    internal static unsafe std.SlotAllocator* ReturnSlotAllocator(std.SlotAllocator* result, std.NativeRangeOps* _Al) {
        return result;
    }
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.NativeRangeOps* AssignRangeOps(std.NativeRangeOps* target, std.NativeRangeOps* source) {
        return target;
    }
    internal static unsafe std.NativeRangeOps* GetRangeOps(std.NativeRangeOps* allocator) {
        return allocator;
    }
    /// <summary>
    /// Same flow as AllocateStringList, but with 4-byte slots, the 1073741823 limit and
    /// ThrowSlotLengthError. Example: capacity 5 sets first = last = storage and end = storage +
    /// 20.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool AllocateVariableBlock(std.VariableBlock* block, uint _Capacity) {
        *(int*)((nint)block + 4) = 0;
        *(int*)((nint)block + 8) = 0;
        *(int*)((nint)block + 12) = 0;
        if (_Capacity == 0u) {
            return false;
        }
        if (1073741823u < _Capacity) {
            ThrowSlotLengthError();
        }
        std.StringPool** storage = AllocateSlots((std.NativeRangeOps*)block, _Capacity);
        *(int*)((nint)block + 4) = (int)storage;
        *(int*)((nint)block + 8) = (int)storage;
        *(int*)((nint)block + 12) = (int)((int)_Capacity * 4 + (nint)storage);
        return true;
    }
    /// <summary>
    /// Same limit that AllocateVariableBlock checks.
    /// </summary>
    internal static unsafe uint GetVariableBlockMaxSize(std.VariableBlock* block) {
        return 1073741823u;
    }
    internal static unsafe uint GetRangeOpsMaxSize(std.NativeRangeOps* allocator) {
        return 1073741823u;
    }
    internal static unsafe void SetVec3(Vector* vector, float x, float y, float z) {
        *(float*)vector = x;
        *(float*)((nint)vector + 4) = y;
        *(float*)((nint)vector + 8) = z;
    }
    /// <summary>
    /// Allocates nothing and returns _Where unchanged; size is not read.
    /// </summary>
    internal static unsafe void* AllocateRaw(uint size, void* _Where) {
        return _Where;
    }
    /// <summary>
    /// Does nothing; no memory is released.
    /// </summary>
    internal static unsafe void delete(void* pointer, void* place) {
    }
    /// <summary>
    /// Returns the address of the member at byte offset 64 inside config, without reading memory.
    /// </summary>
    internal static unsafe std.BufferHandle* GetConfigEntries(ConfigFile* config) {
        return (std.BufferHandle*)((nint)config + 64);
    }
    /// <summary>
    /// True when the byte at offset 92 is nonzero.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsConfigFlagSet(ConfigFile* config) {
        return *(byte*)((nint)config + 92) != 0;
    }
    /// <summary>
    /// Treats config as two parallel lists: keys at offset 0 (words +4 and +8) and values at offset
    /// 16 (words +20 and +24). Entry i of the keys pairs with entry i of the values.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool TryGetConfigValue(ConfigFile* config, sbyte* pszKey, sbyte* pszValue) {
        // strlwr lowercases the caller's pszKey buffer in place before any comparison.
        strlwr(pszKey);
        uint index = 0u;
        // With an empty key list the loop is skipped and false is returned.
        if (0u < GetStringCount((std.ObjectRef*)config)) {
            int offset = 0;
            do {
                uint keys = (uint)(*(int*)((nint)config + 4));
                // Each pass repeats the bounds check GetElementAt makes on the keys list.
                if (keys == 0u || index >= (uint)((*(int*)((nint)config + 8) - (int)keys) / BufferHandleSize)) {
                    _invalid_parameter_noinfo();
                }
                // offset always equals index * BufferHandleSize, so it addresses key entry index.
                if (BufferEquals((std.BufferHandle*)(*(int*)((nint)config + 4) + offset), pszKey)) {
                    uint values = (uint)(*(int*)((nint)config + 16 + 4));
                    // The values list must have an entry at the matching index, or
                    // _invalid_parameter_noinfo is called.
                    if (values == 0u || index >= (uint)((*(int*)((nint)config + 16 + 8) - (int)values) / BufferHandleSize)) {
                        _invalid_parameter_noinfo();
                    }
                    // The value entry at the same index and pszValue are handed to
                    // AssignBufferText.
                    AssignBufferText((std.BufferHandle*)((int)(index * (uint)BufferHandleSize) + *(int*)((nint)config + 16 + 4)), pszValue);
                    // The search stops at the first match, so with duplicate keys the earliest
                    // entry wins.
                    return true;
                }
                index = index + 1u;
                offset = offset + BufferHandleSize;
            } while (index < GetStringCount((std.ObjectRef*)config));
        }
        return false;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool GetNextKey(sbyte* pszString, int* StartIndex, sbyte* pszKey) {
        sbyte ch;
        int pos = *StartIndex;
        *pszKey = 0;
        // An empty remainder returns false with pszKey already emptied.
        if (*(sbyte*)(*StartIndex + (nint)pszString) == 0) {
            return false;
        }
        ch = *(sbyte*)(pos + (nint)pszString);
        if (ch != 0) {
            while (ch == 32) {
                pos = pos + 1;
                ch = *(sbyte*)(pos + (nint)pszString);
                if (ch == 0) {
                    break;
                }
            }
        }
        if (*(sbyte*)(pos + (nint)pszString) == 0) {
            return false;
        }
        uint length;
        int keyStart = pos;
        // The key's first character is taken without testing, so a key has at least one character.
        pos = pos + 1;
        ch = *(sbyte*)(pos + (nint)pszString);
        while (ch != 0 && ch != 32 && ch != 61) {
            pos = pos + 1;
            ch = *(sbyte*)(pos + (nint)pszString);
        }
        // The key ran to the end of the string. This returns false before anything is copied,
        // leaving pszKey empty.
        if (*(sbyte*)((nint)pszString + pos) == 0) {
            return false;
        }
        length = (uint)(pos - keyStart);
        // strncpy writes no terminator when it copies exactly length characters, so one is added.
        // pszKey needs room for length + 1 bytes.
        strncpy(pszKey, (sbyte*)(keyStart + (nint)pszString), length);
        *(sbyte*)((int)length + (nint)pszKey) = 0;
        ch = *(sbyte*)((nint)pszString + pos);
        if (ch == 0) {
            return false;
        }
        if (ch == 32) {
            pos = pos + 1;
            ch = *(sbyte*)(pos + (nint)pszString);
            while (ch == 32) {
                pos = pos + 1;
                ch = *(sbyte*)(pos + (nint)pszString);
            }
        }
        ch = *(sbyte*)(pos + (nint)pszString);
        if (ch != 0) {
            while (ch == 32) {
                pos = pos + 1;
                ch = *(sbyte*)(pos + (nint)pszString);
                if (ch == 0) {
                    break;
                }
            }
        }
        ch = *(sbyte*)(pos + (nint)pszString);
        // The key was copied but no '=' follows before the end, so false is returned with pszKey
        // holding the key.
        if (ch == 0) {
            return false;
        }
        // Moves StartIndex just past '=' so GetNextValue starts on the value.
        if (ch == 61) {
            *StartIndex = pos + 1;
            return true;
        }
        // Any other character after the key, as in "a b", returns false.
        return false;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool GetNextValue(sbyte* pszString, int* StartIndex, sbyte* pszValue) {
        int pos = *StartIndex;
        sbyte ch;
        int valueStart, quotedLength, plainLength;
        bool quoted = false;
        *pszValue = 0;
        // An empty remainder returns false with pszValue already emptied and StartIndex unchanged.
        if (*(sbyte*)(*StartIndex + (nint)pszString) == 0) {
            return false;
        }
        ch = *(sbyte*)(pos + (nint)pszString);
        if (ch != 0) {
            while (ch == 32) {
                pos = pos + 1;
                ch = *(sbyte*)(pos + (nint)pszString);
                if (ch == 0) {
                    break;
                }
            }
        }
        ch = *(sbyte*)(pos + (nint)pszString);
        if (ch == 0) {
            return false;
        }
        // A leading double quote starts a quoted value; the quote itself is excluded from the
        // copy.
        if (ch == 34) {
            quoted = true;
            valueStart = pos + 1;
        } else {
            valueStart = pos;
        }
        // In the unquoted case the first character is taken without testing. In the quoted case,
        // scanning starts right after the opening quote.
        pos = pos + 1;
        if (quoted) {
            ch = *(sbyte*)(pos + (nint)pszString);
            if (ch != 0) {
                while (ch != 34) {
                    pos = pos + 1;
                    ch = *(sbyte*)(pos + (nint)pszString);
                    if (ch == 0) {
                        break;
                    }
                }
            }
            // With a closing quote, pos rests on it, so the length leaves it out. For `""` the
            // length is 0.
            quotedLength = pos - valueStart;
            // Without a closing quote, pos is at the terminator and the length is reduced by one.
            // Example: `"ab` gives length 2 - 1 = 1, so the copy is "a". The guard on > 0 keeps a
            // lone `"` at 0 rather than -1.
            if (quotedLength > 0 && *(sbyte*)(pos + (nint)pszString) != 34) {
                quotedLength = quotedLength - 1;
            }
            // strncpy does not terminate a copy of exactly that length, so a terminator is written
            // after it.
            strncpy(pszValue, (sbyte*)(valueStart + (nint)pszString), (uint)quotedLength);
            *(sbyte*)(quotedLength + (nint)pszValue) = 0;
        } else {
            ch = *(sbyte*)(pos + (nint)pszString);
            if (ch != 0) {
                // An unquoted value ends at the first space or at the end of the string; other
                // whitespace does not end it.
                while (ch != 32) {
                    pos = pos + 1;
                    ch = *(sbyte*)(pos + (nint)pszString);
                    if (ch == 0) {
                        break;
                    }
                }
            }
            plainLength = pos - valueStart;
            strncpy(pszValue, (sbyte*)(valueStart + (nint)pszString), (uint)plainLength);
            *(sbyte*)(plainLength + (nint)pszValue) = 0;
        }
        // Steps past the closing quote or separating space. At the end of the string pos stays on
        // the terminator, so the next call returns false.
        if (*(sbyte*)(pos + (nint)pszString) != 0) {
            pos = pos + 1;
        }
        *StartIndex = pos;
        return true;
    }
}
