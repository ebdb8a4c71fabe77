/*
 * Keeps ContentChangeData items in an ArrayList with typed access. The typed Add returns the item
 * it stored, and the parameterless Add builds a new default item, appends it and returns it so the
 * caller can fill it in.
 */
using System;
using System.ComponentModel;
using System.Collections;

namespace Nortenia.CyvoBex.Data.Common.V1
{
  [Serializable()]
  [EditorBrowsable(EditorBrowsableState.Advanced)]
  public class ContentChangeDataCollection : ArrayList
  {
    public ContentChangeData Add( ContentChangeData obj ) { base.Add(obj); return obj; }
    public ContentChangeData Add( ) { return Add( new ContentChangeData ()); }
    public void Insert( int index, ContentChangeData obj) { base.Insert(index, obj); }
    public void Remove( ContentChangeData obj) { base.Remove(obj); }
    public ContentChangeData this[int index] {get{return (ContentChangeData)base[index];}set{base[index] = value;}}
  }
}
