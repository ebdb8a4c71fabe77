/*
 * Typed ArrayList of ShadeData used as the backing list for Shades. Add() without arguments
 * creates a default shade (Rectangle, empty Id), appends it and returns it for editing.
 */
namespace Nortenia.CyvoBex.Data.Surface.V1
{
  using System;
  /// <remarks/>
  [System.SerializableAttribute()]
  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]

  public class ShadeDataCollection :
    System.Collections.ArrayList
  {
    public ShadeData Add(ShadeData obj)
    {
      base.Add(obj);
      return obj;
    }

    /// <summary>
    /// Returns the new instance so position and size can be set after it is already in the list.
    /// </summary>
    public ShadeData Add()
    {
      ShadeData obj = new ShadeData();
      return Add(obj);
    }

    public void Insert(int index, ShadeData obj)
    {
      base.Insert(index, obj);
    }

    public void Remove(ShadeData obj)
    {
      base.Remove(obj);
    }

    public ShadeData this[int index]
    {
      get { return (ShadeData) base[index]; }
      set { base[index] = value; }
    }
  }
}
