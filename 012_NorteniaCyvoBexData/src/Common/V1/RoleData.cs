/*
 * Describes a role by Id and Name attributes plus a nested Privileges element. The
 * double-underscore fields carry the XmlSerializer mapping and the properties are XmlIgnore.
 * Privileges follows the same lazy pattern as the other list holders: reading the property creates
 * an empty PrivilegeList when none was set or read, so callers can fill it without a null check.
 */
namespace Nortenia.CyvoBex.Data.Common.V1
{
    using System;
    using System.Xml.Serialization;
    using System.ComponentModel;

    [Serializable()]
    [System.Xml.Serialization.XmlRootAttribute( ElementName = "RoleData", Namespace = "http://xml.vtt.example/Common/v1", IsNullable = false )]
    [System.Xml.Serialization.XmlTypeAttribute( TypeName = "RoleData", Namespace = "http://xml.vtt.example/Common/v1" )]
    public class RoleData
    {
        [System.Xml.Serialization.XmlAttribute( AttributeName = "Id", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="string", Namespace = "http://xml.vtt.example/Common/v1" ), EditorBrowsable( EditorBrowsableState.Advanced )]
        public System.String __Id;
        [System.Xml.Serialization.XmlAttribute( AttributeName = "Name", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="string", Namespace = "http://xml.vtt.example/Common/v1" ), EditorBrowsable( EditorBrowsableState.Advanced )]
        public System.String __Name;
        /// <summary>
        /// This is written as a child element in the Common namespace rather than as an attribute.
        /// While the field is null, no Privileges element is written.
        /// </summary>
        [System.Xml.Serialization.XmlElement( Type = typeof( PrivilegeList ), ElementName = "Privileges", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "http://xml.vtt.example/Common/v1" ), EditorBrowsable( EditorBrowsableState.Advanced )]
        public PrivilegeList __Privileges;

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

        [System.Xml.Serialization.XmlIgnore]
        public PrivilegeList Privileges
        {
            get
            {
                if( this.__Privileges == null )
                    this.__Privileges = new PrivilegeList();
                return this.__Privileges;
            }
            set
            {
                this.__Privileges = value;
            }
        }

        /// <summary>
        /// Id and Name start empty and are written as blank attributes on a new role. Privileges is
        /// left null until first read through its property.
        /// </summary>
        public RoleData()
        {
            this.Id=string.Empty;
            this.Name=string.Empty;
        }
    }
}
