namespace RalreRio;

using System.Collections;
using System.Runtime.CompilerServices;
using RalreRio;

/// <summary>
/// Holds windowless controls painted directly by the form; only such controls can be added through
/// the typed Add.
/// </summary>
public class FormWndlessControlCollection : CollectionBase
{
    private FormWndlessControlAddEventHandler wndlessControlAdded;

    public event FormWndlessControlAddEventHandler WndlessControlAdded
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        add
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        remove
        {
        }
    }

    /// <summary>
    /// Returns the index the control was stored at, as CollectionBase lists report.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public int Add(FormWndlessControl control)
    {
        return 0;
    }

    /// <summary>
    /// Read-only indexer; items cannot be replaced through it.
    /// </summary>
    public FormWndlessControl this[int index]
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return null;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public FormWndlessControlCollection()
    {
    }
}
