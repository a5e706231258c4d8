/*
 * Carries a window handle, a notification code and flags; the static members keep no state, and
 * both queries return true.
 */
namespace NativeStructs;

using System;

internal struct NativeNotification
{
    internal IntPtr Handle;
    internal int Code;
    internal int Flags;

    internal NativeNotification(int code) : this()
    {
    }

    internal static void ResetState()
    {
    }

    internal static bool IsPending()
    {
        return true;
    }

    internal static bool IsHandled()
    {
        return true;
    }
}
