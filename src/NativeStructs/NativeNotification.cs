namespace NativeStructs;

using System;
using System.Runtime.CompilerServices;

/// <summary>
/// Notification record carrying a handle, a code and flags, built from a code alone.
/// </summary>
internal struct NativeNotification
{
    internal IntPtr Handle;
    internal int Code;
    internal int Flags;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal NativeNotification(int code) : this()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void ResetState()
    {
    }

    /// <summary>
    /// Both status checks return true unconditionally.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool IsPending()
    {
        return true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool IsHandled()
    {
        return true;
    }
}
