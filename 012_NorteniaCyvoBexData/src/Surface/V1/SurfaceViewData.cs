/*
 * Holds one saved view of a surface for XmlSerializer: string attributes ViewId, SurfaceId,
 * ViewName, ViewLocation and FocalPoint, a bool IsGMView and an int ZoomPct, all in the Surface v1
 * namespace. Only the bool and the int have ...Specified companions, which decide whether those
 * attributes are written and are raised when they are read. The XmlIgnore properties front the
 * fields, and the setters of IsGMView and ZoomPct also raise the flags. A default instance writes
 * empty ViewId and SurfaceId, IsGMView false, ZoomPct 100 and FocalPoint "0,0". It omits ViewName
 * and ViewLocation, which stay null.
 */
namespace Nortenia.CyvoBex.Data.Surface.V1
{
  using System;
  /// <remarks/>
  [System.SerializableAttribute()]
  [System.Xml.Serialization.XmlTypeAttribute(TypeName = "SurfaceViewData", Namespace = "http://xml.tabletop.example/Surface/v1")]
  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]

  public class SurfaceViewData
  {
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "ViewId", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "string", Namespace = "http://xml.tabletop.example/Surface/v1")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]

    public string __ViewId;

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "SurfaceId", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "string", Namespace = "http://xml.tabletop.example/Surface/v1")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]

    public string __SurfaceId;

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "ViewName", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "string", Namespace = "http://xml.tabletop.example/Surface/v1")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]

    public string __ViewName;

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "IsGMView", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "boolean", Namespace = "http://xml.tabletop.example/Surface/v1")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]

    public bool __IsGMView;

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnore()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]

    public bool __IsGMViewSpecified;

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "ViewLocation", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "string", Namespace = "http://xml.tabletop.example/Surface/v1")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]

    public string __ViewLocation;

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "ZoomPct", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "int", Namespace = "http://xml.tabletop.example/Surface/v1")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]

    public int __ZoomPct;

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnore()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]

    public bool __ZoomPctSpecified;

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "FocalPoint", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "string", Namespace = "http://xml.tabletop.example/Surface/v1")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]

    public string __FocalPoint;

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public string ViewId
    {
      get { return __ViewId; }
      // No format or uniqueness check is made here; empty is the constructor's default.
      set { __ViewId = value; }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public string SurfaceId
    {
      get { return __SurfaceId; }
      // SurfaceId is a plain string; nothing in this class resolves it to a surface.
      set { __SurfaceId = value; }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public string ViewName
    {
      get { return __ViewName; }
      // ViewName starts null, so its attribute is left out until it is set.
      set { __ViewName = value; }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool IsGMView
    {
      get { return __IsGMView; }
      set
      {
        __IsGMView = value;
        // Raises the flag so IsGMView is written even when false.
        __IsGMViewSpecified = true;
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public string ViewLocation
    {
      get { return __ViewLocation; }
      // ViewLocation is stored as given, with no parsing in this class.
      set { __ViewLocation = value; }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public int ZoomPct
    {
      get { return __ZoomPct; }
      set
      {
        __ZoomPct = value;
        // Not range-checked: a ZoomPct of 0 or a negative value is stored and written as given.
        __ZoomPctSpecified = true;
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public string FocalPoint
    {
      get { return __FocalPoint; }
      // The default "0,0" is only text; this class never parses FocalPoint, so any string is
      // accepted.
      set { __FocalPoint = value; }
    }

    public SurfaceViewData()
    {
      // Empty strings rather than null make ViewId and SurfaceId appear as empty attributes in
      // output.
      this.ViewId = string.Empty;
      this.SurfaceId = string.Empty;
      // Set directly, so IsGMView keeps false but is still written.
      this.__IsGMViewSpecified = true;
      // Goes through the setter, which also raises __ZoomPctSpecified.
      this.ZoomPct = ((int) 100);
      this.FocalPoint = "0,0";
    }
  }
}
