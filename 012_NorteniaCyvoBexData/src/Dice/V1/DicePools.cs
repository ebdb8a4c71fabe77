/*
 * Top-level list of dice pools, serialized as repeated DicePool elements in the Dice v1 namespace
 * directly under this element. Every member works through DicePoolCollection, which is created
 * empty on first access, so a new DicePools reports Count 0 rather than failing.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Collections;
using System.Runtime.InteropServices;

namespace Nortenia.CyvoBex.Data.Dice.V1
{
  [XmlType(TypeName="DicePools", Namespace="http://xml.cyvobex.com/Dice/v1")]
  [Serializable()]
  public class DicePools
  {
    #region Collections
    [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Qualified, ElementName="DicePool", Namespace="http://xml.cyvobex.com/Dice/v1", IsNullable=false, Type=typeof(DicePoolData))]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public DicePoolDataCollection __DicePoolCollection;
    [DispId(-4)]
    public System.Collections.Generic.IEnumerator<DicePoolData> GetEnumerator() { foreach (DicePoolData item in DicePoolCollection) yield return item; }
    public DicePoolData Add( DicePoolData obj ) { return DicePoolCollection.Add(obj); }
    /// <summary>
    /// Read-only here. An index outside 0 through Count minus 1 throws ArgumentOutOfRangeException.
    /// </summary>
    [XmlIgnore()]
    public DicePoolData this[int index] { get { return DicePoolCollection[index]; } }
    [XmlIgnore()]
    public int Count { get { return DicePoolCollection.Count; } }
    public void Clear() { DicePoolCollection.Clear(); }
    /// <summary>
    /// Returns the removed pool so the caller can move or inspect it.
    /// </summary>
    public DicePoolData Remove( int index ) { DicePoolData tmp = DicePoolCollection[index]; DicePoolCollection.Remove(tmp); return tmp;}
    public void Remove( Object obj ) { ((ArrayList)DicePoolCollection).Remove(obj); }
    [XmlIgnore()]
    public DicePoolDataCollection DicePoolCollection { get{ if ( __DicePoolCollection == null ) __DicePoolCollection = new DicePoolDataCollection(); return __DicePoolCollection; } set { __DicePoolCollection = value; } }
    #endregion
  }
}
