/*
 * Typed ArrayList of PropertyChangeData items. The parameterless Add returns the new item, so it
 * can be filled after it is already in the list.
 */
using System;
using System.ComponentModel;
using System.Collections;

namespace Nortenia.CyvoBex.Data.Common.V1
{
  [Serializable()]
  [EditorBrowsable(EditorBrowsableState.Advanced)]
  public class PropertyChangeDataCollection : ArrayList
  {
    public PropertyChangeData Add( PropertyChangeData obj ) { base.Add(obj); return obj; }
    public PropertyChangeData Add( ) { return Add( new PropertyChangeData ()); }
    public void Insert( int index, PropertyChangeData obj) { base.Insert(index, obj); }
    public void Remove( PropertyChangeData obj) { base.Remove(obj); }
    /// <summary>
    /// Casts on every read, so a non-PropertyChangeData element added through the inherited
    /// ArrayList members throws InvalidCastException here.
    /// </summary>
    public PropertyChangeData this[int index] {get{return (PropertyChangeData)base[index];}set{base[index] = value;}}
  }
}
