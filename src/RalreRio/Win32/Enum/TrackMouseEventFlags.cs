namespace RalreRio.Win32.Enum
{
    /// <summary>
    /// TrackMouseEvent flags (TME_HOVER, TME_LEAVE, TME_NONCLIENT, TME_QUERY, TME_CANCEL).
    /// </summary>
    [System.Flags]
    internal enum TrackMouseEventFlags : uint
    {
        Hover = 0x1,
        Leave = 0x2,
        NonClient = 0x10,
        Query = 0x40000000,
        Cancel = 0x80000000
    }
}
