/*
 * Typed ArrayList of ImageTableEntry items. Add() appends a freshly constructed entry and returns
 * it, so callers fill it in place.
 */
using System;
using System.ComponentModel;
using System.Collections;

namespace Nortenia.CyvoBex.Data.Common.V1
{
  [Serializable()]
  [EditorBrowsable(EditorBrowsableState.Advanced)]
  public class ImageTableEntryCollection : ArrayList
  {
    public ImageTableEntry Add( ImageTableEntry obj ) { base.Add(obj); return obj; }
    public ImageTableEntry Add( ) { return Add( new ImageTableEntry ()); }
    /// <summary>
    /// ArrayList.Insert accepts an index from 0 through Count, where Count appends. Any other value
    /// throws ArgumentOutOfRangeException.
    /// </summary>
    public void Insert( int index, ImageTableEntry obj) { base.Insert(index, obj); }
    public void Remove( ImageTableEntry obj) { base.Remove(obj); }
    public ImageTableEntry this[int index] {get{return (ImageTableEntry)base[index];}set{base[index] = value;}}
  }
}
