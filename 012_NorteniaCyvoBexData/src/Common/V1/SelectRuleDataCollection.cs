/*
 * Typed ArrayList of strings. The indexer getter casts each element to string: a stored null comes
 * back as null, and any non-string element throws.
 */
using System;
using System.ComponentModel;
using System.Collections;

namespace Nortenia.CyvoBex.Data.Common.V1
{
  [Serializable()]
  [EditorBrowsable(EditorBrowsableState.Advanced)]
  public class SelectRuleDataCollection : ArrayList
  {
    public string Add( string obj ) { base.Add(obj); return obj; }
    public void Insert( int index, string obj) { base.Insert(index, obj); }
    public void Remove( string obj) { base.Remove(obj); }
    public string this[int index] {get{return (string)base[index];}set{base[index] = value;}}
  }
}
