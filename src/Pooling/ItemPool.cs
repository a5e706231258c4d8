/*
 * Declares a disposable pool of StyledItem entries, with members to set item state by kind and
 * colour, clear the pool and report its items and capacity.
 */
using System; 
using System.Collections.Generic;
using System.Drawing;
using RalreRio;
using Storage;


namespace Pooling
{
  internal class ItemPool : IDisposable
  {
    private static readonly int _DefaultMaxBlockSize = 1000;
    private List<StyledItem> _items;

    public void Dispose()
    {
    }

    /// <summary>
    /// Takes the item kind, a colour and an untyped state object.
    /// </summary>
    public void SetItemState(ItemKind kind, Color color, object state)
    {
    }

    public bool HasItems()
    {
      return true;
    }

    public void Clear()
    {
    }

    public int Capacity
    {
      get
      {
        return 0;
      }
    }

    public List<StyledItem> Items
    {
      get
      {
        return null;
      }
    }

    public ItemPool()
    {
    }
  }
}
