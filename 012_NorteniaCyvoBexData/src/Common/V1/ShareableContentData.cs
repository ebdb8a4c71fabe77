/*
 * Bundles shareable content for XML: a ContentRef reference, the content as text in ContentBase64
 * and ContentV2 elements, a Metadata block, and a reference to a DomainObject. There is no
 * constructor, so every field starts null and a new instance writes an empty element. The
 * ContentRef, Metadata and DomainObject properties create their objects on first read, while the
 * string properties pass null straight through.
 */
namespace Nortenia.CyvoBex.Data.Common.V1
{
    using System;
    using System.Xml.Serialization;
    using System.Xml;
    using System.ComponentModel;

    [Serializable()]
    [XmlType(Namespace="http://xml.vtt-suite.example/Common/v1", TypeName="ShareableContentData")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public class ShareableContentData
    {
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlElement(Type=typeof(ContentRefData), ElementName="ContentRef", Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://xml.vtt-suite.example/Common/v1")]
        public ContentRefData __ContentRef;

        [XmlIgnore]
        public ContentRefData ContentRef
        {
            get
            {
                // Reading this getter, even just to test a value, creates the ContentRefData and
                // so adds a ContentRef element to the output.
                if (__ContentRef == null) __ContentRef = new ContentRefData();
                return __ContentRef;
            }
            set
            {
                __ContentRef = value;
            }
        }

        /// <summary>
        /// Held as text because DataType is string; XmlSerializer does no base64 conversion, and a
        /// null value omits the element.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlElement(ElementName="ContentBase64", Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, DataType="string", Namespace="http://xml.vtt-suite.example/Common/v1")]
        public string __ContentBase64;

        [XmlIgnore]
        public string ContentBase64
        {
            get
            {
                return __ContentBase64;
            }
            set
            {
                __ContentBase64 = value;
            }
        }

        /// <summary>
        /// This is another plain string element, like ContentBase64. Both can be set at once, since
        /// nothing in this class ties them together.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlElement(ElementName="ContentV2", Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, DataType="string", Namespace="http://xml.vtt-suite.example/Common/v1")]
        public string __ContentV2;

        [XmlIgnore]
        public string ContentV2
        {
            get
            {
                return __ContentV2;
            }
            set
            {
                __ContentV2 = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlElement(Type=typeof(ShareableObjectMetadata), ElementName="Metadata", Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://xml.vtt-suite.example/Common/v1")]
        public ShareableObjectMetadata __Metadata;

        [XmlIgnore]
        public ShareableObjectMetadata Metadata
        {
            get
            {
                // Same lazy creation as ContentRef: once this getter has been read, a Metadata
                // element is written.
                if (__Metadata == null) __Metadata = new ShareableObjectMetadata();
                return __Metadata;
            }
            set
            {
                __Metadata = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlElement(Type=typeof(DomainObjectRefData), ElementName="DomainObject", Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://xml.vtt-suite.example/Common/v1")]
        public DomainObjectRefData __DomainObject;

        [XmlIgnore]
        public DomainObjectRefData DomainObject
        {
            get
            {
                // This getter never returns null. To learn whether a DomainObject was supplied
                // without creating one, check __DomainObject for null instead.
                if (__DomainObject == null) __DomainObject = new DomainObjectRefData();
                return __DomainObject;
            }
            set
            {
                __DomainObject = value;
            }
        }
    }
}
