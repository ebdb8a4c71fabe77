/*
 * Holds fog-of-war display settings that XmlSerializer reads and writes as attributes in the
 * Surface v1 namespace, plus a nested Shades element listing shade regions. The public
 * double-underscore fields carry the XML mapping, and the same-named properties are marked
 * XmlIgnore so each value is serialized once. Each value-type field has a ...Specified bool,
 * following XmlSerializer's convention: when it is false the attribute is omitted on write, and
 * the deserializer sets it when the attribute is read. Setters and the constructor raise these
 * flags, so a new instance writes every attribute with its default.
 */
namespace Nortenia.CyvoBex.Data.Surface.V1
{
  using System;
  /// <remarks/>
  [System.SerializableAttribute()]
  [System.Xml.Serialization.XmlTypeAttribute(TypeName = "FogOfWarData", Namespace = "http://xml.tabletop.example/Surface/v1")]
  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]

  public class FogOfWarData
  {
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "ShowFog", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "boolean", Namespace = "http://xml.tabletop.example/Surface/v1")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]

    public bool __ShowFog;

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnore()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]

    public bool __ShowFogSpecified;

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "ShowShadeBorders", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "boolean", Namespace = "http://xml.tabletop.example/Surface/v1")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]

    public bool __ShowShadeBorders;

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnore()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]

    public bool __ShowShadeBordersSpecified;

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "FogGMColor", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "string", Namespace = "http://xml.tabletop.example/Surface/v1")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]

    public string __FogGMColor;

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "FogPlayerColor", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "string", Namespace = "http://xml.tabletop.example/Surface/v1")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]

    public string __FogPlayerColor;

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "ShadeBorderColor", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "string", Namespace = "http://xml.tabletop.example/Surface/v1")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]

    public string __ShadeBorderColor;

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "ShadeBorderThickness", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "int", Namespace = "http://xml.tabletop.example/Surface/v1")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]

    public int __ShadeBorderThickness;

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnore()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]

    public bool __ShadeBorderThicknessSpecified;

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Type = typeof(Shades), ElementName = "Shades", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "http://xml.tabletop.example/Surface/v1")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]

    public Shades __Shades;

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool ShowFog
    {
      get { return __ShowFog; }
      set
      {
        __ShowFog = value;
        // Marks the attribute as present so it is written even when the value is false; no setter
        // ever clears the flag.
        __ShowFogSpecified = true;
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool ShowShadeBorders
    {
      get { return __ShowShadeBorders; }
      set
      {
        __ShowShadeBorders = value;
        // Same pattern as ShowFog: once set, ShowShadeBorders stays in the output.
        __ShowShadeBordersSpecified = true;
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public string FogGMColor
    {
      get { return __FogGMColor; }
      // String attributes have no Specified flag; a null value leaves the attribute out of the
      // XML.
      set { __FogGMColor = value; }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public string FogPlayerColor
    {
      get { return __FogPlayerColor; }
      // Any string is accepted; nothing in this class checks the color text.
      set { __FogPlayerColor = value; }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public string ShadeBorderColor
    {
      get { return __ShadeBorderColor; }
      set { __ShadeBorderColor = value; }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public int ShadeBorderThickness
    {
      get { return __ShadeBorderThickness; }
      set
      {
        __ShadeBorderThickness = value;
        // Setting the property, including from the constructor, flags the thickness for output, so
        // a value of 0 is still written.
        __ShadeBorderThicknessSpecified = true;
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public Shades Shades
    {
      get
      {
        // Creates an empty Shades on first read so callers can add shades without a null check;
        // after any read the field is non-null, so an empty Shades element appears in later
        // output.
        if (__Shades == null) __Shades = new Shades();
        return __Shades;
      }
      // Null is allowed; while the field is null the Shades element is omitted, and the next get
      // replaces it with a fresh empty instance.
      set { __Shades = value; }
    }

    /// <summary>
    /// Defaults: both bools stay false but are flagged for output, the two fog colors get
    /// eight-digit hex strings, and the border uses the name Yellow with thickness 4.
    /// </summary>
    public FogOfWarData()
    {
      // Sets the flags directly rather than through the properties, so the bool fields keep their
      // default false yet are still written.
      this.__ShowFogSpecified = true;
      this.__ShowShadeBordersSpecified = true;
      this.FogGMColor = "#AA0F0F0F";
      this.FogPlayerColor = "#FF090909";
      this.ShadeBorderColor = "Yellow";
      // Goes through the setter, which also raises __ShadeBorderThicknessSpecified.
      this.ShadeBorderThickness = ((int) 4);
    }
  }
}
