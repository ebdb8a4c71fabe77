/*
 * Standalone list of ModifierData items, serialized as repeated Modifier elements under the
 * Modifiers type in the Dice v1 namespace. Its members delegate to ModifierCollection, whose
 * getter replaces a null field with a new empty collection before each use.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Collections;
using System.Runtime.InteropServices;

namespace Nortenia.CyvoBex.Data.Dice.V1
{
  [XmlType(TypeName="Modifiers", Namespace="http://xml.cyvobex.com/Dice/v1")]
  [Serializable()]
  public class Modifiers
  {
    #region Collections
    [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Qualified, ElementName="Modifier", Namespace="http://xml.cyvobex.com/Dice/v1", IsNullable=false, Type=typeof(ModifierData))]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public ModifierDataCollection __ModifierCollection;
    /// <summary>
    /// DispId -4 lets COM clients enumerate this object. In C#, foreach finds this public
    /// GetEnumerator even though the class implements no enumerable interface.
    /// </summary>
    [DispId(-4)]
    public System.Collections.Generic.IEnumerator<ModifierData> GetEnumerator() { foreach (ModifierData item in ModifierCollection) yield return item; }
    public ModifierData Add( ModifierData obj ) { return ModifierCollection.Add(obj); }
    [XmlIgnore()]
    public ModifierData this[int index] { get { return ModifierCollection[index]; } }
    [XmlIgnore()]
    public int Count { get { return ModifierCollection.Count; } }
    /// <summary>
    /// Empties the collection in place, so any other reference to the same ModifierCollection sees
    /// it emptied too.
    /// </summary>
    public void Clear() { ModifierCollection.Clear(); }
    public ModifierData Remove( int index ) { ModifierData tmp = ModifierCollection[index]; ModifierCollection.Remove(tmp); return tmp;}
    public void Remove( Object obj ) { ((ArrayList)ModifierCollection).Remove(obj); }
    [XmlIgnore()]
    public ModifierDataCollection ModifierCollection { get{ if ( __ModifierCollection == null ) __ModifierCollection = new ModifierDataCollection(); return __ModifierCollection; } set { __ModifierCollection = value; } }
    #endregion
  }
}
