/*
 * Typed ArrayList of DomainObjectRefData items.
 */
using System;
using System.ComponentModel;
using System.Collections;

namespace Nortenia.CyvoBex.Data.Common.V1
{
  [Serializable()]
  [EditorBrowsable(EditorBrowsableState.Advanced)]
  public class DomainObjectRefDataCollection : ArrayList
  {
    public DomainObjectRefData Add( DomainObjectRefData obj ) { base.Add(obj); return obj; }
    public DomainObjectRefData Add( ) { return Add( new DomainObjectRefData ()); }
    public void Insert( int index, DomainObjectRefData obj) { base.Insert(index, obj); }
    public void Remove( DomainObjectRefData obj) { base.Remove(obj); }
    /// <summary>
    /// The getter casts each stored object. An element of another type, added through the inherited
    /// untyped Add, makes this read throw InvalidCastException, and a stored null reads back as
    /// null.
    /// </summary>
    public DomainObjectRefData this[int index] {get{return (DomainObjectRefData)base[index];}set{base[index] = value;}}
  }
}
