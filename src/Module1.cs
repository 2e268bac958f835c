using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;

internal partial class Module1
{
    /// <summary>
    /// FixedAddressValueType keeps each static field at one fixed memory address for the
    /// application domain, so native code holding a pointer to it stays valid.
    /// </summary>
    [FixedAddressValueType]
    internal static int ResultCode;

    [FixedAddressValueType]
    internal static g.Progress.State ProgressStateMain;

    [FixedAddressValueType]
    internal static bool IsInitialized;

    [FixedAddressValueType]
    internal static g.Progress.State ProgressStateLoad;

    [FixedAddressValueType]
    internal static int ArgumentCount;

    [FixedAddressValueType]
    internal static g.Progress.State ProgressStateSave;

    [FixedAddressValueType]
    internal static g.Progress.State ProgressStateRender;

    [FixedAddressValueType]
    internal static RuntimeInfo RuntimeInfo;

    [FixedAddressValueType]
    internal static unsafe HINSTANCE__* hInstance;

    /// <summary>
    /// The start: the arguments become one command-line text, an argument holding a space in
    /// double quotes, handed to WinMain as ANSI text with the module's instance handle.
    /// </summary>
    [STAThread]
    internal static unsafe int Main(string[] args)
    {
        string commandLine = string.Join(" ", Array.ConvertAll(args, arg => arg.Contains(" ") ? "\"" + arg + "\"" : arg));
        IntPtr text = Marshal.StringToHGlobalAnsi(commandLine);
        try
        {
            return WinMain((HINSTANCE__*)Marshal.GetHINSTANCE(typeof(Module1).Module), null, (sbyte*)text, 1);
        }
        finally
        {
            Marshal.FreeHGlobal(text);
        }
    }

    /// <summary>
    /// The string (28 bytes) keeps its text at offset 4 while the capacity at offset 24 is under
    /// 16, else the address of its own block there; the length is at offset 20.
    /// </summary>
    internal static unsafe sbyte* GetBufferText(std.BufferHandle* buffer)
    {
        if (*(uint*)((byte*)buffer + 24) < 16u)
        {
            return (sbyte*)((byte*)buffer + 4);
        }
        return (sbyte*)*(int*)((byte*)buffer + 4);
    }

    /// <summary>Frees a text that lives in its own block and leaves an empty short string.</summary>
    internal static unsafe void DestroyBuffer(std.BufferHandle* buffer)
    {
        if (*(uint*)((byte*)buffer + 24) >= 16u)
        {
            delete((void*)*(int*)((byte*)buffer + 4));
        }
        *(int*)((byte*)buffer + 24) = 15;
        *(int*)((byte*)buffer + 20) = 0;
        *((byte*)buffer + 4) = 0;
    }

    /// <summary>Makes the raw storage at target a string holding a zero-terminated text.</summary>
    internal static unsafe void ConstructText(std.BufferHandle* target, sbyte* text)
    {
        int length = 0;
        while (text[length] != 0)
        {
            length++;
        }
        int capacity = 15;
        sbyte* storage = (sbyte*)((byte*)target + 4);
        if (length > capacity)
        {
            capacity = length;
            storage = (sbyte*)@new((uint)length + 1u);
            *(int*)((byte*)target + 4) = (int)storage;
        }
        Buffer.MemoryCopy(text, storage, length + 1, length + 1);
        *(int*)((byte*)target + 20) = length;
        *(int*)((byte*)target + 24) = capacity;
    }

    internal static unsafe void ConstructBuffer(std.BufferHandle* target, std.BufferHandle* source)
    {
        ConstructText(target, GetBufferText(source));
    }

    internal static unsafe void CopyBuffer(std.BufferHandle* target, std.BufferHandle* source)
    {
        if (target != source)
        {
            DestroyBuffer(target);
            ConstructBuffer(target, source);
        }
    }

    internal static unsafe void SwapBuffers(std.BufferHandle* left, std.BufferHandle* right)
    {
        byte* saved = stackalloc byte[BufferHandleSize];
        Buffer.MemoryCopy(left, saved, BufferHandleSize, BufferHandleSize);
        Buffer.MemoryCopy(right, left, BufferHandleSize, BufferHandleSize);
        Buffer.MemoryCopy(saved, right, BufferHandleSize, BufferHandleSize);
    }

