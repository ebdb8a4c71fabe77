/*
 * Holds a single ChangedObject list under a ChangedObject child element. Because the items inside
 * ChangedObject are also named ChangedObject, the XML nests ChangedObject elements two deep. The
 * property creates the list on first read, so callers can add to it directly.
 */
namespace Nortenia.CyvoBex.Data.Common.V1
{
    using System;
    using System.Xml.Serialization;
    using System.Xml;
    using System.ComponentModel;

    [Serializable()]
    [XmlType(Namespace="http://xml.vtt-suite.example/Common/v1", TypeName="ObjectChangeCollection")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public class ObjectChangeCollection
    {
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlElement(Type=typeof(ChangedObject), ElementName="ChangedObject", Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://xml.vtt-suite.example/Common/v1")]
        public ChangedObject __ChangedObject;

        [XmlIgnore]
        public ChangedObject ChangedObject
        {
            get
            {
                if (__ChangedObject == null) __ChangedObject = new ChangedObject();
                return __ChangedObject;
            }
            set
            {
                __ChangedObject = value;
            }
        }
    }
}
