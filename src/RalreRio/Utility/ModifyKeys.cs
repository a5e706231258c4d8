using System;

namespace RalreRio.Utility
{
    /// <summary>
    /// The modifier flags RegisterHotKey takes (MOD_ALT, MOD_CONTROL, MOD_SHIFT, MOD_WIN).
    /// </summary>
    [Flags]
    public enum ModifyKeys
    {
        None = 0,
        Alt = 1,
        Control = 2,
        Shift = 4,
        Win = 8
    }
}
