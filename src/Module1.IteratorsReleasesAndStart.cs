/*
 * Supplies the low-level helpers behind native-style containers laid out in raw memory: 28-byte
 * buffer handles, 44-byte actor entries, 4-byte pointer and word slots, and packed bit arrays,
 * plus the program's WinMain entry. Most containers are read through fixed offsets: the first
 * element's address is at 4, the end of the used range at 8 and, where capacity is asked for, the
 * end of storage at 12. A zero first address means no storage. Iterators are two 32-bit words,
 * owner then position, and bit iterators add a bit index at offset 8. Constructors, comparisons
 * and distance functions check ownership or range and send any failure to
 * _invalid_parameter_noinfo, while the element work itself goes to CopyBuffer, SwapBuffers,
 * ConstructBuffer and DestroyBuffer.
 */
using System;
using System.Windows.Forms;


    partial class Module1
    {
        /// <summary>
        /// Byte stride of one buffer handle. Every count, distance and step over handle ranges
        /// divides or multiplies by it, so it must match the real element size.
        /// </summary>
        private const int BufferHandleSize = 28;
        /// <summary>
        /// Byte stride of one actor entry, used the same way for actor selections; for example, 132
        /// bytes between first and last make three entries.
        /// </summary>
        private const int ActorEntrySize = 44;

        /// <summary>
        /// Removes the last handle of a vector. If there is at least one, the element just below
        /// last is destroyed and last is moved back one stride. Storage is kept, so capacity
        /// doesn't change.
        /// </summary>
        internal static unsafe void PopBack(std.ObjectRef* vector)
        {
            int first = *(int*)((byte*)vector + 4);
            int last = *(int*)((byte*)vector + 8);
            // No storage, or less than one whole handle, means there is nothing to pop; a span of
            // 27 bytes divides to 0 and counts as empty.
            bool empty = first == 0 || (last - first) / BufferHandleSize == 0;

            if (!empty)
            {
                // The loop runs from last minus one stride up to last, so exactly one element is
                // destroyed. With first 1000 and last 1084 (three handles), the handle at 1056
                // goes and last becomes 1056.
                std.BufferHandle* element = (std.BufferHandle*)(last - BufferHandleSize);
                std.BufferHandle* end = (std.BufferHandle*)last;
                while (element != end)
                {
                    DestroyBuffer(element);
                    element = (std.BufferHandle*)((byte*)element + BufferHandleSize);
                }
                *(int*)((byte*)vector + 8) -= BufferHandleSize;
            }
        }

        /// <summary>
        /// Capacity in handles, counted from first to the end of storage at offset 12 rather than
        /// to last. With first 2000 and storage end 2140 the result is 5; a vector without storage
        /// gives 0.
        /// </summary>
        internal static unsafe uint GetCapacity(std.ObjectRef* vector)
        {
            int first = *(int*)((byte*)vector + 4);
            if (first == 0)
            {
                return 0;
            }
            return (uint)((*(int*)((byte*)vector + 12) - first) / BufferHandleSize);
        }

        /// <summary>
        /// Builds an iterator at the first handle, owned by the vector. The owner word is zeroed
        /// before the check and written only after it, and a vector whose first lies above last
        /// goes to _invalid_parameter_noinfo.
        /// </summary>
        internal static unsafe std.StringIterator* BeginIterator(std.ObjectRef* vector, std.StringIterator* iterator)
        {
            int first = *(int*)((byte*)vector + 4);
            *(int*)iterator = 0;
            if ((uint)first > (uint)*(int*)((byte*)vector + 8))
            {
                _invalid_parameter_noinfo();
            }
            *(int*)iterator = (int)vector;
            *(int*)((byte*)iterator + 4) = first;
            return iterator;
        }

        /// <summary>
        /// Same as BeginIterator but positioned at last, one past the final handle, for use as the
        /// end of a loop or range.
        /// </summary>
        internal static unsafe std.StringIterator* EndIterator(std.ObjectRef* vector, std.StringIterator* iterator)
        {
            int last = *(int*)((byte*)vector + 8);
            *(int*)iterator = 0;
            if ((uint)*(int*)((byte*)vector + 4) > (uint)last)
            {
                _invalid_parameter_noinfo();
            }
            *(int*)iterator = (int)vector;
            *(int*)((byte*)iterator + 4) = last;
            return iterator;
        }

        /// <summary>
        /// Reads the byte at offset 4 of the sentry; any nonzero value counts as ready.
        /// </summary>
        internal static unsafe bool IsReady(std.ListNode2.sentry* sentry)
        {
            return *((byte*)sentry + 4) != 0;
        }

        /// <summary>
        /// Ties an iterator to container at pointer. The pointer must lie between the container's
        /// first and last inclusive, so the end position is allowed, but anything beyond it, or a
        /// null container, goes to _invalid_parameter_noinfo.
        /// </summary>
        internal static unsafe std.StringIterator* InitIterator(std.StringIterator* iterator, std.BufferHandle* pointer, std._Container_base* container)
        {
            *(int*)iterator = 0;
            if (container == null || (uint)*(int*)((byte*)container + 4) > (uint)pointer || (uint)pointer > (uint)*(int*)((byte*)container + 8))
            {
                _invalid_parameter_noinfo();
            }
            *(int*)iterator = (int)container;
            *(int*)((byte*)iterator + 4) = (int)pointer;
            return iterator;
        }

        /// <summary>
        /// Signed distance in handles from right to iterator. Both must share the same nonzero
        /// owner. The byte difference is divided by 28, so positions 1056 and 1000 give 2, and with
        /// the two swapped the result is -2.
        /// </summary>
        internal static unsafe int IteratorDistance(std.StringIterator* iterator, std.StringConstIterator* right)
        {
            int owner = *(int*)iterator;
            if (owner == 0 || owner != *(int*)right)
            {
                _invalid_parameter_noinfo();
            }
            return (*(int*)((byte*)iterator + 4) - *(int*)((byte*)right + 4)) / BufferHandleSize;
        }

        /// <summary>
        /// Iterators with different or zero owners are sent to _invalid_parameter_noinfo before the
        /// positions are compared.
        /// </summary>
        internal static unsafe bool ConstNotEquals(std.StringConstIterator* iterator, std.StringConstIterator* right)
        {
            int owner = *(int*)iterator;
            if (owner == 0 || owner != *(int*)right)
            {
                _invalid_parameter_noinfo();
            }
            return *(int*)((byte*)iterator + 4) != *(int*)((byte*)right + 4);
        }

        /// <summary>
        /// Const counterpart of InitIterator, with the same inclusive first-to-last check on
        /// pointer.
        /// </summary>
        internal static unsafe std.StringConstIterator* InitConstIterator(std.StringConstIterator* iterator, std.BufferHandle* pointer, std._Container_base* container)
        {
            *(int*)iterator = 0;
            if (container == null || (uint)*(int*)((byte*)container + 4) > (uint)pointer || (uint)pointer > (uint)*(int*)((byte*)container + 8))
            {
                _invalid_parameter_noinfo();
            }
            *(int*)iterator = (int)container;
            *(int*)((byte*)iterator + 4) = (int)pointer;
            return iterator;
        }

        /// <summary>
        /// Same computation as IteratorDistance, for two const iterators.
        /// </summary>
        internal static unsafe int ConstDistance(std.StringConstIterator* iterator, std.StringConstIterator* right)
        {
            int owner = *(int*)iterator;
            if (owner == 0 || owner != *(int*)right)
            {
                _invalid_parameter_noinfo();
            }
            return (*(int*)((byte*)iterator + 4) - *(int*)((byte*)right + 4)) / BufferHandleSize;
        }

        /// <summary>
        /// Equality of positions, after the same owner check as ConstNotEquals.
        /// </summary>
        internal static unsafe bool ConstEquals(std.StringConstIterator* iterator, std.StringConstIterator* right)
        {
            int owner = *(int*)iterator;
            if (owner == 0 || owner != *(int*)right)
            {
                _invalid_parameter_noinfo();
            }
            return *(int*)((byte*)iterator + 4) == *(int*)((byte*)right + 4);
        }

        /// <summary>
        /// Clears only the owner word, leaving any position in place, so the owner checks above
        /// treat the iterator as unattached.
        /// </summary>
        internal static unsafe std.iz* ResetIterator(std.iz* iterator)
        {
            *(int*)iterator = 0;
            return iterator;
        }

        /// <summary>
        /// Copies the handles in first..last, front to back, into the range starting at dest
        /// through CopyBuffer. Each source is paired with the slot at the same distance from dest,
        /// using one fixed byte offset.
        /// </summary>
        internal static unsafe std.BufferHandle* CopyRangeForward(std.BufferHandle* first, std.BufferHandle* last, std.BufferHandle* dest)
        {
            // End of the written range: dest plus the whole-handle count times 28. For first 0,
            // last 84 and dest 300, three handles are copied and 384 is returned.
            std.BufferHandle* result = (std.BufferHandle*)((byte*)dest + ((byte*)last - (byte*)first) / BufferHandleSize * BufferHandleSize);
            int offset = (int)((byte*)dest - (byte*)first);
            for (std.BufferHandle* source = first; source != last; source = (std.BufferHandle*)((byte*)source + BufferHandleSize))
            {
                CopyBuffer((std.BufferHandle*)((byte*)source + offset), source);
            }
            return result;
        }

        /// <summary>
        /// Assigns value over every existing handle in first..last with CopyBuffer; an empty range
        /// writes nothing.
        /// </summary>
        internal static unsafe void FillRange(std.BufferHandle* first, std.BufferHandle* last, std.BufferHandle* value)
        {
            for (std.BufferHandle* element = first; element != last; element = (std.BufferHandle*)((byte*)element + BufferHandleSize))
            {
                CopyBuffer(element, value);
            }
        }

        /// <summary>
        /// Walks from last down to first and swaps each handle with the slot at the same distance
        /// below dest, so dest marks the end of the target range. For first 0, last 56 and dest 112
        /// the offset is 56: handle 28 swaps with 84, then 0 with 56, and 56 is returned as the
        /// start of the target.
        /// </summary>
        internal static unsafe std.BufferHandle* CopyRangeBackward(std.BufferHandle* first, std.BufferHandle* last, std.BufferHandle* dest)
        {
            std.BufferHandle* result = (std.BufferHandle*)((byte*)dest - ((byte*)last - (byte*)first) / BufferHandleSize * BufferHandleSize);
            int offset = (int)((byte*)dest - (byte*)last);
            std.BufferHandle* source = last;
            while (source != first)
            {
                source = (std.BufferHandle*)((byte*)source - BufferHandleSize);
                SwapBuffers((std.BufferHandle*)((byte*)source + offset), source);
            }
            return result;
        }

        /// <summary>
        /// Gives back the raw handle pointer held in the iterator slot.
        /// </summary>
        internal static unsafe std.BufferHandle* GetPointer(std.BufferHandle** iterator)
        {
            return *iterator;
        }

        /// <summary>
        /// Returns tag unchanged; the range arguments play no part in the result.
        /// </summary>
        internal static unsafe std.random_access_iterator_tag* SelectRandomAccessTag(std.random_access_iterator_tag* tag, std.BufferHandle** first, std.BufferHandle** last)
        {
            return tag;
        }

        /// <summary>
        /// The result is CopyRangeForward's; the tag arguments don't change it.
        /// </summary>
        internal static unsafe std.BufferHandle* CopyRandomAccess(std.BufferHandle* first, std.BufferHandle* last, std.BufferHandle* dest, std.random_access_iterator_tag iteratorTag, std._Nonscalar_ptr_iterator_tag pointerTag, std._Range_checked_iterator_tag checkedTag)
        {
            return CopyRangeForward(first, last, dest);
        }

        /// <summary>
        /// Unlike FillRange, this builds new handles with ConstructBuffer in slots that hold none
        /// yet. first itself steps forward until it meets last, and an empty range constructs
        /// nothing.
        /// </summary>
        internal static unsafe void FillUninitialized(std.BufferHandle* first, std.BufferHandle* last, std.BufferHandle* value)
        {
            while (first != last)
            {
                ConstructBuffer(first, value);
                first = (std.BufferHandle*)((byte*)first + BufferHandleSize);
            }
        }

        /// <summary>
        /// Returns a default tag; the iterator argument has no effect on it.
        /// </summary>
        internal static unsafe std._Swap_move_tag CreateSwapMoveTag(std.BufferHandle** iterator)
        {
            return default(std._Swap_move_tag);
        }

        /// <summary>
        /// The result is CopyRangeBackward's, so elements are exchanged with SwapBuffers rather
        /// than copied.
        /// </summary>
        internal static unsafe std.BufferHandle* MoveRangeBackward(std.BufferHandle* first, std.BufferHandle* last, std.BufferHandle* dest, std.random_access_iterator_tag iteratorTag, std._Swap_move_tag moveTag, std._Range_checked_iterator_tag checkedTag)
        {
            return CopyRangeBackward(first, last, dest);
        }

        internal static unsafe void ConstructAt(std.RecordView* allocator, std.BufferHandle* pointer, std.BufferHandle* value)
        {
            // If ConstructBuffer throws, constructed stays false and the finally block frees the
            // storage at pointer before the exception keeps going. A null pointer skips construction
            // and is treated as success.
            bool constructed = false;
            try
            {
                if (pointer != null)
                {
                    ConstructBuffer(pointer, value);
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete((void*)pointer, (void*)pointer);
                }
            }
        }

        /// <summary>
        /// Same as GetPointer; the tag doesn't change the result.
        /// </summary>
        internal static unsafe std.BufferHandle* GetUncheckedPointer(std.BufferHandle** iterator, std._Unchanged_checked_iterator_base_type_tag tag)
        {
            return *iterator;
        }

        /// <summary>
        /// Copies handle by handle with CopyBuffer and returns dest just past the last slot
        /// written, or dest itself for an empty range.
        /// </summary>
        internal static unsafe std.BufferHandle* CopyForward(std.BufferHandle* first, std.BufferHandle* last, std.BufferHandle* dest, std.forward_iterator_tag iteratorTag, std._Nonscalar_ptr_iterator_tag pointerTag, std._Range_checked_iterator_tag checkedTag)
        {
            while (first != last)
            {
                CopyBuffer(dest, first);
                dest = (std.BufferHandle*)((byte*)dest + BufferHandleSize);
                first = (std.BufferHandle*)((byte*)first + BufferHandleSize);
            }
            return dest;
        }

        /// <summary>
        /// Moves both last and dest back one stride before each SwapBuffers, so the returned dest
        /// is the start of the target range. With first 0, last 56 and dest 200, slots 172 and 144
        /// are swapped with 28 and 0, and 144 comes back.
        /// </summary>
        internal static unsafe std.BufferHandle* MoveBackward(std.BufferHandle* first, std.BufferHandle* last, std.BufferHandle* dest, std.forward_iterator_tag iteratorTag, std._Swap_move_tag moveTag, std._Range_checked_iterator_tag checkedTag)
        {
            while (last != first)
            {
                last = (std.BufferHandle*)((byte*)last - BufferHandleSize);
                dest = (std.BufferHandle*)((byte*)dest - BufferHandleSize);
                SwapBuffers(dest, last);
            }
            return dest;
        }

        /// <summary>
        /// Same guarded construction as ConstructAt, without an allocator argument: if
        /// ConstructBuffer throws, pointer is deleted, and a null pointer counts as done.
        /// </summary>
        internal static unsafe void ConstructElement(std.BufferHandle* pointer, std.BufferHandle* value)
        {
            bool constructed = false;
            try
            {
                if (pointer != null)
                {
                    ConstructBuffer(pointer, value);
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete((void*)pointer, (void*)pointer);
                }
            }
        }

        /// <summary>
        /// Thin wrapper, so callers swap two handles through SwapBuffers.
        /// </summary>
        internal static unsafe void SwapElements(std.BufferHandle* left, std.BufferHandle* right)
        {
            SwapBuffers(left, right);
        }

        /// <summary>
        /// Clears the frames first, then frees the object only when bit 0 of flags is set; other
        /// bits are ignored. The pointer is returned in both cases, even after the delete.
        /// </summary>
        internal static unsafe void* ReleaseResource(std.FrameVector* resource, uint flags)
        {
            ClearFrames(resource);
            if ((flags & 1u) != 0u)
            {
                delete((void*)resource);
            }
            return (void*)resource;
        }

        /// <summary>
        /// Same pattern for a world: DestroyWorld always runs, and delete runs only when flags has
        /// bit 0 set. For example, flags 1 destroys and frees, while flags 0 only destroys.
        /// </summary>
        internal static unsafe void* ReleaseWorld(World* world, uint flags)
        {
            DestroyWorld(world);
            if ((flags & 1u) != 0u)
            {
                delete((void*)world);
            }
            return (void*)world;
        }

        /// <summary>
        /// Same pattern for a model frame, through DestroyModelFrame.
        /// </summary>
        internal static unsafe void* ReleaseModelFrame(ModelFrame* mframe, uint flags)
        {
            DestroyModelFrame(mframe);
            if ((flags & 1u) != 0u)
            {
                delete((void*)mframe);
            }
            return (void*)mframe;
        }

        [STAThread()]
        internal static unsafe int WinMain(HINSTANCE__* hInstance, HINSTANCE__* hPrevInstance, sbyte* lpCmdLine, int nCmdShow)
        {
            // Called before any control is created, because visual styles only affect controls
            // made after the call.
            Application.EnableVisualStyles();

            // Keeps the instance handle in a static field of Module1 for later use by the rest of
            // the program.
            Module1.hInstance = hInstance;

            // Windows Forms expects the UI thread to be single-threaded apartment, for example for
            // the clipboard, drag-and-drop and common dialogs. A thread that already runs can't
            // change it under Mono, so only a thread that isn't STA yet is asked to.
            if (System.Threading.Thread.CurrentThread.GetApartmentState() != System.Threading.ApartmentState.STA)
            {
                System.Threading.Thread.CurrentThread.ApartmentState = System.Threading.ApartmentState.STA;
            }
            // An empty culture name with user overrides turned off gives the invariant culture, so
            // number and date formatting on this thread don't follow the machine's regional
            // settings.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("", false);

            // The command line is converted from native bytes to a managed String and passed to
            // the main form's constructor; WinMain then returns 0.
            new StandaloneEditor.MainForm(new String(lpCmdLine));

            return 0;
        }

        /// <summary>
        /// Returns the address of the slot at position in a vector of 4-byte light pointers.
        /// position must be below (last - first) &gt;&gt; 2. With first 4000 and last 4012 the
        /// count is 3, so positions 0 to 2 pass, while 3 goes to _invalid_parameter_noinfo, as does
        /// any position in a vector without storage.
        /// </summary>
        internal static unsafe Light** GetLightAt(std.AllocatorHint* lights, uint position)
        {
            int first = *(int*)((byte*)lights + 4);
            if (first == 0 || position >= (uint)((*(int*)((byte*)lights + 8) - first) >> 2))
            {
                _invalid_parameter_noinfo();
            }
            return (Light**)((int)(position * 4u) + *(int*)((byte*)lights + 4));
        }

        /// <summary>
        /// Begin iterator over actor entries, in the same order as BeginIterator: the owner is
        /// cleared, first is checked against last, then the owner and position are written.
        /// </summary>
        internal static unsafe std.ActorSelectionIterator* BeginActorIterator(std.ActorSelection* actors, std.ActorSelectionIterator* iterator)
        {
            int first = *(int*)((byte*)actors + 4);
            *(int*)iterator = 0;
            if ((uint)first > (uint)*(int*)((byte*)actors + 8))
            {
                _invalid_parameter_noinfo();
            }
            *(int*)iterator = (int)actors;
            *(int*)((byte*)iterator + 4) = first;
            return iterator;
        }

        /// <summary>
        /// Number of 44-byte entries between first and last, or 0 without storage.
        /// </summary>
        internal static unsafe uint ActorCount(std.ActorSelection* actors)
        {
            int first = *(int*)((byte*)actors + 4);
            if (first == 0)
            {
                return 0;
            }
            return (uint)((*(int*)((byte*)actors + 8) - first) / ActorEntrySize);
        }

        /// <summary>
        /// Address of the entry at position, bounds-checked like GetLightAt but with the 44-byte
        /// stride; position 2 with first 5000 yields 5088.
        /// </summary>
        internal static unsafe ActorSelectedList* ActorAt(std.ActorSelection* actors, uint position)
        {
            int first = *(int*)((byte*)actors + 4);
            if (first == 0 || position >= (uint)((*(int*)((byte*)actors + 8) - first) / ActorEntrySize))
            {
                _invalid_parameter_noinfo();
            }
            return (ActorSelectedList*)((int)(position * (uint)ActorEntrySize) + *(int*)((byte*)actors + 4));
        }

        /// <summary>
        /// Reads the 32-bit value at offset 0 of the header, the same value BeginBitIteratorFilled
        /// uses as the bit count.
        /// </summary>
        internal static unsafe uint GetStorageSize(std.ContainerHeader* header)
        {
            return *(uint*)header;
        }

        /// <summary>
        /// Builds a one-bit mask from the index at offset 8 and tests it in the word
        /// GetReferencedWord returns; index 5 gives mask 32. C# uses only the low five bits of a
        /// shift count, so an index of 32 would test bit 0.
        /// </summary>
        internal static unsafe bool TestBit(std.BitReference* reference)
        {
            uint mask = 1u << *(int*)((byte*)reference + 8);
            return (*(uint*)GetReferencedWord(reference) & mask) != 0;
        }

        /// <summary>
        /// Copies the word pointer and bit index from source, then the owner, which must be
        /// nonzero. The target's owner word is cleared first, so no old owner remains in it while
        /// the check runs.
        /// </summary>
        internal static unsafe std.BitIterator* CopyBitIterator(std.BitIterator* target, std.BitIterator* source)
        {
            *(int*)target = 0;
            *(int*)((byte*)target + 4) = *(int*)((byte*)source + 4);
            *(int*)((byte*)target + 8) = *(int*)((byte*)source + 8);
            if (*(int*)source == 0)
            {
                _invalid_parameter_noinfo();
            }
            *(int*)target = *(int*)source;
            return target;
        }

        /// <summary>
        /// Same three-word copy and owner check as CopyBitIterator, for this reference type.
        /// </summary>
        internal static unsafe std.kq* AssignBitReference(std.kq* target, std.kq* source)
        {
            *(int*)target = 0;
            *(int*)((byte*)target + 4) = *(int*)((byte*)source + 4);
            *(int*)((byte*)target + 8) = *(int*)((byte*)source + 8);
            if (*(int*)source == 0)
            {
                _invalid_parameter_noinfo();
            }
            *(int*)target = *(int*)source;
            return target;
        }

        /// <summary>
        /// Capacity in actor entries, counted up to the end of storage at offset 12.
        /// </summary>
        internal static unsafe uint ActorCapacity(std.ActorSelection* actors)
        {
            int first = *(int*)((byte*)actors + 4);
            if (first == 0)
            {
                return 0;
            }
            return (uint)((*(int*)((byte*)actors + 12) - first) / ActorEntrySize);
        }

        /// <summary>
        /// End iterator over actor entries, positioned at last.
        /// </summary>
        internal static unsafe std.ActorSelectionIterator* EndActorIterator(std.ActorSelection* actors, std.ActorSelectionIterator* iterator)
        {
            int last = *(int*)((byte*)actors + 8);
            *(int*)iterator = 0;
            if ((uint)*(int*)((byte*)actors + 4) > (uint)last)
            {
                _invalid_parameter_noinfo();
            }
            *(int*)iterator = (int)actors;
            *(int*)((byte*)iterator + 4) = last;
            return iterator;
        }

        internal static unsafe void DestroyActorRange(std.ActorSelection* actors, ActorSelectedList* first, ActorSelectedList* last)
        {
            // Each entry from first up to, but not including, last is destroyed in turn by
            // DestroyActorEntry. The storage itself stays allocated.
            for (ActorSelectedList* entry = first; entry != last; entry = (ActorSelectedList*)((byte*)entry + ActorEntrySize))
            {
                DestroyActorEntry(entry);
            }
        }

        /// <summary>
        /// Starts a bit iterator at bit 0 of the first word. The header keeps its word buffer at
        /// offset 4, so that buffer's first word is at 8 and its last at 12; the two must be in
        /// order, and header must not be null.
        /// </summary>
        internal static unsafe std.BitIterator* BeginBitIterator(std.ContainerHeader* header, std.BitIterator* iterator)
        {
            int words = *(int*)((byte*)header + 8);
            if ((uint)words > (uint)*(int*)((byte*)header + 12))
            {
                _invalid_parameter_noinfo();
            }
            *(int*)iterator = 0;
            *(int*)((byte*)iterator + 4) = words;
            *(int*)((byte*)iterator + 8) = 0;
            if (header == null)
            {
                _invalid_parameter_noinfo();
            }
            *(int*)iterator = (int)header;
            return iterator;
        }

        /// <summary>
        /// Builds the same iterator as BeginBitIterator, then moves it by the header's bit count,
        /// so it ends at a bit index equal to that count.
        /// </summary>
        internal static unsafe std.BitIterator* BeginBitIteratorFilled(std.ContainerHeader* header, std.BitIterator* iterator)
        {
            int words = *(int*)((byte*)header + 8);
            if ((uint)words > (uint)*(int*)((byte*)header + 12))
            {
                _invalid_parameter_noinfo();
            }
            *(int*)iterator = 0;
            *(int*)((byte*)iterator + 4) = words;
            *(int*)((byte*)iterator + 8) = 0;
            if (header == null)
            {
                _invalid_parameter_noinfo();
            }
            *(int*)iterator = (int)header;

            // The bit count at offset 0 then moves the iterator on through AdvanceBitPosition. A
            // count of 0 leaves it at bit 0 of the first word.
            uint size = *(uint*)header;
            if (0u < size)
            {
                AdvanceBitPosition((std.kq*)iterator, (int)size);
            }
            return iterator;
        }

        /// <summary>
        /// Number of 4-byte slots between first and last; with first 6000 and last 6016 that is 4.
        /// </summary>
        internal static unsafe uint PointerCount(std.VariableBlock* block)
        {
            int first = *(int*)((byte*)block + 4);
            if (first == 0)
            {
                return 0;
            }
            return (uint)((*(int*)((byte*)block + 8) - first) >> 2);
        }

        /// <summary>
        /// End iterator over the pointer slots, positioned at last.
        /// </summary>
        internal static unsafe std.SlotIterator* EndPointerIterator(std.VariableBlock* block, std.SlotIterator* iterator)
        {
            int last = *(int*)((byte*)block + 8);
            *(int*)iterator = 0;
            if ((uint)*(int*)((byte*)block + 4) > (uint)last)
            {
                _invalid_parameter_noinfo();
            }
            *(int*)iterator = (int)block;
            *(int*)((byte*)iterator + 4) = last;
            return iterator;
        }

        /// <summary>
        /// Slot capacity up to the storage end at offset 12, in 4-byte units.
        /// </summary>
        internal static unsafe uint PointerCapacity(std.VariableBlock* block)
        {
            int first = *(int*)((byte*)block + 4);
            if (first == 0)
            {
                return 0;
            }
            return (uint)((*(int*)((byte*)block + 12) - first) >> 2);
        }

        internal static unsafe std.StringPool** FillPointerRange(std.VariableBlock* block, std.StringPool** pointer, uint count, std.StringPool** value)
        {
            std.StringPool** cursor = pointer;
            // The value is read again for every slot, and count 4-byte slots are written, as the
            // native layout keeps addresses in 32 bits. With a count of 0, pointer itself is returned.
            for (uint remaining = count; remaining > 0u; remaining--)
            {
                *(int*)cursor = *(int*)value;
                cursor = (std.StringPool**)((byte*)cursor + 4);
            }
            // The end is computed from count rather than taken from cursor. Both give pointer plus
            // count * 4; for example, three slots from 7000 end at 7012.
            return (std.StringPool**)((int)(count * 4u) + (byte*)pointer);
        }

        internal static unsafe std.ko* CopyAssign(std.ko* target, std.ko* source)
        {
            return target;
        }

        /// <summary>
        /// Actor-entry iterator at pointer, with the same inclusive first-to-last check as
        /// InitIterator.
        /// </summary>
        internal static unsafe std.ActorSelectionIterator* InitActorIterator(std.ActorSelectionIterator* iterator, ActorSelectedList* pointer, std._Container_base* container)
        {
            *(int*)iterator = 0;
            if (container == null || (uint)*(int*)((byte*)container + 4) > (uint)pointer || (uint)pointer > (uint)*(int*)((byte*)container + 8))
            {
                _invalid_parameter_noinfo();
            }
            *(int*)iterator = (int)container;
            *(int*)((byte*)iterator + 4) = (int)pointer;
            return iterator;
        }

        /// <summary>
        /// Mask for the reference's bit: 1 shifted by the index at offset 8, so index 0 gives 1 and
        /// index 31 gives 0x80000000.
        /// </summary>
        internal static unsafe uint GetBitMask(std.BitReference* reference)
        {
            return 1u << *(int*)((byte*)reference + 8);
        }

        /// <summary>
        /// Same owner-checked three-word copy as CopyBitIterator.
        /// </summary>
        internal static unsafe std.ks* CopyBitReference(std.ks* target, std.ks* right)
        {
            *(int*)target = 0;
            *(int*)((byte*)target + 4) = *(int*)((byte*)right + 4);
            *(int*)((byte*)target + 8) = *(int*)((byte*)right + 8);
            if (*(int*)right == 0)
            {
                _invalid_parameter_noinfo();
            }
            *(int*)target = *(int*)right;
            return target;
        }

        /// <summary>
        /// Turns a bit iterator into a bit reference with the same owner, word pointer and bit
        /// index; an iterator with no owner goes to _invalid_parameter_noinfo.
        /// </summary>
        internal static unsafe std.BitReference* ToBitReference(std.BitIterator* iterator, std.BitReference* reference)
        {
            *(int*)reference = 0;
            *(int*)((byte*)reference + 4) = *(int*)((byte*)iterator + 4);
            *(int*)((byte*)reference + 8) = *(int*)((byte*)iterator + 8);
            if (*(int*)iterator == 0)
            {
                _invalid_parameter_noinfo();
            }
            *(int*)reference = *(int*)iterator;
            return reference;
        }

        /// <summary>
        /// Clears only the owner word.
        /// </summary>
        internal static unsafe std.kt* ResetBitReference(std.kt* reference)
        {
            *(int*)reference = 0;
            return reference;
        }

        /// <summary>
        /// Begin iterator over a word buffer, positioned at its first word.
        /// </summary>
        internal static unsafe std.WordIterator* BeginWordIterator(std.BufferHeader* buffer, std.WordIterator* iterator)
        {
            int first = *(int*)((byte*)buffer + 4);
            *(int*)iterator = 0;
            if ((uint)first > (uint)*(int*)((byte*)buffer + 8))
            {
                _invalid_parameter_noinfo();
            }
            *(int*)iterator = (int)buffer;
            *(int*)((byte*)iterator + 4) = first;
            return iterator;
        }

        /// <summary>
        /// Begin iterator over the pointer slots, positioned at first.
        /// </summary>
        internal static unsafe std.SlotIterator* BeginPointerIterator(std.VariableBlock* block, std.SlotIterator* iterator)
        {
            int first = *(int*)((byte*)block + 4);
            *(int*)iterator = 0;
            if ((uint)first > (uint)*(int*)((byte*)block + 8))
            {
                _invalid_parameter_noinfo();
            }
            *(int*)iterator = (int)block;
            *(int*)((byte*)iterator + 4) = first;
            return iterator;
        }

        /// <summary>
        /// Distance in actor entries after the owner check; a gap of 88 bytes gives 2.
        /// </summary>
        internal static unsafe int ActorDistance(std.ActorSelectionIterator* iterator, std.ActorSelectionConstIterator* right)
        {
            int owner = *(int*)iterator;
            if (owner == 0 || owner != *(int*)right)
            {
                _invalid_parameter_noinfo();
            }
            return (*(int*)((byte*)iterator + 4) - *(int*)((byte*)right + 4)) / ActorEntrySize;
        }

        /// <summary>
        /// Const actor-entry iterator, with the inclusive range check on pointer.
        /// </summary>
        internal static unsafe std.ActorSelectionConstIterator* InitActorConstIterator(std.ActorSelectionConstIterator* iterator, ActorSelectedList* pointer, std._Container_base* container)
        {
            *(int*)iterator = 0;
            if (container == null || (uint)*(int*)((byte*)container + 4) > (uint)pointer || (uint)pointer > (uint)*(int*)((byte*)container + 8))
            {
                _invalid_parameter_noinfo();
            }
            *(int*)iterator = (int)container;
            *(int*)((byte*)iterator + 4) = (int)pointer;
            return iterator;
        }

        /// <summary>
        /// Same three-word copy with an owner check, into a plain bit reference.
        /// </summary>
        internal static unsafe std.BitReference* AssignFromBitReference(std.BitReference* target, std.ks* right)
        {
            *(int*)target = 0;
            *(int*)((byte*)target + 4) = *(int*)((byte*)right + 4);
            *(int*)((byte*)target + 8) = *(int*)((byte*)right + 8);
            if (*(int*)right == 0)
            {
                _invalid_parameter_noinfo();
            }
            *(int*)target = *(int*)right;
            return target;
        }

        /// <summary>
        /// Turns the reference into a bit index counted from the start of the owner's storage: the
        /// whole words before it times 32, plus the bit within its word. The owner's word buffer
        /// sits at owner + 4, so its first word is read at owner + 8.
        /// </summary>
        internal static unsafe uint GetBitPosition(std.ks* reference)
        {
            int bit = *(int*)((byte*)reference + 8);
            byte* buffer = (byte*)(*(int*)reference + 4);
            int first = *(int*)(buffer + 4);
            if ((uint)first > (uint)*(int*)(buffer + 8))
            {
                _invalid_parameter_noinfo();
            }
            // For a word pointer 8 bytes past first and bit 5, this gives 2 * 32 + 5 = 69.
            return (uint)(((*(int*)((byte*)reference + 4) - first) >> 2) * 32 + bit);
        }

        /// <summary>
        /// Starts an iterator at bit 0 of the given word, owned by owner, which must not be null.
        /// </summary>
        internal static unsafe std.BitIterator* InitBitIterator(std.BitIterator* iterator, uint* pointer, std.ContainerHeader* owner)
        {
            *(int*)iterator = 0;
            *(int*)((byte*)iterator + 4) = (int)pointer;
            *(int*)((byte*)iterator + 8) = 0;
            if (owner == null)
            {
                _invalid_parameter_noinfo();
            }
            *(int*)iterator = (int)owner;
            return iterator;
        }

        /// <summary>
        /// Hands the move to AdvanceBitPosition, which works on the same layout, and returns the
        /// iterator so calls can be chained.
        /// </summary>
        internal static unsafe std.BitIterator* AdvanceBitIterator(std.BitIterator* iterator, int offset)
        {
            AdvanceBitPosition((std.kq*)iterator, offset);
            return iterator;
        }

        /// <summary>
        /// Bit distance from right to iterator: the word gap times 32, minus right's bit, plus this
        /// one's. With iterator at word first+8, bit 3, and right at first, bit 5, this gives 2 *
        /// 32 - 5 + 3 = 62. No owner check is made here.
        /// </summary>
        internal static unsafe int BitDistance(std.BitIterator* iterator, std.kq* right)
        {
            return ((*(int*)((byte*)iterator + 4) - *(int*)((byte*)right + 4)) >> 2) * 32 - *(int*)((byte*)right + 8) + *(int*)((byte*)iterator + 8);
        }

        /// <summary>
        /// Pointer-slot iterator, with the inclusive range check on pointer.
        /// </summary>
        internal static unsafe std.SlotIterator* InitPointerIterator(std.SlotIterator* iterator, std.StringPool** pointer, std._Container_base* container)
        {
            *(int*)iterator = 0;
            if (container == null || (uint)*(int*)((byte*)container + 4) > (uint)pointer || (uint)pointer > (uint)*(int*)((byte*)container + 8))
            {
                _invalid_parameter_noinfo();
            }
            *(int*)iterator = (int)container;
            *(int*)((byte*)iterator + 4) = (int)pointer;
            return iterator;
        }

        /// <summary>
        /// Distance in 4-byte slots after the owner check; a gap of 12 bytes gives 3.
        /// </summary>
        internal static unsafe int PointerDistance(std.SlotIterator* iterator, std.SlotConstIterator* right)
        {
            int owner = *(int*)iterator;
            if (owner == 0 || owner != *(int*)right)
            {
                _invalid_parameter_noinfo();
            }
            return (*(int*)((byte*)iterator + 4) - *(int*)((byte*)right + 4)) >> 2;
        }

        /// <summary>
        /// Clears only the owner word.
        /// </summary>
        internal static unsafe std.lb* ResetIteratorBase(std.lb* iterator)
        {
            *(int*)iterator = 0;
            return iterator;
        }

        /// <summary>
        /// Returns a fixed constant, whatever the selection holds.
        /// </summary>
        internal static unsafe uint GetHashSeed(std.ActorSelection* actors)
        {
            return 97612893u;
        }

        /// <summary>
        /// The whole block at pointer is freed with one delete call, whatever count is.
        /// </summary>
        internal static unsafe void DeallocateActors(std.ActorSelectionAllocator* allocator, ActorSelectedList* pointer, uint count)
        {
            delete((void*)pointer);
        }

        /// <summary>
        /// Reports uint.MaxValue as the largest size for every header.
        /// </summary>
        internal static unsafe uint GetMaxSize(std.ContainerHeader* header)
        {
            return uint.MaxValue;
        }

        /// <summary>
        /// Words needed to hold count bits, rounding up: 0 gives 0, 32 gives 1 and 33 gives 2. The
        /// sum uses unchecked uint arithmetic, so counts above uint.MaxValue - 31 wrap around to a
        /// small result; for example, uint.MaxValue gives 0.
        /// </summary>
        internal static uint GetWordCount(uint count)
        {
            return (count + 31u) >> 5;
        }

        /// <summary>
        /// End iterator over a word buffer, positioned at last.
        /// </summary>
        internal static unsafe std.WordIterator* EndWordIterator(std.BufferHeader* buffer, std.WordIterator* iterator)
        {
            int last = *(int*)((byte*)buffer + 8);
            *(int*)iterator = 0;
            if ((uint)*(int*)((byte*)buffer + 4) > (uint)last)
            {
                _invalid_parameter_noinfo();
            }
            *(int*)iterator = (int)buffer;
            *(int*)((byte*)iterator + 4) = last;
            return iterator;
        }

        /// <summary>
        /// Number of 32-bit words in use, or 0 without storage.
        /// </summary>
        internal static unsafe uint WordCount(std.BufferHeader* buffer)
        {
            int first = *(int*)((byte*)buffer + 4);
            if (first == 0)
            {
                return 0;
            }
            return (uint)((*(int*)((byte*)buffer + 8) - first) >> 2);
        }

        /// <summary>
        /// Address of the word at position, checked against the word count; with first 8000 and
        /// last 8008, positions 0 and 1 pass.
        /// </summary>
        internal static unsafe uint* WordAt(std.BufferHeader* buffer, uint position)
        {
            int first = *(int*)((byte*)buffer + 4);
            if (first == 0 || position >= (uint)((*(int*)((byte*)buffer + 8) - first) >> 2))
            {
                _invalid_parameter_noinfo();
            }
            return (uint*)((int)(position * 4u) + *(int*)((byte*)buffer + 4));
        }

        internal static unsafe void NoopRange(std.VariableBlock* block, std.StringPool** first, std.StringPool** last)
        {
        }

        /// <summary>
        /// Frees the slot block with a single delete call.
        /// </summary>
        internal static unsafe void DeallocatePointers(std.NativeRangeOps* allocator, std.StringPool** pointer, uint count)
        {
            delete((void*)pointer);
        }

        /// <summary>
        /// Same distance as ActorDistance, for two const iterators.
        /// </summary>
        internal static unsafe int ConstActorDistance(std.ActorSelectionConstIterator* iterator, std.ActorSelectionConstIterator* right)
        {
            int owner = *(int*)iterator;
            if (owner == 0 || owner != *(int*)right)
            {
                _invalid_parameter_noinfo();
            }
            return (*(int*)((byte*)iterator + 4) - *(int*)((byte*)right + 4)) / ActorEntrySize;
        }

        /// <summary>
        /// Returns the first word of the owner's storage, not the word the reference points at. The
        /// owner's buffer at owner + 4 is checked for first not lying above last.
        /// </summary>
        internal static unsafe uint* GetWordPointer(std.ks* reference)
        {
            byte* buffer = (byte*)(*(int*)reference + 4);
            int first = *(int*)(buffer + 4);
            if ((uint)first > (uint)*(int*)(buffer + 8))
            {
                _invalid_parameter_noinfo();
            }
            return (uint*)first;
        }

        /// <summary>
        /// Bit reference at bit 0 of pointer; owner is required to be non-null.
        /// </summary>
        internal static unsafe std.kq* InitBitReference(std.kq* reference, uint* pointer, std.ContainerHeader* owner)
        {
            *(int*)reference = 0;
            *(int*)((byte*)reference + 4) = (int)pointer;
            *(int*)((byte*)reference + 8) = 0;
            if (owner == null)
            {
                _invalid_parameter_noinfo();
            }
            *(int*)reference = (int)owner;
            return reference;
        }

        /// <summary>
        /// Same formula as BitDistance, applied to two references.
        /// </summary>
        internal static unsafe int BitReferenceDistance(std.kq* reference, std.kq* right)
        {
            return ((*(int*)((byte*)reference + 4) - *(int*)((byte*)right + 4)) >> 2) * 32 - *(int*)((byte*)right + 8) + *(int*)((byte*)reference + 8);
        }

        /// <summary>
        /// Const pointer-slot iterator, with the inclusive range check on pointer.
        /// </summary>
        internal static unsafe std.SlotConstIterator* InitPointerConstIterator(std.SlotConstIterator* iterator, std.StringPool** pointer, std._Container_base* container)
        {
            *(int*)iterator = 0;
            if (container == null || (uint)*(int*)((byte*)container + 4) > (uint)pointer || (uint)pointer > (uint)*(int*)((byte*)container + 8))
            {
                _invalid_parameter_noinfo();
            }
            *(int*)iterator = (int)container;
            *(int*)((byte*)iterator + 4) = (int)pointer;
            return iterator;
        }

        /// <summary>
        /// Same as PointerDistance, for const iterators.
        /// </summary>
        internal static unsafe int ConstPointerDistance(std.SlotConstIterator* iterator, std.SlotConstIterator* right)
        {
            int owner = *(int*)iterator;
            if (owner == 0 || owner != *(int*)right)
            {
                _invalid_parameter_noinfo();
            }
            return (*(int*)((byte*)iterator + 4) - *(int*)((byte*)right + 4)) >> 2;
        }

        /// <summary>
        /// Word iterator, with the inclusive range check on pointer.
        /// </summary>
        internal static unsafe std.WordIterator* InitWordIterator(std.WordIterator* iterator, uint* pointer, std._Container_base* container)
        {
            *(int*)iterator = 0;
            if (container == null || (uint)*(int*)((byte*)container + 4) > (uint)pointer || (uint)pointer > (uint)*(int*)((byte*)container + 8))
            {
                _invalid_parameter_noinfo();
            }
            *(int*)iterator = (int)container;
            *(int*)((byte*)iterator + 4) = (int)pointer;
            return iterator;
        }

        /// <summary>
        /// Clears only the owner word.
        /// </summary>
        internal static unsafe std.le* ResetWordReference(std.le* reference)
        {
            *(int*)reference = 0;
            return reference;
        }

        /// <summary>
        /// Returns the same constant as GetHashSeed.
        /// </summary>
        internal static unsafe uint GetAllocatorId(std.ActorSelectionAllocator* allocator)
        {
            return 97612893u;
        }

        /// <summary>
        /// Same setup as InitBitReference, for this reference type.
        /// </summary>
        internal static unsafe std.ks* InitBitReferenceWord(std.ks* reference, uint* pointer, std.ContainerHeader* owner)
        {
            *(int*)reference = 0;
            *(int*)((byte*)reference + 4) = (int)pointer;
            *(int*)((byte*)reference + 8) = 0;
            if (owner == null)
            {
                _invalid_parameter_noinfo();
            }
            *(int*)reference = (int)owner;
            return reference;
        }

        /// <summary>
        /// Const word iterator, with the same inclusive range check.
        /// </summary>
        internal static unsafe std.WordConstIterator* InitWordConstIterator(std.WordConstIterator* iterator, uint* pointer, std._Container_base* container)
        {
            *(int*)iterator = 0;
            if (container == null || (uint)*(int*)((byte*)container + 4) > (uint)pointer || (uint)pointer > (uint)*(int*)((byte*)container + 8))
            {
                _invalid_parameter_noinfo();
            }
            *(int*)iterator = (int)container;
            *(int*)((byte*)iterator + 4) = (int)pointer;
            return iterator;
        }

        /// <summary>
        /// Position inequality, after the shared owner check.
        /// </summary>
        internal static unsafe bool WordConstNotEquals(std.WordConstIterator* iterator, std.WordConstIterator* right)
        {
            int owner = *(int*)iterator;
            if (owner == 0 || owner != *(int*)right)
            {
                _invalid_parameter_noinfo();
            }
            return *(int*)((byte*)iterator + 4) != *(int*)((byte*)right + 4);
        }

        internal static unsafe std.lg* ResetIteratorSlot(std.lg* iterator)
        {
            *(int*)iterator = 0;
            return iterator;
        }

        /// <summary>
        /// Position equality, after the shared owner check.
        /// </summary>
        internal static unsafe bool WordConstEquals(std.WordConstIterator* iterator, std.WordConstIterator* right)
        {
            int owner = *(int*)iterator;
            if (owner == 0 || owner != *(int*)right)
            {
                _invalid_parameter_noinfo();
            }
            return *(int*)((byte*)iterator + 4) == *(int*)((byte*)right + 4);
        }

        /// <summary>
        /// Word capacity, counted up to the storage end at offset 12.
        /// </summary>
        internal static unsafe uint WordCapacity(std.BufferHeader* buffer)
        {
            int first = *(int*)((byte*)buffer + 4);
            if (first == 0)
            {
                return 0;
            }
            return (uint)((*(int*)((byte*)buffer + 12) - first) >> 2);
        }

        /// <summary>
        /// Writes *value into count consecutive words, reading value again for each one, and
        /// returns pointer plus count words; a count of 0 returns pointer unchanged.
        /// </summary>
        internal static unsafe uint* FillWords(std.BufferHeader* buffer, uint* pointer, uint count, uint* value)
        {
            uint* cursor = pointer;
            for (uint remaining = count; remaining > 0u; remaining--)
            {
                *cursor = *value;
                cursor++;
            }
            return (uint*)((int)(count * 4u) + (byte*)pointer);
        }

        /// <summary>
        /// Returns a default tag; the two arguments have no effect on it.
        /// </summary>
        internal static unsafe std._Scalar_ptr_iterator_tag CreateScalarPointerTag(uint** first, uint** last)
        {
            return default(std._Scalar_ptr_iterator_tag);
        }
    }
