using System.Runtime.CompilerServices;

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
}