    internal static unsafe bool BufferEquals(std.BufferHandle* buffer, sbyte* text)
    {
        sbyte* own = GetBufferText(buffer);
        int i = 0;
        while (own[i] != 0 && own[i] == text[i])
        {
            i++;
        }
        return own[i] == text[i];
    }

    /// <summary>Copies the string's text, with its terminating zero, into text.</summary>
    internal static unsafe void AssignBufferText(std.BufferHandle* buffer, sbyte* text)
    {
        int length = *(int*)((byte*)buffer + 20) + 1;
        Buffer.MemoryCopy(GetBufferText(buffer), text, length, length);
    }

    internal static unsafe std.BufferHandle* AllocateRecords(std.RecordView* allocator, uint count)
    {
        return (std.BufferHandle*)@new(count * (uint)BufferHandleSize);
    }

    internal static void ThrowRecordLengthError()
    {
        throw new InvalidOperationException("vector<T> too long");
    }

    internal static unsafe std.StringPool** AllocateSlots(std.NativeRangeOps* allocator, uint count)
    {
        return (std.StringPool**)@new(count * 4u);
    }

    internal static void ThrowSlotLengthError()
    {
        ThrowRecordLengthError();
    }

    /// <summary>Moves a bit iterator by offset bits, a word (4 bytes) for every 32.</summary>
    internal static unsafe void AdvanceBitPosition(std.kq* iterator, int offset)
    {
        int bit = *(int*)((byte*)iterator + 8) + offset;
        *(int*)((byte*)iterator + 4) += (bit >> 5) * 4;
        *(int*)((byte*)iterator + 8) = bit & 31;
    }

    internal static unsafe uint* GetReferencedWord(std.BitReference* reference)
    {
        if (*(int*)reference == 0)
        {
            _invalid_parameter_noinfo();
        }
        return (uint*)*(int*)((byte*)reference + 4);
    }

    internal static unsafe void ClearFrames(std.FrameVector* frames)
    {
        delete((void*)*(int*)((byte*)frames + 4));
        ResetStringList((std.ObjectRef*)frames);
    }

    internal static unsafe Matrix* CopyMatrix(Matrix* target, Matrix* source)
    {
        for (int i = 0; i < 16; i++)
        {
            ((float*)target)[i] = ((float*)source)[i];
        }
        return target;
    }

    /// <summary>
    /// Reads a settings file of key = value pairs into a ConfigFile (96 bytes): the lower-cased keys
    /// at 0 and the values at 16, in file order, the file's name at 64, and the flag at 92 set
    /// once the file was read. A file that can't be read leaves an empty config and gives false.
    /// </summary>
    internal static unsafe bool LoadConfigFile(ConfigFile* config, sbyte* fileName)
    {
        std.ObjectRef* keys = (std.ObjectRef*)config;
        std.ObjectRef* values = (std.ObjectRef*)((byte*)config + 16);
        ResetStringList(keys);
        ResetStringList(values);
        ConstructText((std.BufferHandle*)((byte*)config + 64), fileName);
        *((byte*)config + 92) = 0;
        string[] lines;
        try
        {
            lines = File.ReadAllLines(new string(fileName), Encoding.Default);
        }
        catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
        {
            return false;
        }
        // The first pass counts the pairs, the second constructs them at the lists' ends.
        uint count = 0;
        for (int pass = 0; pass < 2; pass++)
        {
            if (pass == 1)
            {
                AllocateStringList(keys, count);
                AllocateStringList(values, count);
            }
            foreach (string line in lines)
            {
                byte[] text = Encoding.Default.GetBytes(line + "\0");
                byte[] key = new byte[text.Length];
                byte[] value = new byte[text.Length];
                fixed (byte* pText = text, pKey = key, pValue = value)
                {
                    int index = 0;
                    while (GetNextKey((sbyte*)pText, &index, (sbyte*)pKey) && GetNextValue((sbyte*)pText, &index, (sbyte*)pValue))
                    {
                        if (pass == 0)
                        {
                            count++;
                            continue;
                        }
                        ConstructText((std.BufferHandle*)*(int*)((byte*)keys + 8), strlwr((sbyte*)pKey));
                        *(int*)((byte*)keys + 8) += BufferHandleSize;
                        ConstructText((std.BufferHandle*)*(int*)((byte*)values + 8), (sbyte*)pValue);
                        *(int*)((byte*)values + 8) += BufferHandleSize;
                    }
                }
            }
        }
        *((byte*)config + 92) = 1;
        return true;
    }
}
