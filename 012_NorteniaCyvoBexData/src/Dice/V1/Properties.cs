/*
 * Holds a list of key-value properties for Dice v1 data, as used by DiceEvaluatorData. It is
 * written as repeated Property elements whose content is the Common v1 KeyValuePairData type. Add,
 * Remove, the indexer, Count and foreach all go through PropertyCollection, so a missing list is
 * created on demand.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Collections;
using System.Runtime.InteropServices;

namespace Nortenia.CyvoBex.Data.Dice.V1
{
  [XmlType(TypeName="Properties", Namespace="http://xml.cyvobex.com/Dice/v1")]
  [Serializable()]
  public class Properties
  {
    #region Collections
    [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Qualified, ElementName="Property", Namespace="http://xml.cyvobex.com/Dice/v1", IsNullable=false, Type=typeof(Nortenia.CyvoBex.Data.Common.V1.KeyValuePairData))]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public KeyValuePairDataCollection __PropertyCollection;
    [DispId(-4)]
    public System.Collections.Generic.IEnumerator<Nortenia.CyvoBex.Data.Common.V1.KeyValuePairData> GetEnumerator() { foreach (Nortenia.CyvoBex.Data.Common.V1.KeyValuePairData item in PropertyCollection) yield return item; }
    public Nortenia.CyvoBex.Data.Common.V1.KeyValuePairData Add( Nortenia.CyvoBex.Data.Common.V1.KeyValuePairData obj ) { return PropertyCollection.Add(obj); }
    [XmlIgnore()]
    public Nortenia.CyvoBex.Data.Common.V1.KeyValuePairData this[int index] { get { return PropertyCollection[index]; } }
    [XmlIgnore()]
    public int Count { get { return PropertyCollection.Count; } }
    public void Clear() { PropertyCollection.Clear(); }
    /// <summary>
    /// An index outside 0 through Count minus 1 throws before anything is removed; otherwise the
    /// entry is removed by equality and returned.
    /// </summary>
    public Nortenia.CyvoBex.Data.Common.V1.KeyValuePairData Remove( int index ) { Nortenia.CyvoBex.Data.Common.V1.KeyValuePairData tmp = PropertyCollection[index]; PropertyCollection.Remove(tmp); return tmp;}
    public void Remove( Object obj ) { ((ArrayList)PropertyCollection).Remove(obj); }
    [XmlIgnore()]
    public KeyValuePairDataCollection PropertyCollection { get{ if ( __PropertyCollection == null ) __PropertyCollection = new KeyValuePairDataCollection(); return __PropertyCollection; } set { __PropertyCollection = value; } }
    #endregion
  }
}
