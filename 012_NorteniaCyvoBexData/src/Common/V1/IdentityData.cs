/*
 * Carries an identity as Id and Name string attributes, mapped for XmlSerializer through the
 * double-underscore fields. Its XmlIgnore properties do nothing but pass values through.
 */
namespace Nortenia.CyvoBex.Data.Common.V1
{
    using System;
    using System.Xml.Serialization;
    using System.ComponentModel;

    [Serializable()]
    [System.Xml.Serialization.XmlRootAttribute( ElementName = "IdentityData", Namespace = "http://xml.vtt.example/Common/v1", IsNullable = false )]
    [System.Xml.Serialization.XmlTypeAttribute( TypeName = "IdentityData", Namespace = "http://xml.vtt.example/Common/v1" )]
    public class IdentityData
    {
        [System.Xml.Serialization.XmlAttribute( AttributeName = "Id", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="string", Namespace = "http://xml.vtt.example/Common/v1" ), EditorBrowsable( EditorBrowsableState.Advanced )]
        public System.String __Id;
        [System.Xml.Serialization.XmlAttribute( AttributeName = "Name", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="string", Namespace = "http://xml.vtt.example/Common/v1" ), EditorBrowsable( EditorBrowsableState.Advanced )]
        public System.String __Name;

        [System.Xml.Serialization.XmlIgnore]
        public string Id
        {
            get
            {
                return this.__Id;
            }
            set
            {
                this.__Id = value;
            }
        }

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

        /// <summary>
        /// Both attributes start empty, so a new identity writes Id and Name as blank attributes. A
        /// document missing either of them still yields an empty string rather than null.
        /// </summary>
        public IdentityData()
        {
            this.Id=string.Empty;
            this.Name=string.Empty;
        }
    }
}
