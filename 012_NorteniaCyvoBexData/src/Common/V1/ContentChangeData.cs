/*
 * Describes one change to a piece of content as XML. It has four string attributes, ChangeType,
 * ContentUri, ContentType and NewName, plus an optional NewContentBase64 child element. Each
 * public __ field carries the XML mapping, and each property is a plain pass-through marked
 * XmlIgnore. The constructor fills three of the attributes with empty strings, which decides what
 * a new instance writes.
 */
namespace Nortenia.CyvoBex.Data.Common.V1
{
    using System;
    using System.Xml.Serialization;
    using System.Xml;
    using System.ComponentModel;

    [Serializable()]
    [XmlType(Namespace="http://xml.vtt-suite.example/Common/v1", TypeName="ContentChangeData")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public class ContentChangeData
    {
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlAttribute(AttributeName="ChangeType", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="string", Namespace="http://xml.vtt-suite.example/Common/v1")]
        public string __ChangeType;

        [XmlIgnore()]
        public string ChangeType
        {
            get
            {
                return __ChangeType;
            }
            set
            {
                __ChangeType = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlAttribute(AttributeName="ContentUri", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="string", Namespace="http://xml.vtt-suite.example/Common/v1")]
        public string __ContentUri;

        [XmlIgnore()]
        public string ContentUri
        {
            get
            {
                return __ContentUri;
            }
            set
            {
                __ContentUri = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlAttribute(AttributeName="ContentType", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="string", Namespace="http://xml.vtt-suite.example/Common/v1")]
        public string __ContentType;

        [XmlIgnore()]
        public string ContentType
        {
            get
            {
                return __ContentType;
            }
            set
            {
                __ContentType = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlAttribute(AttributeName="NewName", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="string", Namespace="http://xml.vtt-suite.example/Common/v1")]
        public string __NewName;

        [XmlIgnore()]
        public string NewName
        {
            get
            {
                return __NewName;
            }
            set
            {
                __NewName = value;
            }
        }

        /// <summary>
        /// DataType string keeps the content as text, and XmlSerializer does no base64 encoding or
        /// decoding here, so the caller must supply and read the encoded form itself. A null value
        /// leaves the element out.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlElement(ElementName="NewContentBase64", Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, DataType="string", Namespace="http://xml.vtt-suite.example/Common/v1")]
        public string __NewContentBase64;

        [XmlIgnore]
        public string NewContentBase64
        {
            get
            {
                return __NewContentBase64;
            }
            set
            {
                __NewContentBase64 = value;
            }
        }

        /// <summary>
        /// XmlSerializer runs this constructor before reading, so attributes absent from the input
        /// stay empty rather than null. An empty string, unlike null, is still written. A new
        /// instance left as is therefore writes ChangeType="", ContentUri="" and ContentType="",
        /// but neither NewName nor NewContentBase64, which stay null and are omitted.
        /// </summary>
        public ContentChangeData()
        {
            this.ChangeType = string.Empty;
            ContentUri = string.Empty;
            ContentType = string.Empty;
        }
    }
}
