/*
 * Plain struct of sequential fields: a size, tracking flags, a window handle and a hover time.
 */
namespace NativeStructs
{
    using RalreRio.Win32.Enum;
    using System;

    internal struct MouseTrackData
    {
        internal uint DataSize;
        internal TrackMouseEventFlags TrackFlags;
        internal IntPtr TrackedHandle;
        internal uint HoverTime;
    }
}
