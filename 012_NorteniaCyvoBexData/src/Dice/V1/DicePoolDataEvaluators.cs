/*
 * Wraps a dice pool's evaluators. The collection field carries XmlElement, so XmlSerializer writes
 * each evaluator as a repeated Evaluator element directly inside this element. Every other member
 * forwards to the lazily created EvaluatorCollection.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Collections;
using System.Runtime.InteropServices;

namespace Nortenia.CyvoBex.Data.Dice.V1
{
  [XmlType(TypeName="DicePoolDataEvaluators", Namespace="http://xml.cyvobex.com/Dice/v1")]
  [Serializable()]
  public class DicePoolDataEvaluators
  {
    #region Collections
    [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Qualified, ElementName="Evaluator", Namespace="http://xml.cyvobex.com/Dice/v1", IsNullable=false, Type=typeof(DiceEvaluatorData))]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public DiceEvaluatorDataCollection __EvaluatorCollection;
    /// <summary>
    /// DispId -4 is the COM id for enumeration, and this public GetEnumerator lets C# foreach run
    /// over the object directly.
    /// </summary>
    [DispId(-4)]
    public System.Collections.Generic.IEnumerator<DiceEvaluatorData> GetEnumerator() { foreach (DiceEvaluatorData item in EvaluatorCollection) yield return item; }
    public DiceEvaluatorData Add( DiceEvaluatorData obj ) { return EvaluatorCollection.Add(obj); }
    [XmlIgnore()]
    public DiceEvaluatorData this[int index] { get { return EvaluatorCollection[index]; } }
    [XmlIgnore()]
    public int Count { get { return EvaluatorCollection.Count; } }
    public void Clear() { EvaluatorCollection.Clear(); }
    /// <summary>
    /// Reads the item at the index, then removes that item by equality. If the same item also
    /// occurs earlier in the list, the earlier occurrence is the one removed.
    /// </summary>
    public DiceEvaluatorData Remove( int index ) { DiceEvaluatorData tmp = EvaluatorCollection[index]; EvaluatorCollection.Remove(tmp); return tmp;}
    public void Remove( Object obj ) { ((ArrayList)EvaluatorCollection).Remove(obj); }
    [XmlIgnore()]
    public DiceEvaluatorDataCollection EvaluatorCollection { get{ if ( __EvaluatorCollection == null ) __EvaluatorCollection = new DiceEvaluatorDataCollection(); return __EvaluatorCollection; } set { __EvaluatorCollection = value; } }
    #endregion
  }
}
