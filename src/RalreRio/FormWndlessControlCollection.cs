/*
 * Keeps FormWndlessControl items in order and, after each Add, raises WndlessControlAdded with the
 * index at which the item was stored.
 */
namespace RalreRio;

using System.Collections;
using RalreRio;

public class FormWndlessControlCollection : CollectionBase
{
    private FormWndlessControlAddEventHandler wndlessControlAdded;

    public event FormWndlessControlAddEventHandler WndlessControlAdded
    {
        add
        {
            wndlessControlAdded += value;
        }
        remove
        {
            wndlessControlAdded -= value;
        }
    }

    public int Add(FormWndlessControl control)
    {
        int index = List.Add(control);
        // The handler is copied to a local first, so a removal between the null check and the call
        // cannot leave it null.
        FormWndlessControlAddEventHandler handler = wndlessControlAdded;
        if (handler != null)
        {
            handler(this, new FormWndlessControlAddEventArgs(index));
        }
        return index;
    }

    public FormWndlessControl this[int index]
    {
        get
        {
            return (FormWndlessControl)List[index];
        }
    }

    public FormWndlessControlCollection()
    {
    }
}
