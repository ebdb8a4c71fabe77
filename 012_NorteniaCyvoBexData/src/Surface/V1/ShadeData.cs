/*
 * Describes one shade region for XmlSerializer: an Id and a Shape name as string attributes,
 * decimal X, Y, Width and Height, and an IsReveal flag, all attributes in the Surface v1
 * namespace. Each decimal and bool field has a ...Specified companion. That companion decides
 * whether its attribute is written and is set by the deserializer when the attribute is read. The
 * XmlIgnore properties wrap the fields, and the value-type setters raise the flag. The constructor
 * sets every flag, so a default-constructed shade writes X, Y, Width and Height as 0 and IsReveal
 * as false.
 */
namespace Nortenia.CyvoBex.Data.Surface.V1
{
  using System;
  /// <remarks/>
  [System.SerializableAttribute()]
  [System.Xml.Serialization.XmlTypeAttribute(TypeName = "ShadeData", Namespace = "http://xml.tabletop.example/Surface/v1")]
  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]

  public class ShadeData
  {
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "Id", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "string", Namespace = "http://xml.tabletop.example/Surface/v1")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]

    public string __Id;

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "Shape", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "string", Namespace = "http://xml.tabletop.example/Surface/v1")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]

    public string __Shape;

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "X", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "decimal", Namespace = "http://xml.tabletop.example/Surface/v1")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]

    public decimal __X;

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnore()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]

    public bool __XSpecified;

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "Y", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "decimal", Namespace = "http://xml.tabletop.example/Surface/v1")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]

    public decimal __Y;

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnore()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]

    public bool __YSpecified;

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "Width", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "decimal", Namespace = "http://xml.tabletop.example/Surface/v1")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]

    public decimal __Width;

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnore()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]

    public bool __WidthSpecified;

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "Height", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "decimal", Namespace = "http://xml.tabletop.example/Surface/v1")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]

    public decimal __Height;

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnore()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]

    public bool __HeightSpecified;

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "IsReveal", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "boolean", Namespace = "http://xml.tabletop.example/Surface/v1")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]

    public bool __IsReveal;

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnore()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]

    public bool __IsRevealSpecified;

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public string Id
    {
      get { return __Id; }
      // No Specified flag for strings: a null Id drops the attribute, while the constructor's
      // empty string writes Id as an empty attribute.
      set { __Id = value; }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public string Shape
    {
      get { return __Shape; }
      // Shape is free text here; nothing in this class checks it against a set of names.
      set { __Shape = value; }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public decimal X
    {
      get { return __X; }
      set
      {
        __X = value;
        // Raising the flag means an X of 0 is still written rather than treated as absent.
        __XSpecified = true;
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public decimal Y
    {
      get { return __Y; }
      set
      {
        __Y = value;
        // Same pattern as X: setting Y always marks it for output.
        __YSpecified = true;
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public decimal Width
    {
      get { return __Width; }
      set
      {
        __Width = value;
        // Width is not range-checked; zero or negative values are stored and written as given.
        __WidthSpecified = true;
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public decimal Height
    {
      get { return __Height; }
      set
      {
        __Height = value;
        // Height follows Width: any decimal is accepted and flagged.
        __HeightSpecified = true;
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool IsReveal
    {
      get { return __IsReveal; }
      set
      {
        __IsReveal = value;
        // No setter clears a flag; to omit an attribute, set the public __...Specified field to
        // false directly.
        __IsRevealSpecified = true;
      }
    }

    /// <summary>
    /// Shape defaults to Rectangle and Id to an empty string; the decimals and IsReveal keep their
    /// zero or false defaults.
    /// </summary>
    public ShadeData()
    {
      this.Id = string.Empty;
      this.Shape = "Rectangle";
      // The flags start true, and the deserializer only ever sets them. So a shade read from XML
      // that lacks X or Y still writes them back as 0 on the next save.
      this.__XSpecified = true;
      this.__YSpecified = true;
      this.__WidthSpecified = true;
      this.__HeightSpecified = true;
      this.__IsRevealSpecified = true;
    }
  }
}
