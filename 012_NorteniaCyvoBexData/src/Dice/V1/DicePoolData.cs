/*
 * Describes one named dice pool for XML serialization in the Dice v1 namespace. Name, Count and
 * ModifierTotal are attributes; the die, the modifier list, the evaluator list and the color
 * scheme are child elements. XmlSerializer reads and writes the public double-underscore fields
 * and the Specified flags. The XmlIgnore properties in front of them supply defaults, raise those
 * flags on assignment and create child objects on first read.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Nortenia.CyvoBex.Data.Dice.V1
{
  [XmlType(TypeName="DicePoolData", Namespace="http://xml.cyvobex.com/Dice/v1")]
  [Serializable()]
  [EditorBrowsable(EditorBrowsableState.Advanced)]
  public class DicePoolData
  {
    #region Properties
    [XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, AttributeName="Name", Namespace="http://xml.cyvobex.com/Dice/v1", DataType="string")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public string __Name;
    [XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, AttributeName="Count", Namespace="http://xml.cyvobex.com/Dice/v1", DataType="int")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public int __Count;
    /// <summary>
    /// XmlSerializer writes Count only while this flag is true, and it sets the flag when the
    /// attribute is read from XML.
    /// </summary>
    [XmlIgnore()]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public bool __CountSpecified;
    [XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, AttributeName="ModifierTotal", Namespace="http://xml.cyvobex.com/Dice/v1", DataType="int")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public int __ModifierTotal;
    /// <summary>
    /// Stays false until ModifierTotal is assigned, so a new pool omits the ModifierTotal
    /// attribute.
    /// </summary>
    [XmlIgnore()]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public bool __ModifierTotalSpecified;
    #endregion
    #region Elements
    [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Qualified, ElementName="Die", Namespace="http://xml.cyvobex.com/Dice/v1", IsNullable=false, Type=typeof(DieData))]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public DieData __Die;
    [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Qualified, ElementName="Modifiers", Namespace="http://xml.cyvobex.com/Dice/v1", IsNullable=false, Type=typeof(DicePoolDataModifiers))]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public DicePoolDataModifiers __Modifiers;
    [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Qualified, ElementName="Evaluators", Namespace="http://xml.cyvobex.com/Dice/v1", IsNullable=false, Type=typeof(DicePoolDataEvaluators))]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public DicePoolDataEvaluators __Evaluators;
    [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Qualified, ElementName="ColorScheme", Namespace="http://xml.cyvobex.com/Dice/v1", IsNullable=false, Type=typeof(Nortenia.CyvoBex.Data.Common.V1.ColorSchemeData))]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public Nortenia.CyvoBex.Data.Common.V1.ColorSchemeData __ColorScheme;
    #endregion
    public DicePoolData()
    {
      Name = string.Empty;
      // Assigning through the property rather than the field also sets CountSpecified, so a new
      // pool serializes Count="1" unless the flag is cleared.
      Count = 1;
    }
    #region XmlAttributes
    [XmlIgnore()]
    public string Name
    {
      get { return __Name; }
      set { __Name = value; }
    }
    [XmlIgnore()]
    public int Count
    {
      get { return __Count; }
      set { __Count = value; __CountSpecified = true; }
    }
    [XmlIgnore()]
    public int ModifierTotal
    {
      get { return __ModifierTotal; }
      set { __ModifierTotal = value; __ModifierTotalSpecified = true; }
    }
    #endregion
    #region XmlElements
    [XmlIgnore()]
    public DieData Die
    {
      // Each child getter creates an empty object on first read. After that the field is no longer
      // null and XmlSerializer writes it, so merely reading Die, Modifiers, Evaluators or
      // ColorScheme adds an element to the output.
      get { if ( __Die == null ) __Die = new DieData(); return __Die; }
      set { __Die = value; }
    }
    [XmlIgnore()]
    public DicePoolDataModifiers Modifiers
    {
      get { if ( __Modifiers == null ) __Modifiers = new DicePoolDataModifiers(); return __Modifiers; }
      set { __Modifiers = value; }
    }
    [XmlIgnore()]
    public DicePoolDataEvaluators Evaluators
    {
      get { if ( __Evaluators == null ) __Evaluators = new DicePoolDataEvaluators(); return __Evaluators; }
      set { __Evaluators = value; }
    }
    [XmlIgnore()]
    public Nortenia.CyvoBex.Data.Common.V1.ColorSchemeData ColorScheme
    {
      // ColorScheme is a Common v1 type, but the XmlElement attribute writes it under the
      // ColorScheme element name in the Dice v1 namespace.
      get { if ( __ColorScheme == null ) __ColorScheme = new Nortenia.CyvoBex.Data.Common.V1.ColorSchemeData(); return __ColorScheme; }
      set { __ColorScheme = value; }
    }
    #endregion
  }
}
