/*
 * Describes a reference to a piece of content as five optional string attributes: content type,
 * location, hash, size and owner. XmlSerializer reads and writes the double-underscore fields, and
 * the XmlIgnore properties only pass values through so nothing is serialized twice. Whether an
 * attribute appears in the output depends only on whether its field is null. The constructor
 * decides which attributes a fresh object emits.
 */
namespace Nortenia.CyvoBex.Data.Common.V1
{
    using System;
    using System.Xml.Serialization;
    using System.ComponentModel;

    [Serializable()]
    [System.Xml.Serialization.XmlRootAttribute( ElementName = "ContentRefData", Namespace = "http://xml.vtt.example/Common/v1", IsNullable = false )]
    [System.Xml.Serialization.XmlTypeAttribute( TypeName = "ContentRefData", Namespace = "http://xml.vtt.example/Common/v1" )]
    public class ContentRefData
    {
        [System.Xml.Serialization.XmlAttribute( AttributeName = "ContentType", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="string", Namespace = "http://xml.vtt.example/Common/v1" ), EditorBrowsable( EditorBrowsableState.Advanced )]
        public System.String __ContentType;
        [System.Xml.Serialization.XmlAttribute( AttributeName = "Uri", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="string", Namespace = "http://xml.vtt.example/Common/v1" ), EditorBrowsable( EditorBrowsableState.Advanced )]
        public System.String __Uri;
        [System.Xml.Serialization.XmlAttribute( AttributeName = "Hash", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="string", Namespace = "http://xml.vtt.example/Common/v1" ), EditorBrowsable( EditorBrowsableState.Advanced )]
        public System.String __Hash;
        /// <summary>
        /// The size is mapped to the schema integer type but held as text. Nothing here parses it
        /// or checks its range, so callers that need a number must convert it and handle bad or
        /// oversized digits themselves.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute( AttributeName = "SizeInBytes", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer", Namespace = "http://xml.vtt.example/Common/v1" ), EditorBrowsable( EditorBrowsableState.Advanced )]
        public System.String __SizeInBytes;
        [System.Xml.Serialization.XmlAttribute( AttributeName = "Owner", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="string", Namespace = "http://xml.vtt.example/Common/v1" ), EditorBrowsable( EditorBrowsableState.Advanced )]
        public System.String __Owner;

        [System.Xml.Serialization.XmlIgnore]
        public string ContentType
        {
            get
            {
                return this.__ContentType;
            }
            set
            {
                this.__ContentType = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public string Uri
        {
            get
            {
                return this.__Uri;
            }
            set
            {
                this.__Uri = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public string Hash
        {
            get
            {
                return this.__Hash;
            }
            set
            {
                this.__Hash = value;
            }
        }

        /// <summary>
        /// This is a plain pass-through. Assigning null removes the SizeInBytes attribute from the
        /// next serialized output.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string SizeInBytes
        {
            get
            {
                return this.__SizeInBytes;
            }
            set
            {
                this.__SizeInBytes = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public string Owner
        {
            get
            {
                return this.__Owner;
            }
            set
            {
                this.__Owner = value;
            }
        }

        /// <summary>
        /// ContentType and Uri start as empty strings, so a new reference writes those two
        /// attributes even when blank. Hash, SizeInBytes and Owner stay null and are omitted until
        /// set. When reading, a document lacking ContentType or Uri therefore leaves an empty
        /// string rather than null.
        /// </summary>
        public ContentRefData()
        {
            this.ContentType=string.Empty;
            this.Uri=string.Empty;
        }
    }
}
