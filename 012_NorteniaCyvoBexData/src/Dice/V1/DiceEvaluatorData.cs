/*
 * Describes one dice evaluator for XML serialization in the Dice v1 namespace: a TypeName
 * attribute plus a nested Properties element of key-value pairs. XmlSerializer works only on the
 * double-underscore fields.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Nortenia.CyvoBex.Data.Dice.V1
{
  [XmlType(TypeName="DiceEvaluatorData", Namespace="http://xml.cyvobex.com/Dice/v1")]
  [Serializable()]
  [EditorBrowsable(EditorBrowsableState.Advanced)]
  public class DiceEvaluatorData
  {
    #region Properties
    [XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, AttributeName="TypeName", Namespace="http://xml.cyvobex.com/Dice/v1", DataType="string")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public string __TypeName;
    #endregion
    #region Elements
    [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Qualified, ElementName="Properties", Namespace="http://xml.cyvobex.com/Dice/v1", IsNullable=false, Type=typeof(Properties))]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public Properties __Properties;
    #endregion
    public DiceEvaluatorData()
    {
      // Starting from an empty string means the TypeName attribute is written even when never
      // assigned, because a null string attribute is omitted.
      TypeName = string.Empty;
    }
    #region XmlAttributes
    [XmlIgnore()]
    public string TypeName
    {
      get { return __TypeName; }
      set { __TypeName = value; }
    }
    #endregion
    #region XmlElements
    [XmlIgnore()]
    public Properties Properties
    {
      // Reading Properties creates an empty object, so a Properties element is written from then
      // on.
      get { if ( __Properties == null ) __Properties = new Properties(); return __Properties; }
      set { __Properties = value; }
    }
    #endregion
  }
}
