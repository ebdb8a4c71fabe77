/*
 * Typed ArrayList of ResourceData items. Insert moves the element at the index, and every element
 * after it, up by one, and accepts an index from 0 through Count.
 */
using System;
using System.ComponentModel;
using System.Collections;

namespace Nortenia.CyvoBex.Data.Common.V1
{
  [Serializable()]
  [EditorBrowsable(EditorBrowsableState.Advanced)]
  public class ResourceDataCollection : ArrayList
  {
    public ResourceData Add( ResourceData obj ) { base.Add(obj); return obj; }
    public ResourceData Add( ) { return Add( new ResourceData ()); }
    public void Insert( int index, ResourceData obj) { base.Insert(index, obj); }
    public void Remove( ResourceData obj) { base.Remove(obj); }
    public ResourceData this[int index] {get{return (ResourceData)base[index];}set{base[index] = value;}}
  }
}
