/*
 * Records the property changes made to one object, identified by an objectId attribute, with the
 * changes held in a PropertyChanges child element. The public __ fields carry the XML mapping, and
 * the XmlIgnore properties wrap them.
 */
namespace Nortenia.CyvoBex.Data.Common.V1
{
    using System;
    using System.Xml.Serialization;
    using System.Xml;
    using System.ComponentModel;

    [Serializable()]
    [XmlType(Namespace="http://xml.vtt-suite.example/Common/v1", TypeName="ObjectChangeData")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public class ObjectChangeData
    {
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlAttribute(AttributeName="objectId", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="string", Namespace="http://xml.vtt-suite.example/Common/v1")]
        public string __objectId;

        [XmlIgnore()]
        public string objectId
        {
            get
            {
                return __objectId;
            }
            set
            {
                __objectId = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlElement(Type=typeof(PropertyChanges), ElementName="PropertyChanges", Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://xml.vtt-suite.example/Common/v1")]
        public PropertyChanges __PropertyChanges;

        [XmlIgnore]
        public PropertyChanges PropertyChanges
        {
            get
            {
                // The list is created on first read so callers can Add to PropertyChanges straight
                // away; after that the element is written even when it has no items.
                if (__PropertyChanges == null) __PropertyChanges = new PropertyChanges();
                return __PropertyChanges;
            }
            set
            {
                __PropertyChanges = value;
            }
        }

        /// <summary>
        /// objectId starts as an empty string, so it is written as objectId="" when it is never
        /// set.
        /// </summary>
        public ObjectChangeData()
        {
            objectId = string.Empty;
        }
    }
}
