/*
 * Holds one image for XML serialization in the Common v1 namespace: the image as a Base64 string,
 * its size and a byte count. XmlSerializer reads and writes the public double-underscore fields.
 * It ignores the same-named properties, which supply defaults and keep the flag up to date for
 * callers.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Nortenia.CyvoBex.Data.Common.V1
{
  [XmlRoot(ElementName="ImageData", Namespace="http://xml.cyvobex.com/Common/v1", IsNullable=false)]
  [XmlType(TypeName="ImageData", Namespace="http://xml.cyvobex.com/Common/v1")]
  [Serializable()]
  public class ImageData
  {
    #region Elements
    [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Qualified, ElementName="ImageBase64", Namespace="http://xml.cyvobex.com/Common/v1", IsNullable=false, DataType="string")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public string __ImageBase64;
    [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Qualified, ElementName="Size", Namespace="http://xml.cyvobex.com/Common/v1", IsNullable=false, Type=typeof(SizeData))]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public SizeData __Size;
    [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Qualified, ElementName="NumBytes", Namespace="http://xml.cyvobex.com/Common/v1", IsNullable=false, DataType="int")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public int __NumBytes;
    /// <summary>
    /// XmlSerializer writes NumBytes only while this flag is true, and it sets the flag when the
    /// element is read. The NumBytes setter raises it, so even an assigned 0 is written.
    /// </summary>
    [XmlIgnore()]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public bool __NumBytesSpecified;
    #endregion
    public ImageData()
    {
      ImageBase64 = string.Empty;
    }
    #region XmlElements
    [XmlIgnore()]
    public string ImageBase64
    {
      get { return __ImageBase64; }
      set { __ImageBase64 = value; }
    }
    [XmlIgnore()]
    public SizeData Size
    {
      // Reading Size creates an empty SizeData, which is then also serialized.
      get { if ( __Size == null ) __Size = new SizeData(); return __Size; }
      set { __Size = value; }
    }
    [XmlIgnore()]
    public int NumBytes
    {
      get { return __NumBytes; }
      set { __NumBytes = value; __NumBytesSpecified = true; }
    }
    #endregion
  }
}
