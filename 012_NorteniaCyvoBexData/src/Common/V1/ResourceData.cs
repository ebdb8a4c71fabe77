/*
 * Describes a named resource by four string attributes, Name, Type, Group and Source, mapped for
 * XmlSerializer through the double-underscore fields. The XmlIgnore properties only pass values
 * through. Whether each attribute appears depends on its field being null or not, and the
 * constructor fixes which three start non-null.
 */
namespace Nortenia.CyvoBex.Data.Common.V1
{
    using System;
    using System.Xml.Serialization;
    using System.ComponentModel;

    [Serializable()]
    [System.Xml.Serialization.XmlRootAttribute( ElementName = "ResourceData", Namespace = "http://xml.vtt.example/Common/v1", IsNullable = false )]
    [System.Xml.Serialization.XmlTypeAttribute( TypeName = "ResourceData", Namespace = "http://xml.vtt.example/Common/v1" )]
    public class ResourceData
    {
        [System.Xml.Serialization.XmlAttribute( AttributeName = "Name", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="string", Namespace = "http://xml.vtt.example/Common/v1" ), EditorBrowsable( EditorBrowsableState.Advanced )]
        public System.String __Name;
        [System.Xml.Serialization.XmlAttribute( AttributeName = "Type", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="string", Namespace = "http://xml.vtt.example/Common/v1" ), EditorBrowsable( EditorBrowsableState.Advanced )]
        public System.String __Type;
        [System.Xml.Serialization.XmlAttribute( AttributeName = "Group", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="string", Namespace = "http://xml.vtt.example/Common/v1" ), EditorBrowsable( EditorBrowsableState.Advanced )]
        public System.String __Group;
        [System.Xml.Serialization.XmlAttribute( AttributeName = "Source", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="string", Namespace = "http://xml.vtt.example/Common/v1" ), EditorBrowsable( EditorBrowsableState.Advanced )]
        public System.String __Source;

        [System.Xml.Serialization.XmlIgnore]
        public string Name
        {
            get
            {
                return this.__Name;
            }
            set
            {
                this.__Name = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public string Type
        {
            get
            {
                return this.__Type;
            }
            set
            {
                this.__Type = value;
            }
        }

        /// <summary>
        /// Group is the one attribute the constructor leaves null, so it is written only once it
        /// has been assigned.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string Group
        {
            get
            {
                return this.__Group;
            }
            set
            {
                this.__Group = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public string Source
        {
            get
            {
                return this.__Source;
            }
            set
            {
                this.__Source = value;
            }
        }

        /// <summary>
        /// Name, Type and Source start empty, so a new resource writes them as blank attributes
        /// even if never set, and omits Group. A document missing any of those three still yields
        /// an empty string, while a missing Group reads back as null.
        /// </summary>
        public ResourceData()
        {
            this.Name=string.Empty;
            this.Type=string.Empty;
            this.Source=string.Empty;
        }
    }
}
