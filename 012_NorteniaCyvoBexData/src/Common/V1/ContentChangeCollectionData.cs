/*
 * Pairs a ContentChanges list with a DomainObjectRefData that names the containing object, and can
 * be the root element of an XML document. XmlSerializer reads and writes the public __ fields. The
 * XmlIgnore properties create an empty child on first read, so callers never get null from them.
 */
namespace Nortenia.CyvoBex.Data.Common.V1
{
    using System;
    using System.Xml.Serialization;
    using System.Xml;
    using System.ComponentModel;

    [Serializable()]
    [XmlRoot(ElementName="ContentChangeCollectionData", Namespace="http://xml.vtt-suite.example/Common/v1", IsNullable=false)]
    [XmlType(TypeName="ContentChangeCollectionData", Namespace="http://xml.vtt-suite.example/Common/v1")]
    public class ContentChangeCollectionData
    {
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlElement(Type=typeof(ContentChanges), ElementName="ContentChanges", Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://xml.vtt-suite.example/Common/v1")]
        public ContentChanges __ContentChanges;

        [XmlIgnore]
        public ContentChanges ContentChanges
        {
            get
            {
                // Reading this getter on a fresh instance sets the field, so a ContentChanges
                // element is then written even if nothing is ever added to it.
                if (__ContentChanges == null) __ContentChanges = new ContentChanges();
                return __ContentChanges;
            }
            set
            {
                __ContentChanges = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlElement(Type=typeof(DomainObjectRefData), ElementName="ContainingObject", Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://xml.vtt-suite.example/Common/v1")]
        public DomainObjectRefData __ContainingObject;

        [XmlIgnore]
        public DomainObjectRefData ContainingObject
        {
            get
            {
                // Same lazy pattern: while the field is null the ContainingObject element is left
                // out on write, but any read of the property makes it non-null and so written.
                if (__ContainingObject == null) __ContainingObject = new DomainObjectRefData();
                return __ContainingObject;
            }
            set
            {
                __ContainingObject = value;
            }
        }
    }
}
