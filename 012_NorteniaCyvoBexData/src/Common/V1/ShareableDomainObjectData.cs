/*
 * Carries a shareable domain object for XML: a DomainObjectRefData reference, the object itself as
 * DomainObjectBase64 text, and a ShareableObjectMetadata block. With no constructor, all three
 * fields start null and are left out on write until they are set or, for the two object
 * properties, read.
 */
namespace Nortenia.CyvoBex.Data.Common.V1
{
    using System;
    using System.Xml.Serialization;
    using System.Xml;
    using System.ComponentModel;

    [Serializable()]
    [XmlType(TypeName="ShareableDomainObjectData", Namespace="http://xml.vtt-suite.example/Common/v1")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public class ShareableDomainObjectData
    {
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlElement(Type=typeof(DomainObjectRefData), ElementName="DomainObject", Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://xml.vtt-suite.example/Common/v1")]
        public DomainObjectRefData __DomainObject;

        [XmlIgnore]
        public DomainObjectRefData DomainObject
        {
            get
            {
                // The getter never returns null, so check __DomainObject to see whether the input
                // had a DomainObject element without creating one.
                if (__DomainObject == null) __DomainObject = new DomainObjectRefData();
                return __DomainObject;
            }
            set
            {
                __DomainObject = value;
            }
        }

        /// <summary>
        /// DataType string means the serializer treats this as plain text. Encoding and decoding
        /// the base64 form is left to the code that sets and reads it.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlElement(ElementName="DomainObjectBase64", Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, DataType="string", Namespace="http://xml.vtt-suite.example/Common/v1")]
        public string __DomainObjectBase64;

        [XmlIgnore]
        public string DomainObjectBase64
        {
            get
            {
                return __DomainObjectBase64;
            }
            set
            {
                __DomainObjectBase64 = value;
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
                // Created lazily like DomainObject, so merely reading Metadata adds a Metadata
                // element to the output.
                if (__Metadata == null) __Metadata = new ShareableObjectMetadata();
                return __Metadata;
            }
            set
            {
                __Metadata = value;
            }
        }
    }
}
