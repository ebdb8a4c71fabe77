/*
 * Typed ArrayList of ObjectChangeData items, with a parameterless Add that appends a new default
 * item.
 */
using System;
using System.ComponentModel;
using System.Collections;

namespace Nortenia.CyvoBex.Data.Common.V1
{
  [Serializable()]
  [EditorBrowsable(EditorBrowsableState.Advanced)]
  public class ObjectChangeDataCollection : ArrayList
  {
    public ObjectChangeData Add( ObjectChangeData obj ) { base.Add(obj); return obj; }
    public ObjectChangeData Add( ) { return Add( new ObjectChangeData ()); }
    public void Insert( int index, ObjectChangeData obj) { base.Insert(index, obj); }
    /// <summary>
    /// Removes the first element equal to obj by Equals, searching from the start. When none
    /// matches, the list is left unchanged.
    /// </summary>
    public void Remove( ObjectChangeData obj) { base.Remove(obj); }
    public ObjectChangeData this[int index] {get{return (ObjectChangeData)base[index];}set{base[index] = value;}}
  }
}
